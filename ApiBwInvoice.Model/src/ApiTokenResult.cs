using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// 接口返回Token
    /// </summary>
    public class ApiTokenResult
    {
        /// <summary>
        /// 接口返回的Token
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; } = "";
        /// <summary>
        /// 有效期统一为 365 天 （秒）
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
        /// <summary>
        /// 固定 Bearer
        /// </summary>
        [JsonProperty("token_type")]
        public string TokenType { get; set; } = "";
        /// <summary>
        /// 刷新Token
        /// </summary>
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; } = "";
        /// <summary>
        /// 权限范围
        /// </summary>
        [JsonProperty("scope")]
        public string Scope { get; set; } = "";
    }
}
