using SqlSugar;

using System.ComponentModel;

namespace ZalleTorModel
{
    /// <summary>
    /// One pretreated invoice line, grouped by Fpqqlsh and ordered by SortId. Members marked
    /// IsIgnore are not saved, so their values are lost when the row is read back.
    /// </summary>
    [SugarTable("SKFP_OrderPretreatmentDt")]
    public class TableOrderPretreatmentDt
    {
        public string Fpqqlsh { get; set; }
        public int SortId { get; set; }
        public int Fphxz { get; set; }
        public string Spflbm { get; set; }
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public string zr { get; set; }
        /// <summary>
        /// GoodsCode is the only column explicitly marked nullable.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        /// <summary>
        /// GoodsSpec starts as "", so an insert that never sets it stores an empty string, not
        /// null.
        /// </summary>
        public string GoodsSpec { get; set; } = "";
        public string Unit { get; set; }
        public decimal Num { get; set; }
        public decimal Price { get; set; }
        public decimal TaxPrice { get; set; }
        public decimal Amount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal Rate { get; set; }
        public decimal Tax { get; set; }
        public int Hsbz { get; set; }
        public string GoodsId { get; set; }
        public string Pihao { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string OrderNo { get; set; }
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public int OrderSn { get; set; }
        [SugarColumn(IsIgnore = true)]
        public int KpType { get; set; }
        public int HH { get; set; }
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public string GX { get; set; }
        /// <summary>
        /// 零税率标志
        /// </summary>
        public string ZeroRateFlag { get; set; }
        public string EntId { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public string OrderType { get; set; }
        /// <summary>
        /// The default of 1 lives only in memory. The column is never written.
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public int status { get; set; } = 1;
        public decimal RAWNUM { get; set; }
        public decimal RAWPRICE { get; set; }
        public decimal RAWTAXPRICE { get; set; }


    }
}
