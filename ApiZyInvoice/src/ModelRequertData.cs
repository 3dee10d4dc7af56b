using System.Collections.Generic;

namespace ApiZyInvoice
{
    /// <summary>
    /// One instance is filled in and mutated across a call. ApiGetToken appends the token path to
    /// RequestUrl, and every ApiRequest method overwrites Sign and HeadParmt. Reusing an instance
    /// carries those changes over.
    /// </summary>
    public class ModelRequertData
    {
        /// <summary>
        /// 请求地址
        /// </summary>
        public string RequestUrl { get; set; }

        /// <summary>
        /// 请求Api
        /// </summary>
        public string ApiPath { get; set; }

        /// <summary>
        /// 平台分配的AppSecret
        /// </summary>
        public string AppSecret { get; set; }

        /// <summary>
        /// 平台分配的AppKey
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Timestamp
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// Sign
        /// </summary>
        public string Sign { get; set; }

        /// <summary>
        /// 头部参数
        /// </summary>
        public IDictionary<string,string> HeadParmt { get; set; }

        /// <summary>
        /// BodyParmt
        /// </summary>
        public IDictionary<string,string> BodyParmt { get; set; }

        /// <summary>
        /// MadeContent
        /// </summary>
        public string MadeContent { get; set; }

        /// <summary>
        /// 内容拼接体
        /// </summary>
        public string Content { get; set; }
    }
}
