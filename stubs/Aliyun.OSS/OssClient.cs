// Stand-in for the Aliyun OSS SDK's OssClient/OssObject (not served): path-style HTTP GET of an object.
using System;
using System.IO;
using System.Net;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly string endpoint;

        // 密钥不参与请求：替身服务器为公开读取
        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            this.endpoint = endpoint.Contains("://") ? endpoint : "http://" + endpoint;
        }

        public OssObject GetObject(string bucketName, string key)
        {
            // This stub builds a path-style URL; the Aliyun OSS SDK by default puts the bucket in
            // the host name instead.
            WebRequest request = WebRequest.Create(endpoint.TrimEnd('/') + "/" + bucketName + "/" + Uri.EscapeDataString(key));
            return new OssObject(request.GetResponse());
        }
    }

    public class OssObject : IDisposable
    {
        private readonly WebResponse response;

        internal OssObject(WebResponse response)
        {
            this.response = response;
            Content = response.GetResponseStream();
        }

        public Stream Content { get; }

        public void Dispose()
        {
            response.Dispose();
        }
    }
}
