using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// Has no JsonProperty attributes, so each camelCase property name becomes its JSON key, and
    /// renaming a property changes the request.
    /// </summary>
    public class QueryRedInvoiceRequest
    {
        /// <summary>
        /// 销货方企业税号 使用发票开具的企业税号
        /// </summary>
        public string taxNo { get; set; }

        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string taxUserName { get; set; }

        /// <summary>
        /// 公司税号
        /// </summary>
        public string sellerTaxNo { get; set; }

        /// <summary>
        /// 红字确认单编号
        /// </summary>
        public string redConfirmUuid { get; set; }

        /// <summary>
        /// 查询发票种类（数电发票）
        /// </summary>
        public string originInvoiceType { get; set; }
    }
}
