using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    // <summary>
    // 接口返回通用对象
    // </summary>
    // <typeparam name="T"></typeparam>
    public class ApiRespons<T>
    {
        // <summary>
        // 服务识别码 （请求时的方法名，做响应唯一验证）
        // </summary>
        [JsonProperty("method")]
        public string Method { get; set; } = "";

        // <summary>
        // 请求是否成功，也就是返回码是否为0000
        // </summary>
        [JsonProperty("success")]
        public bool Success { get; set; } = false;

        // <summary>
        // 外部请求流水号  (响应时的请求流水号，做请求响应唯一验证)
        // </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; } = "";

        // <summary>
        // 返回内容 (response内容)
        // </summary>
        [JsonProperty("response")]
        public T Response { get; set; }

        // <summary>
        // 错误返回内容
        // </summary>
        [JsonProperty("errorResponse")]
        public ApiErrorResponse ErrorResponse { get; set; }
    }
}
