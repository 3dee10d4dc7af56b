/*
 * SqlSugar entity for table SKFP_GoodsRatePolicy. Each row is a dated policy per enterprise and
 * goods, with a decimal Rate and YhRate.
 */
using SqlSugar;

namespace ZalleTorModel
{
    [SugarTable("SKFP_GoodsRatePolicy")]
    public class TableGoodsRatePolicy
    {
        public string EntId { get; set; }
        public string GoodsId { get; set; }
        /// <summary>
        /// Start and end dates are strings, so ordering by them works only if every value uses one
        /// sortable format.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int Status { get; set; }
        public decimal Rate { get; set; }
        public decimal YhRate { get; set; }
        public string PolicyType { get; set; }
        public string PolicyName { get; set; }
        public string AddTime { get; set; }
        public string Lastmodifytime { get; set; }

    }
}
