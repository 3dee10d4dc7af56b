namespace ApiZyInvoice
{
    /// <summary>
    /// 接口响应Model
    /// </summary>
    public class ModelResponse
    {
        /// <summary>
        /// 状态码 200成功
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 结果Message
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 结果data
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// 总数目
        /// </summary>
        public string total { get; set; }
    }
}
