/*
 * Holds the API credentials and token, plus a request path that is preset to a default endpoint.
 */
namespace ZalleTorModel
{
    public class ModelSetupNstApi
    {
        public string AppId { get; set; }
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        public string Token { get; set; }
        public string RequestPath { get; set; } = "https://sdk.nuonuo.com/open/v1/services";
    }
}
