using SqlSugar;
using System.ComponentModel;

namespace ZalleTorModel
{
    /// <summary>
    /// Links one invoice request (Fpqqlsh) to one source order (OrderNo), so a request covering
    /// several orders has several rows. No primary key is declared. Status is an int code, listed
    /// on the property.
    /// </summary>
    [SugarTable("SKFP_OrderRelationship")]
    /// <summary>
    /// 待开票关系表
    /// </summary>
    public class TableOrderRelationship
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string Fphm { get; set; }
        /// <summary>
        /// 状态 待确认0  确认状态1  已撤销 2  已开票
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        public string Lastmodifytime { get; set; }
        /// <summary>
        /// 开票类型
        /// </summary>
        public int KpType { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public string EntId { get; set; }
    }
}
