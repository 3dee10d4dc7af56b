namespace ZalleTorModel.Invoice
{
    /// <summary>
    /// Result of reading a red-letter confirmation. Every field is a string, dates included, so
    /// nothing is parsed here. AlreadyRedInvoiceFlag uses "01" for no and "02" for yes.
    /// ConfirmState holds a two-digit code of the kind listed in BwConfirmState.
    /// </summary>
    public class ApiReadInvoiceData
    {
        /// <summary>
        /// 接口请求ID
        /// </summary>
        public string RequestId { get; set; }
        /// <summary>
        /// 发票请求ID
        /// </summary>
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 退货折让申请单编号
        /// </summary>
        public string RedConfirmOrder { get; set; }
        /// <summary>
        /// 红冲确认单编号
        /// </summary>
        public string RedConfirmNo { get; set; }
        /// <summary>
        /// 统一受理平台唯一标识
        /// </summary>
        public string RedConfirmSerialNo { get; set; }
        /// <summary>
        /// 录入方身份
        /// </summary>
        public string EntryIdentity { get; set; }
        /// <summary>
        /// 确认状态
        /// </summary>
        public string ConfirmState { get; set; }
        /// <summary>
        /// 是否已开具红字发票  01 否 02 是
        /// </summary>
        public string AlreadyRedInvoiceFlag { get; set; }
        /// <summary>
        /// 红字发票原因
        /// </summary>
        public string RedIssueReason { get; set; }
        /// <summary>
        /// 确认日期
        /// </summary>
        public string ConfirmDate { get; set; }
        /// <summary>
        /// 红字发票号码
        /// </summary>
        public string RedInvoiceNo { get; set; }
        /// <summary>
        /// 红字发票开票日期
        /// </summary>
        public string RedInvoiceDate { get; set; }
        /// <summary>
        ///  PDF文件URL
        /// </summary>
        public string RedPdfUrl { get; set; }
    }
}
