// Stand-in for the Nuonuo open-platform SDK's NNOpenSDK (not served): a signed HTTP POST that returns the reply body.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace NuonuoSDK
{
    public static class NNOpenSDK
    {
        private static readonly Random random = new Random();

        public static string sendPostSyncRequest(string url, string senid, string appKey, string appSecret, string token, string taxnum, string method, string content)
        {
            string nonce;
            lock (random)
            {
                nonce = random.Next(10000000, 100000000).ToString();
            }
            string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?senid=" + senid + "&nonce=" + nonce + "&timestamp=" + timestamp + "&appkey=" + appKey);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Headers["X-Nuonuo-Sign"] = Sign(appSecret, appKey, senid, nonce, timestamp, content);
            request.Headers["accessToken"] = token;
            request.Headers["userTax"] = taxnum;
            request.Headers["method"] = method;
            byte[] body = Encoding.UTF8.GetBytes(content);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            WebResponse reply;
            try
            {
                reply = request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                reply = ex.Response;  // 错误应答同样返回其内容
            }
            using (WebResponse response = reply)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Sign(string appSecret, string appKey, string senid, string nonce, string timestamp, string content)
        {
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(appSecret)))
            {
                // a, l and p are fixed in this stub, so the url's path never enters the signature;
                // the Nuonuo SDK takes them from the path segments of the url it posts to.
                string text = "a=services&l=v1&p=open&k=" + appKey + "&i=" + senid + "&n=" + nonce + "&t=" + timestamp + "&f=" + content;
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }
}
