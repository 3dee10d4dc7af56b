/*
 * One invoice detail line whose fields are all strings, numbers and flags included. Callers
 * therefore format price, num, tax and both amounts themselves, and nothing checks that
 * taxExcludedAmount plus tax equals taxIncludedAmount.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 诺税通开票明细（JSON字段名）
    /// </summary>
    public class ModelNstApiMadeOrderDt
    {
        public string goodsName { get; set; }
        public string goodsCode { get; set; }
        public string selfCode { get; set; }
        public string withTaxFlag { get; set; }
        public string price { get; set; }
        public string num { get; set; }
        public string unit { get; set; }
        public string specType { get; set; }
        public string tax { get; set; }
        public string taxRate { get; set; }
        public string taxExcludedAmount { get; set; }
        public string taxIncludedAmount { get; set; }
        public string invoiceLineProperty { get; set; }
        public string favouredPolicyFlag { get; set; }
        public string zeroRateFlag { get; set; }
    }
}
