using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    // <summary>
    // 获取发票文件请求字段
    // </summary>
    public class QueryInvoiceFileData
    {
        /// <summary>
        /// 发票号码
        /// </summary>
        public string invoiceNo { get; set; }
    }
}
