/*
 * Reads an error body's code and message; Newtonsoft leaves either null when it is missing.
 */
using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// 接口错误返回
    /// </summary>
    public class ApiErrorResponse
    {
        [JsonProperty("code")]
        public string code { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }
    }
}
