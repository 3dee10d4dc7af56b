namespace ZalleTorModel.Invoice
{
    /// <summary>
    /// 发票退货，折让，冲红申请
    /// </summary>
    public class ApiInvoiceRedConfirm
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 需要红冲的订单号
        /// </summary>
        public string ApiOrder { get; set; }
        /// <summary>
        /// 红字信息表唯一标识
        /// </summary>
        public string RedConfirmUuid { get; set; }
        /// <summary>
        /// 红冲确认单编号
        /// </summary>
        public string RedConfirmNo { get; set; }
    }
}
