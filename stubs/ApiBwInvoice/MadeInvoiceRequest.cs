// Stand-in for the Baiwang client's MadeInvoiceRequest (not in the checkout): a signed POST of a DataRequest, the ApiRespons<T> reply read into DataResult<T>.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using ApiBwInvoice.Model;
using Newtonsoft.Json;

namespace ApiBwInvoice
{
    public class MadeInvoiceRequest
    {
        private readonly Configuration config;

        public MadeInvoiceRequest(Configuration config)
        {
            this.config = config;
        }

        public DataResult<T> ApiSendRequest<T>(DataRequest request)
        {
            try
            {
                string timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
                string body = request.bodyStr ?? "";
                // 签名:AppSecret + 参数名值(按名排序) + 请求体 + AppSecret 的MD5大写
                string sign = Md5(config.AppSecret + "appKey" + config.AppKey + "method" + request.method + "requestId" + request.requestId + "timestamp" + timestamp + body + config.AppSecret);
                HttpWebRequest web = (HttpWebRequest)WebRequest.Create(config.ApiWebUrl + "?method=" + Uri.EscapeDataString("" + request.method) + "&appKey=" + Uri.EscapeDataString("" + config.AppKey)
                    + "&timestamp=" + timestamp + "&requestId=" + Uri.EscapeDataString("" + request.requestId) + "&sign=" + sign);
                web.Method = "POST";
                web.ContentType = "application/json;charset=utf-8";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream stream = web.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                WebResponse reply;
                try
                {
                    reply = web.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    reply = ex.Response;  // 非2xx应答同样读取其JSON
                }
                string text;
                using (reply)
                using (StreamReader reader = new StreamReader(reply.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                ApiRespons<T> respons = JsonConvert.DeserializeObject<ApiRespons<T>>(text);
                return new DataResult<T>
                {
                    Success = respons.Success,
                    DataModel = respons.Response,
                    MsgCode = respons.ErrorResponse?.code ?? "",
                    Message = respons.ErrorResponse?.message ?? ""
                };
            }
            catch (Exception ex)
            {
                return new DataResult<T> { Success = false, Message = ex.Message };
            }
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }
    }
}
