/*
 * Carries the invoicing API results: a request id with a list of issued invoices, each identified
 * by its serial number, and the red confirmation result. All values are strings.
 */
using System.Collections.Generic;

namespace ApiBwInvoice.Model.Response
{
    /// <summary>
    /// 开票返回，Success为开具成功的发票
    /// </summary>
    public class ApiInvoiceResult
    {
        public string RequestId { get; set; }
        /// <summary>
        /// There is no initializer, so this stays null when not filled; check it before iterating.
        /// </summary>
        public List<ApiInvoiceResultItem> Success { get; set; }
    }

    public class ApiInvoiceResultItem
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string SerialNo { get; set; }
        public string InvoiceNo { get; set; }
        public string InvoiceDate { get; set; }
        public string InvoiceQrCode { get; set; }
        public string EInvoiceUrl { get; set; }
        public string PaperInvoiceCode { get; set; }
        public string PaperInvoiceNo { get; set; }
    }

    /// <summary>
    /// 红字确认单申请返回
    /// </summary>
    public class AddRedInvoiceResult
    {
        public string RedConfirmUuid { get; set; }
        public string RedConfirmNo { get; set; }
    }
}
