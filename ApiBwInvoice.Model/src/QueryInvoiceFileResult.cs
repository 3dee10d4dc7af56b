using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    //<summary>
    // 获取发票返回字段
    //</summary>
    public class QueryInvoiceFileResult
    {
        /// <summary>
        /// PDF流
        /// </summary>
        [JsonProperty("pdfUrl")]
        public string PdfUrl { get; set; }

        /// <summary>
        /// OFD流
        /// </summary>
        [JsonProperty("ofdUrl")]
        public string OfdUrl { get; set; }

        /// <summary>
        /// XML流
        /// </summary>
        [JsonProperty("xmlUrl")]
        public string XmlUrl { get; set; }
    }
}
