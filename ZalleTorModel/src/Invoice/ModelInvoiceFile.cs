namespace ZalleTorModel.Invoice
{
    /// <summary>
    /// Holds the PDF, OFD and XML locations of one invoice, matched by Fpqqlsh and InvoiceNo. Each
    /// URL stays null until it is set.
    /// </summary>
    public class ModelInvoiceFile
    {
        /// <summary>
        /// 发票请求流水
        /// </summary>
        public string Fpqqlsh { get;  set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string InvoiceNo { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// PDF地址
        /// </summary>
        public string PdfUrl { get; set; }
        /// <summary>
        /// OFD文件地址
        /// </summary>
        public string OfdUrl { get; set; }
        /// <summary>
        /// XML地址
        /// </summary>
        public string XmlUrl { get; set; }
    }
}
