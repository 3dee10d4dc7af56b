/*
 * A flat goods-and-policy row with no logic. StartDate, EndDate, AddTime and Lastmodifytime are
 * strings, so nothing checks their format or that StartDate comes before EndDate.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 商品税率政策（TableGoodsRatePolicy与商品档案合成）
    /// </summary>
    public class ModelGoodsRatePolicy
    {
        public string EntId { get; set; }
        public string GoodsId { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        public string GoodsSpec { get; set; }
        public string Manufacturer { get; set; }
        public string Approvalno { get; set; }
        public string Unit { get; set; }
        public string Formula { get; set; }
        public string Logogram { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string StatusName { get; set; }
        /// <summary>
        /// Status and StatusName are separate fields; nothing here keeps the text in step with the
        /// number.
        /// </summary>
        public int Status { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// Rate and YhRate are independent decimals that read zero when unset.
        /// </summary>
        public decimal YhRate { get; set; }
        public string PolicyName { get; set; }
        public string PolicyType { get; set; }
        public string AddTime { get; set; }
        public string Lastmodifytime { get; set; }
    }
}
