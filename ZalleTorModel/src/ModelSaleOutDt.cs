/*
 * One sales-out detail line as a flat property bag: quantities, prices, rates and amounts are
 * decimals that read zero when unset, while codes, flags and remarks are strings that stay null.
 * FPHXZ has no storage of its own; it reads and writes Fphxz, so setting either changes both.
 * Browsable(false) hides FPHXZ from grids that generate their columns automatically.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 销售出库明细（SaleOutDt视图按列名读取）
    /// </summary>
    public class ModelSaleOutDt
    {
        public string EntId { get; set; }
        public string OrderNo { get; set; }
        public int OrderSn { get; set; }
        public string OrderType { get; set; }
        public string GoodsId { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        public string GoodsSpec { get; set; }
        public string Unit { get; set; }
        public string Spflbm { get; set; }
        /// <summary>
        /// Num and YkNum are stored separately; nothing here limits YkNum to Num or derives one
        /// from the other.
        /// </summary>
        public decimal Num { get; set; }
        public decimal YkNum { get; set; }
        /// <summary>
        /// Price and TaxPrice, Rate and TaxRate, and Amount, Tax and TaxAmount are independent
        /// values; nothing here recomputes one from another.
        /// </summary>
        public decimal Price { get; set; }
        public decimal TaxPrice { get; set; }
        public decimal Rate { get; set; }
        public decimal TaxRate { get; set; }
        public decimal Amount { get; set; }
        public decimal Tax { get; set; }
        public decimal TaxAmount { get; set; }
        public string Pihao { get; set; }
        public string ZeroRateFlag { get; set; }
        public string zr { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 发票行性质（按文本比较，如"3"）
        /// </summary>
        public string Fphxz { get; set; }
        /// <summary>
        /// The view column Fphxz under the name the pending-order merge reads (column names ignore case).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FPHXZ { get => Fphxz; set => Fphxz = value; }
        /// <summary>
        /// RowNum and the Source fields are strings too, so nothing here checks that they hold
        /// numbers.
        /// </summary>
        public string RowNum { get; set; }
        public string SourceSN { get; set; }
        public string SourceType { get; set; }
        public string SourceRowNum { get; set; }
        public string MXYL1 { get; set; }
        public string MXYL2 { get; set; }
        public string MXYL3 { get; set; }
        public string MXYL4 { get; set; }
        public string MXYL5 { get; set; }
    }
}
