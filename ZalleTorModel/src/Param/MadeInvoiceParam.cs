namespace ZalleTorModel.Param
{
    /// <summary>
    /// Request envelope for issue and reversal calls. InvoiceType here is the string "0" for a blue
    /// invoice or "1" for a red one, defaulting to blue, and is unrelated to the Instence
    /// InvoiceType class. The string fields default to "", but OrderData, InvoiceData,
    /// ReadInvoiceData and RedConfirmData start null.
    /// </summary>
    public class MadeInvoiceParam
    {
        /// <summary>
        /// 请求编码 自定义
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// 发票类型 0 蓝 字发票 1 红字发票
        /// </summary>
        public string InvoiceType { get; set; } = "0";

        /// <summary>
        /// 开票请求流水号
        /// </summary>
        public string Fpqqlsh { get; set; } = "";
        /// <summary>
        /// 发票订单信息
        /// </summary>
        public TableOrderPretreatmentMt OrderData { get; set; }
        /// <summary>
        /// 发票数据
        /// </summary>
        public ZalleTorModel.Invoice.ModelInvoiceData InvoiceData { get; set; }
        /// <summary>
        /// 读取信息
        /// </summary>
        public ZalleTorModel.Invoice.ApiReadInvoiceData ReadInvoiceData { get; set; }

        /// <summary>
        /// 红字处理
        /// </summary>
        public ZalleTorModel.Invoice.ApiInvoiceRedConfirm RedConfirmData { get; set; }
        /// <summary>
        /// 记账凭证
        /// </summary>
        public string VoucherCode { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string InvoiceCode { get; set; } = "";
        /// <summary>
        /// 发票号码
        /// </summary>
        public string InvoiceNo { get; set; } = "";

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; } = "";
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; } = "";
    }
    /// <summary>
    /// Member names are lower-case as shown, and every field starts null.
    /// </summary>
    public class SendInvoiceFileParam
    {
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get; set; }

        /// <summary>
        /// 请求发票流水号
        /// </summary>
        public string fpqqlsh { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string invoiceNo { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }

    }
}
