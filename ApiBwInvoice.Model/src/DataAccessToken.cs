using System;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// Has no JsonProperty attributes. With Newtonsoft.Json, the property names as written become
    /// the JSON keys.
    /// </summary>
    public class DataAccessToken
    {
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 有效期统一为 365 天 （秒）
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string AccessToken { get; set; } = "";
    }
}
