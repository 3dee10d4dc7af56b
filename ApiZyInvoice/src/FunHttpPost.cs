/*
 * Performs the raw HTTP exchanges for ApiRequest with HttpWebRequest: one GET and three POSTs that
 * differ in content type and error handling. Each copies the given header dictionary into request
 * headers, waits up to ten minutes, and returns the response body decoded as UTF-8. HttpPost and
 * HttpPostFormData return an HTTP error body as if it were a normal reply, or the exception text
 * when no reply arrived. HttpGet and HttpPostToJson let every exception reach the caller. A
 * certificate callback accepts a TLS connection only when there are no policy errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ApiZyInvoice
{
    public class FunHttpPost
    {
        /// <summary>
        /// HttpGet
        /// </summary>
        /// <param name="path"></param>
        /// <param name="headParmt"></param>
        /// <returns></returns>
        public static string HttpGet(string path, IDictionary<string, string> headParmt = null)
        {
            // path must be a full absolute URL including any query string, since nothing is
            // appended here.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path);
            request.Method = "get";
            request.Accept = "*/*";
            // 1000 * 60 * 10 = 600000 ms, i.e. ten minutes; every method here uses the same value.
            request.Timeout = 1000 * 60 * 10;
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1;SV1)"; //多个参数之间用分号隔开
            if (headParmt != null && headParmt.Count > 0)
            {
                foreach (var item in headParmt)
                {
                    request.Headers.Add(item.Key, item.Value);
                }
            }
            // GetResponse throws WebException for HTTP error statuses and network failures, and
            // nothing here catches it.
            HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse();
            Stream streamResponse = webResponse.GetResponseStream();
            StreamReader streamReader = new StreamReader(streamResponse, Encoding.UTF8);
            string postResult = streamReader.ReadToEnd();
            // Closing the reader also closes the underlying response stream.
            streamReader.Close();
            return postResult;
        }

        /// <summary>
        /// 请求ApiFormData
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string HttpPostFormData(ModelRequertData model)
        {
            string postResult = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(model.RequestUrl);
            request.Method = "POST";
            request.Timeout = 1000 * 60 * 10;
            request.ContentType = "application/x-www-form-urlencoded";
            if (model.HeadParmt != null && model.HeadParmt.Count > 0)
            {
                foreach (var item in model.HeadParmt)
                {
                    request.Headers.Add(item.Key, item.Value);
                }
            }
            // Content must be non-null. Encoding.GetBytes throws on null, and this runs outside
            // the try below, so the exception reaches the caller.
            byte[] postBuffer = Encoding.UTF8.GetBytes(model.Content);
            // ContentLength is the UTF-8 byte count, not the character count, so multibyte text
            // such as Chinese is sized correctly.
            request.ContentLength = postBuffer.Length;
            using (Stream postDataStream = request.GetRequestStream())
            {
                postDataStream.Write(postBuffer, 0, postBuffer.Length);
                postDataStream.Close();
            }
            // Only the response phase is guarded; failures opening or writing the request stream
            // reach the caller.
            try
            {
                using (StreamReader streamReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream(), Encoding.UTF8))
                {
                    postResult = streamReader.ReadToEnd();
                }
            }
            catch (System.Net.WebException ex)
            {
                // ex.Response is null when no HTTP reply arrived, e.g. on connection failure or
                // timeout, so the exception text is returned instead. Otherwise the error body is
                // returned for the caller to parse.
                using (var errResponse = (HttpWebResponse)ex.Response)
                {
                    if (errResponse == null)
                    {
                        return ex.ToString();
                    }
                    else
                    {
                        using (var errResponseStream = errResponse.GetResponseStream())
                        {
                            // This reader uses StreamReader's default UTF-8 with BOM detection
                            // rather than the explicit encoding used on success.
                            using (var streamReader = new StreamReader(errResponseStream))
                            {
                                return streamReader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return postResult;
        }

        /// <summary>
        /// 请求ApiUrlencoded
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string HttpPost(ModelRequertData model)
        {
            // Unlike HttpPostFormData, this try covers the whole exchange, so a WebException while
            // writing the body also becomes returned text; other exception types, such as a null
            // Content, still propagate.
            try
            {
                string postResult = "";
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(model.RequestUrl);
                request.Method = "POST";
                request.Timeout = 1000 * 60 * 10;
                request.ContentType = "application/x-www-form-urlencoded";
                if (model.HeadParmt != null && model.HeadParmt.Count > 0)
                {
                    foreach (var item in model.HeadParmt)
                    {
                        request.Headers.Add(item.Key, item.Value);
                    }
                }
                byte[] postBuffer = Encoding.UTF8.GetBytes(model.Content);
                request.ContentLength = postBuffer.Length;
                using (Stream postDataStream = request.GetRequestStream())
                {
                    postDataStream.Write(postBuffer, 0, postBuffer.Length);
                    postDataStream.Close();
                }
                using (StreamReader streamReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream(), Encoding.UTF8))
                {
                    postResult = streamReader.ReadToEnd();
                }
                return postResult;
            }
            catch (System.Net.WebException ex)
            {
                using (var errResponse = (HttpWebResponse)ex.Response)
                {
                    if (errResponse == null)
                    {
                        return ex.ToString();
                    }
                    else
                    {
                        using (var errResponseStream = errResponse.GetResponseStream())
                        {
                            using (var streamReader = new StreamReader(errResponseStream))
                            {
                                return streamReader.ReadToEnd();
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None.
        /// </summary>
        public static bool remoteCertificateValidationCallback(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 请求ApiJson
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string HttpPostToJson(ModelRequertData model)
        {
            string postResult = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(model.RequestUrl);
            request.Method = "POST";
            request.Timeout = 1000 * 60 * 10;
            // Content is sent as given and must already be JSON text. With no catch in this
            // method, an HTTP error status throws to the caller and the reply body is not read.
            request.ContentType = "application/json;charset=utf-8";
            if (model.HeadParmt != null && model.HeadParmt.Count > 0)
            {
                foreach (var item in model.HeadParmt)
                {
                    request.Headers.Add(item.Key, item.Value);
                }
            }
            byte[] postBuffer = Encoding.UTF8.GetBytes(model.Content);
            request.ContentLength = postBuffer.Length;
            using (Stream postDataStream = request.GetRequestStream())
            {
                postDataStream.Write(postBuffer, 0, postBuffer.Length);
                postDataStream.Close();
            }
            using (StreamReader streamReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream(), Encoding.UTF8))
            {
                postResult = streamReader.ReadToEnd();
            }
            return postResult;
        }
    }
}
