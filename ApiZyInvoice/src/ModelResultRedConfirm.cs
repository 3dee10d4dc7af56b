namespace ApiZyInvoice
{
    /// <summary>
    /// 红字发票信息确认单响应
    /// </summary>
    public class ModelResultRedConfirm
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string fpqqlsh { get; set; }
        /// <summary>
        /// 消息编码
        /// </summary>
        public string xxbbh { get; set; }
        /// <summary>
        /// 消息背景的唯一标志
        /// </summary>
        public string uuid { get; set; }
        /// <summary>
        /// 消息编码
        /// </summary>
        public string xxbztDm { get; set; }
        /// <summary>
        /// 消息编码
        /// </summary>
        public string xxbzt { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sqsj { get; set; }
    }
}
