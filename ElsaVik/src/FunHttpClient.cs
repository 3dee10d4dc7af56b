/*
 * Sends a string as a UTF-8 JSON POST body and returns the whole response body read as UTF-8 text.
 */
using System.IO;
using System.Net;
using System.Text;

namespace ElsaVik
{
    public class FunHttpClient
    {
        public static string HttpPost(string url, string strData)
        {
            string RespondResult = "";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json;charset=utf-8";
            // 设置请求体， 转换数据类型
            byte[] sentData = Encoding.UTF8.GetBytes(strData);
            // ContentLength is the byte count, not the character count, and it must be set before
            // the request stream is opened.
            httpWebRequest.ContentLength = sentData.Length;
            // 写数据到请求
            using (Stream requestStream = httpWebRequest.GetRequestStream()) { requestStream.Write(sentData, 0, sentData.Length); requestStream.Close(); }
            // GetResponse throws a WebException for error status codes, so only a successful
            // response body reaches the caller.
            using (StreamReader sr = new StreamReader(((HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream(), Encoding.UTF8))
                RespondResult = sr.ReadToEnd();
            return RespondResult;
        }
    }
}
