/*
 * Holds one line of a pretreated invoice and maps it to the SKFP_OrderPretreatmentDt table through
 * SqlSugar attributes. Stored columns carry the line's goods, quantity, prices, amounts, rate and
 * tax, while the IsIgnore members carry order links and working values used only in memory.
 * Members marked Browsable(false) are hidden from designers and grids that honor that attribute,
 * so a bound grid shows mainly the stored line data.
 */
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
        /// <summary>
        /// No column is marked as primary key, so SqlSugar updates or deletes by entity need
        /// explicit where columns such as Fpqqlsh and SortId.
        /// </summary>
        public string Fpqqlsh { get; set; }
        public int SortId { get; set; }
        /// <summary>
        /// Only this property becomes a column, because the FPHXZ alias below is ignored, so the
        /// value is written once.
        /// </summary>
        public int Fphxz { get; set; }
        /// <summary>
        /// Fphxz under the name the pending-order merge sets (column names ignore case).
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public int FPHXZ { get => Fphxz; set => Fphxz = value; }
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
        /// <summary>
        /// Num, Price, TaxPrice, Amount, TaxAmount, Rate and Tax are independent properties, and
        /// nothing in this class recomputes one when another changes.
        /// </summary>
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
        /// <summary>
        /// OrderNo, OrderSn and KpType are not columns, so a row read back has OrderNo null and
        /// OrderSn and KpType at 0.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string OrderNo { get; set; }
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public int OrderSn { get; set; }
        [SugarColumn(IsIgnore = true)]
        public int KpType { get; set; }
        /// <summary>
        /// HH is stored and starts at 0 until set.
        /// </summary>
        public int HH { get; set; }
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public string GX { get; set; }
        /// <summary>
        /// 零税率标志
        /// </summary>
        public string ZeroRateFlag { get; set; }
        /// <summary>
        /// EntId is stored, unlike OrderType just below, which is lost on read back.
        /// </summary>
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
        /// <summary>
        /// The RAW columns are stored separately from Num, Price and TaxPrice, and nothing here
        /// keeps the two sets equal.
        /// </summary>
        public decimal RAWNUM { get; set; }
        public decimal RAWPRICE { get; set; }
        public decimal RAWTAXPRICE { get; set; }
        // 以下仅用于内存中的合并拆分，不存库
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string AddTime { get; set; }
        /// <summary>
        /// These string fields start null and stay null on any row loaded from the table.
        /// </summary>
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string Fpxzcode { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string IT_GOODS_NAME { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string IT_FLOT { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string IT_LAUD { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string IT_GCSL { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string OrderId { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string Zyspsm { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string LineId { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string InvLineNo { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string RowNum { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public string Remark { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public int KpKce { get; set; }
        /// <summary>
        /// IsLock is false on every row loaded from the table, whatever it was in memory before
        /// saving.
        /// </summary>
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public bool IsLock { get; set; }
        /// <summary>
        /// These decimal working values read back as 0, so a loaded row must have them filled again
        /// before any in-memory merge or split uses them.
        /// </summary>
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal BA_SHTAX_AMT { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal BA_SHTAX_RT { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal BA_INTAX_RT { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal OT_NUM { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal OT_AMNT_XS { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal OT_AMNT_NOTAX { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal OT_TAX_NOTAX { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal OT_HSJE_XS { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal OT_ITAX_XS { get; set; }
        [Browsable(false), SugarColumn(IsIgnore = true)]
        public decimal INVOICE_EXCLUDE { get; set; }


    }
}
