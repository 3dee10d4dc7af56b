/*
 * Maps one row of the SKFP_OrderOldData table through SqlSugar. Each row holds an order line with
 * its quantity, prices, tax and batch number, tagged with Fpqqlsh, OrderNo and SortId. Only
 * properties without IsIgnore are read and written as columns; the rest live in memory only, so
 * after a save and reload they come back as 0 or null. TableOrderPretreatmentMt carries a list of
 * these in OrderOldData, which is ignored there. These lines are therefore stored in this table on
 * their own, not with the header row.
 */
using SqlSugar;
using System.ComponentModel;

namespace ZalleTorModel
{
    /// <summary>
    /// The attribute names the table, and SqlSugar takes column names from the property names, so
    /// for example Fpqqlsh maps to a column Fpqqlsh.
    /// </summary>
    [SugarTable("SKFP_OrderOldData")]
    /// <summary>
    /// 用来存储原始订单数据，溯源找订单使用
    /// </summary>
    public class TableOldOrder
    {
        /// <summary>
        /// 发票请求流水
        /// </summary>
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 订单明细号
        /// </summary>
        public int OrderSn { get; set; }
        /// <summary>
        /// 订单明细ID
        /// </summary>
        public int SortId { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public string GoodsId { get; set; }
        /// <summary>
        /// 订单商品数量
        /// </summary>
        public decimal Num { get; set; }
        /// <summary>
        /// 含税单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 含税金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 单品税率
        /// </summary>
        public decimal Rate { get; set; }
        /// <summary>
        /// 单品税额
        /// </summary>
        public decimal Tax { get; set; }
        /// <summary>
        /// 不含税单价
        /// </summary>
        public decimal TaxPrice { get; set; }
        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// 产品批号
        /// </summary>
        public string Pihao { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 所属租户
        /// </summary>
        public string Entid { get; set; }
        /// <summary>
        /// GX is hidden from data-bound grids by Browsable(false) and is not stored, so it must be
        /// filled again each time rows are loaded. ZrBS just below has neither attribute and is a
        /// stored column.
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        /// <summary>
        /// 规格
        /// </summary>
        public string GX { get; set; }
        /// <summary>
        /// 是否使用自然选项  Y/N
        /// </summary>
        public string ZrBS { get; set; }
        // 以下仅用于内存中的合并拆分，不存库
        [SugarColumn(IsIgnore = true)]
        public int Id { get; set; }
        [SugarColumn(IsIgnore = true)]
        public int Gxh { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string OrderSourceType { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string OrderSourceSn { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string OrderSourceRowNum { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string Lastmodifytime { get; set; }
        [SugarColumn(IsIgnore = true)]
        public int Status { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string ProductId { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string SPNAME { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string SPCODE { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string Specification { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string Unit { get; set; }
        /// <summary>
        /// TaxRate is memory-only while Rate above is stored, so a rate put only in TaxRate is lost
        /// once the row is saved and read back.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public decimal TaxRate { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string UserId { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string Fpxzcode { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string fphxz1 { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string fphxz2 { get; set; }
        [SugarColumn(IsIgnore = true)]
        public int HSBZ { get; set; }
        /// <summary>
        /// Like HSBZ above, this int reads 0 on any row loaded from the table, because SqlSugar
        /// neither writes nor reads ignored columns.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public int InvoiceLineNature { get; set; }
    }
}
