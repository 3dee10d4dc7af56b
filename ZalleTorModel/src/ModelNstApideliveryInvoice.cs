/*
 * Four text fields, taxnum, invoiceNum, phone and mail, with no checks; unset ones stay null.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 诺税通发票重新交付
    /// </summary>
    public class ModelNstApideliveryInvoice
    {
        public string taxnum { get; set; }
        public string invoiceNum { get; set; }
        public string phone { get; set; }
        public string mail { get; set; }
    }
}
