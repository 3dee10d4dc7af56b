using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// Generic envelope: data holds the payload, such as QueryInvoiceFileData, next to taxNo.
    /// </summary>
    public class InvoiceFileRequest<T>
    {
        /// <summary>
        /// 销货方企业税号
        /// </summary>
        public string taxNo { get; set; }

        /// <summary>
        /// 请求内容
        /// </summary>
        public T data { get; set; }
    }
}
