namespace ZalleTorModel.Invoice
{
    /// <summary>
    /// 创建发票返回值
    /// </summary>
    public class ModelInvoiceData
    {
        /// <summary>
        /// 请求流水号
        /// </summary>
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string InvoiceCode { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string InvoiceNo { get; set; }
        /// <summary>
        /// 发票类型
        /// </summary>
        public string InvoiceType { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        public string InvoiceDate { get; set; }
        /// <summary>
        /// 开票金额
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 开票税额
        /// </summary>
        public decimal TotalTax { get; set; }
        /// <summary>
        /// 红字信息表编号
        /// </summary>
        public string RedConfirmOrder { get; set; }
    }
}
