/*
 * Holds one detail line of a red confirmation request as plain properties with no logic; unset
 * ints and decimals stay zero.
 */
namespace ApiBwInvoice.Model
{
    /// <summary>
    /// 红字确认单明细行（属性名即JSON字段名）
    /// </summary>
    public class AddRedInvoiceDetail
    {
        public int originalInvoiceDetailNo { get; set; }
        public int goodsLineNo { get; set; }
        public string goodsCode { get; set; }
        public string goodsName { get; set; }
        public string projectName { get; set; }
        public string goodsSpecification { get; set; }
        public string goodsUnit { get; set; }
        /// <summary>
        /// Price and quantity are strings, so callers must format them as text; unset, they stay
        /// null.
        /// </summary>
        public string goodsPrice { get; set; }
        public string goodsQuantity { get; set; }
        public decimal goodsTaxRate { get; set; }
        public decimal goodsTotalPrice { get; set; }
        public decimal goodsTotalTax { get; set; }
    }
}
