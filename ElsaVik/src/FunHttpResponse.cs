/*
 * Posts a UTF-8 JSON body to a URL, optionally with a Token header, and returns the response body
 * as UTF-8 text. An empty postDataStr still sends a POST with a zero-length body.
 */
using System.IO;
using System.Net;
using System.Text;

namespace ElsaVik
{
    public class FunHttpResponse
    {
        public string HttpPost(string Url, string postDataStr = "", string token = "")
        {
            string retString = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            // The Token header is added only when token has non-whitespace text.
            if (!string.IsNullOrWhiteSpace(token))
                request.Headers.Add("Token", token);
            byte[] postData = Encoding.UTF8.GetBytes(postDataStr);
            request.ContentLength = postData.Length;
            using (Stream stream = request.GetRequestStream())
            { stream.Write(postData, 0, postData.Length); stream.Close(); }
            // HttpWebRequest.Timeout is in milliseconds, so 60 * 100 gives 6000.
            request.Timeout = 60 * 100; // 连接超時時間
            using (StreamReader sr = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream(), Encoding.UTF8))
                retString = sr.ReadToEnd();
            return retString;
        }
    }
}
