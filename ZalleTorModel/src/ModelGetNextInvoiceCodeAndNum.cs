/*
 * An envelope of version, requestTime and requestId around a nested model of three string fields.
 * data stays null until a caller assigns it, and every value, the time included, is text.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 诺税通获取下一张发票代码号码
    /// </summary>
    public class ModelGetNextInvoiceCodeAndNum
    {
        public string version { get; set; }
        public string requestTime { get; set; }
        public string requestId { get; set; }
        public model data { get; set; }

        public class model
        {
            public string taxNo { get; set; }
            public string extensionNum { get; set; }
            public string invoiceLine { get; set; }
        }
    }
}
