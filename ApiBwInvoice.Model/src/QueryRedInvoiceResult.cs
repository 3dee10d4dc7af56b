using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// Query result for a red-letter confirmation. Every member is mapped by JsonProperty, so the
    /// C# names can change while the JSON keys stay fixed. All dates are kept as strings, so no
    /// date parsing happens here and any format the service returns is accepted as text. The flag
    /// fields hold text codes such as "0" and "1" and must be compared as strings, not as numbers
    /// or booleans. The four decimal totals are not nullable. If a key is missing, the total stays
    /// 0 and cannot be told apart from a real zero. With Newtonsoft.Json's default settings, an
    /// explicit JSON null for one of them throws during deserialization.
    /// </summary>
    public class QueryRedInvoiceResult
    {
        /// <summary>
        /// 红字确认单编号
        /// </summary>
        [JsonProperty("redConfirmUuid")]
        public string RedConfirmUuid { get; set; }

        /// <summary>
        /// 红字确认单编号，数电票专属字段
        /// </summary>
        [JsonProperty("redConfirmNo")]
        public string RedConfirmNo { get; set; }

        /// <summary>
        /// 红字确认单流水号
        /// </summary>
        [JsonProperty("redConfirmSerialNo")]
        public string RedConfirmSerialNo { get; set; }

        /// <summary>
        /// 填开单元
        /// </summary>
        [JsonProperty("entryIdentity")]
        public string EntryIdentity { get; set; }

        /// <summary>
        /// 销方企业税号
        /// </summary>
        [JsonProperty("sellerTaxNo")]
        public string SellerTaxNo { get; set; }

        /// <summary>
        /// 销方企业名称
        /// </summary>
        [JsonProperty("sellerName")]
        public string SellerName { get; set; }

        /// <summary>
        /// 购方企业税号
        /// </summary>
        [JsonProperty("buyerTaxNo")]
        public string BuyerTaxNo { get; set; }

        /// <summary>
        /// 购方企业名称
        /// </summary>
        [JsonProperty("buyerName")]
        public string BuyerName { get; set; }

        /// <summary>
        /// 原发票发票代码 注意区分，非税控继续沿用取出发票代码
        /// </summary>
        [JsonProperty("originalPaperInvoiceCode")]
        public string OriginalPaperInvoiceCode { get; set; }

        /// <summary>
        /// 原发票发票号码
        /// </summary>
        [JsonProperty("originalPaperInvoiceNo")]
        public string OriginalPaperInvoiceNo { get; set; }

        /// <summary>
        /// 原发票号码 需要生成红字确认单的发票号码
        /// </summary>
        [JsonProperty("originalInvoiceNo")]
        public string OriginalInvoiceNo { get; set; }

        /// <summary>
        /// 原发票纸质 Y N
        /// </summary>
        [JsonProperty("originInvoiceIsPaper")]
        public string OriginInvoiceIsPaper { get; set; }

        /// <summary>
        /// 原发票开票日期
        /// </summary>
        [JsonProperty("originInvoiceDate")]
        public string OriginInvoiceDate { get; set; }

        /// <summary>
        /// 原发票总价
        /// </summary>
        [JsonProperty("originInvoiceTotalPrice")]
        public decimal OriginInvoiceTotalPrice { get; set; }

        /// <summary>
        /// 原发票总税额
        /// </summary>
        [JsonProperty("originInvoiceTotalTax")]
        public decimal OriginInvoiceTotalTax { get; set; }

        /// <summary>
        /// 原发票发票种类最后一位 case '4': case '6': return '01'; case '1': case '2': return '04'; case '\r': return '10'; default: return ''
        /// </summary>
        [JsonProperty("originInvoiceType")]
        public string OriginInvoiceType { get; set; }

        /// <summary>
        /// 原发票所属管理分局 数电票必填
        /// </summary>
        [JsonProperty("originInvoiceSetCode")]
        public string OriginInvoiceSetCode { get; set; }

        /// <summary>
        /// 冲红总金额
        /// </summary>
        [JsonProperty("invoiceTotalPrice")]
        public decimal InvoiceTotalPrice { get; set; }

        /// <summary>
        /// 冲红总税额
        /// </summary>
        [JsonProperty("invoiceTotalTax")]
        public decimal InvoiceTotalTax { get; set; }

        /// <summary>
        /// 红字票标注 数电票专属字段
        /// </summary>
        [JsonProperty("redInvoiceLabel")]
        public string RedInvoiceLabel { get; set; }

        /// <summary>
        /// 确认状态
        /// </summary>
        [JsonProperty("confirmState")]
        public string ConfirmState { get; set; }

        /// <summary>
        /// 确认通过时间
        /// </summary>
        [JsonProperty("confirmDate")]
        public string ConfirmDate { get; set; }

        /// <summary>
        /// 已作废红字发票标识 0 未冲红 1 已冲红
        /// </summary>
        [JsonProperty("alreadyRedInvoiceFlag")]
        public string AlreadyRedInvoiceFlag { get; set; }

        /// <summary>
        /// 红字发票号码
        /// </summary>
        [JsonProperty("redInvoiceNo")]
        public string RedInvoiceNo { get; set; }

        /// <summary>
        /// 红字发票开票时间
        /// </summary>
        [JsonProperty("redInvoiceDate")]
        public string RedInvoiceDate { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("entryDate")]
        public string EntryDate { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [JsonProperty("modifyDate")]
        public string ModifyDate { get; set; }

        /// <summary>
        /// 作废标志 0 未作废 1 已作废
        /// </summary>
        [JsonProperty("validFlag")]
        public string ValidFlag { get; set; }

        /// <summary>
        /// 折扣行为
        /// </summary>
        [JsonProperty("taxationTypeCode")]
        public string TaxationTypeCode { get; set; }

        /// <summary>
        /// 红字冲销方式【01普通冲红，05特殊冲红】，仅数电票返回
        /// </summary>
        [JsonProperty("confirmBillingMark")]
        public string ConfirmBillingMark { get; set; }

        /// <summary>
        /// Open-ended extra data. Nested objects and arrays arrive as JObject and JArray, and
        /// scalars arrive as primitive values such as long, double or string, so callers must
        /// convert them. If the key is absent, this stays null.
        /// </summary>
        [JsonProperty("ext")]
        public Dictionary<string, object> Ext { get; set; }
    }
}
