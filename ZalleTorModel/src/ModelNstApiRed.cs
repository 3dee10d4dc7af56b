/*
 * Request shapes for red-invoice work: a quick reversal body, a confirmation query, a confirmation
 * application whose detail list holds ModelNstApiRedConfirmDt lines, and an information-table
 * application. All are property bags with no logic, and unset fields stay null, or zero for
 * numbers.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// 诺税通快捷冲红
    /// </summary>
    public class ModelNstApiMadeRedBody
    {
        public string orderNo { get; set; }
        public string extensionNumber { get; set; }
        public string taxNum { get; set; }
        public string invoiceNumber { get; set; }
        public string billNo { get; set; }
        public string billUuid { get; set; }
        public string invoiceLine { get; set; }
    }

    /// <summary>
    /// 诺税通红字确认单查询
    /// </summary>
    public class ModelNstApiQueryRedConfirm
    {
        public string identity { get; set; }
        public string billId { get; set; }
    }

    /// <summary>
    /// 诺税通红字确认单申请
    /// </summary>
    public class ModelNstApiRedConfirmMt
    {
        public string billId { get; set; }
        public string orderNo { get; set; }
        public string blueInvoiceLine { get; set; }
        /// <summary>
        /// applySource is an int, unlike the text fields around it, so an unset value reads as zero
        /// rather than null.
        /// </summary>
        public int applySource { get; set; }
        public string blueElecInvoiceNumber { get; set; }
        public string sellerTaxNo { get; set; }
        public string sellerName { get; set; }
        public string buyerTaxNo { get; set; }
        public string buyerName { get; set; }
        public string redReason { get; set; }
        public string extensionNumber { get; set; }
        public string autoInvoice { get; set; }
        /// <summary>
        /// detail is not created by the class and stays null until a caller assigns a list of
        /// lines.
        /// </summary>
        public List<ModelNstApiRedConfirmDt> detail { get; set; }
    }

    public class ModelNstApiRedConfirmDt
    {
        /// <summary>
        /// blueDetailIndex is the only number in a line; quantity, price, amounts and tax rate are
        /// all strings here.
        /// </summary>
        public int blueDetailIndex { get; set; }
        public string goodsName { get; set; }
        public string goodsCode { get; set; }
        public string unit { get; set; }
        public string specType { get; set; }
        public string num { get; set; }
        public string taxExcludedPrice { get; set; }
        public string taxExcludedAmount { get; set; }
        public string taxAmount { get; set; }
        public string taxRate { get; set; }
        public string favouredPolicyFlag { get; set; }
    }

    /// <summary>
    /// 红字专用发票信息表申请
    /// </summary>
    public class ModelNstApiRedApplyMt
    {
        public string billNo { get; set; }
        public string buyerName { get; set; }
        public string buyerTaxNo { get; set; }
        public string applyRemark { get; set; }
        public string invoiceLine { get; set; }
        public string oriInvoiceCode { get; set; }
        public string oriInvoiceNumber { get; set; }
        public string sellerName { get; set; }
        public string sellerTaxNo { get; set; }
        /// <summary>
        /// taxAmount and taxExcludedAmount are decimals in this class, while the confirmation lines
        /// carry their amounts as strings.
        /// </summary>
        public decimal taxAmount { get; set; }
        public decimal taxExcludedAmount { get; set; }
        public string productOilFlag { get; set; }
    }
}
