/*
 * Maps a row of SKFP_OrderRelationshipDt through SqlSugar, linking Fpqqlsh to one order detail
 * line by OrderNo, SortId and GoodsId. The seven properties above Fphxz are stored columns.
 */
using SqlSugar;

namespace ZalleTorModel
{
    [SugarTable("SKFP_OrderRelationshipDt")]
    public class TableOrderRelationshipDt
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
        /// 订单明细id
        /// </summary>
        public int SortId { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string GoodsId { get; set; }
        /// <summary>
        /// 所属租户
        /// </summary>
        public string Entid { get; set; }
        /// <summary>
        /// 产品批号
        /// </summary>
        public string Pihao { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }
        // 以下仅用于内存中的合并拆分，不存库
        [SugarColumn(IsIgnore = true)]
        public string Fphxz { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string SourceSN { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string SourceType { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string SourceRowNum { get; set; }
        /// <summary>
        /// OrderSN is a memory-only string, unlike the stored int OrderSn on TableOldOrder. Values
        /// moved between the two need converting, and this one is not kept after a reload.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string OrderSN { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string UserId { get; set; }
    }
}
