using SqlSugar;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Net.NetworkInformation;

namespace ZalleTorModel
{
    /// <summary>
    /// Main order row in SKFP_OrderPretreatmentMt, keyed by Fpqqlsh. Members marked IsIgnore are
    /// not mapped by SqlSugar, so the split buyer address, phone and bank fields, InvoiceType, ZPLX
    /// and all the lists are never read or written with this row, and callers fill them separately.
    /// Amount excludes tax while TaxAmount includes it. The lists start empty, not null, so callers
    /// can add to them at once.
    /// </summary>
    [SugarTable("SKFP_OrderPretreatmentMt")]
    public class TableOrderPretreatmentMt
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true)]
        public string Fpqqlsh { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public string Fplxdm { get; set; }
        /// <summary>
        /// 发票类型
        /// </summary>
        public string FpType { get; set; }

        /// <summary>
        /// 开 票类型
        /// </summary>
        public int KpType { get; set; }
        /// <summary>
        /// 购货单位税号
        /// </summary>
        public string Ghdwsbh { get; set; }
        /// <summary>
        /// 购货单位名称
        /// </summary>
        public string Ghdwmch { get; set; }
        /// <summary>
        /// 购买人地址及电话
        /// </summary>
        public string GhdzAndDh { get; set; }

        /// <summary>
        /// 购买人地址
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string GhfAddress { get; set; }
        /// <summary>
        /// 购买人电话
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string GhfTelphone { get; set; }
        /// <summary>
        /// 购买人账户
        /// </summary>
        public string GhNumber { get; set; }
        /// <summary>
        /// 购买人开户行账号
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string GhfBankNumber { get; set; }
        /// <summary>
        /// 购买人开户行
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string GhfBankName { get; set; }
        /// <summary>
        /// 业务员
        /// </summary>
        public string ywy { get; set; }
        /// <summary>
        /// 收款人
        /// </summary>
        public string skr { get; set; }
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhr { get; set; }
        /// <summary>
        /// 合计金额不含税(元)
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 合计税额(元)
        /// </summary>
        public decimal Tax { get; set; }

        /// <summary>
        /// 总金额 含税(元)
        /// </summary>
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// 接收人邮箱
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Hidden from bound grids and not a column, so its value lives only on the instance and is
        /// lost once the row is saved and reloaded.
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public decimal YkAmount { get; set; }
        /// <summary>
        /// 业务单据编号
        /// </summary>
        public string BusinessCode { get; set; }
        /// <summary>
        /// 业务单据标识
        /// </summary>
        public string BusinessId { get; set; }
        /// <summary>
        /// 开票状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string Fphm { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; } 
        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { get; set; } 
        /// <summary>
        /// 订单生成时间（订单系统时间）
        /// </summary>
        public string AddTime { get; set; } 
        /// <summary>
        /// 最后操作时间 格式yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string Lastmodifytime { get; set; } 
        /// <summary>
        /// 原发票请求流水号  用于红字发票
        /// </summary>
        public string YFpqqlsh { get; set; } 
        /// <summary>
        /// 红字确认单
        /// </summary>
        public string RedConfirmOrder { get; set; }  
        /// <summary>
        /// 开票员
        /// </summary>
        public string UserId { get; set; }  
        /// <summary>
        /// 开票来源
        /// </summary>
        public string KPLY { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public string EntId { get; set; } 
        /// <summary>
        /// 订单单据类型
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string InvoiceType { get; set; } 
        /// <summary>
        /// 增票类型
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string ZPLX { get; set; }
        /// <summary>
        /// 备用1
        /// </summary>
        public string HZYL1 { get; set; }
        /// <summary>
        /// 备用2
        /// </summary>
        public string HZYL2 { get; set; }
        /// <summary>
        ///发票种类代码
        /// </summary>
        public string HZYL3 { get; set; }
        /// <summary>
        /// 发票种类名称
        /// </summary>
        public string HZYL4 { get; set; }
        /// <summary>
        /// 备用5
        /// </summary>
        public string HZYL5 { get; set; }
        /// <summary>
        /// Defaults to an empty string, as PrintStatus defaults to "未打印", so a new instance inserts
        /// those values rather than NULL.
        /// </summary>
        public string zykpy { get; set; } = "";

        /// <summary>
        /// 打印状态
        /// </summary>
        public string PrintStatus { get; set; } = "未打印";
        /// <summary>
        /// 发票订单明细
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public List<TableOrderPretreatmentDt> OrderDt { get; set; } = new List<TableOrderPretreatmentDt>();
        /// <summary>
        /// 订单待开票信息
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public List<TableOrderRelationship> OrderRt { get; set; } = new List<TableOrderRelationship>();
        /// <summary>
        /// 订单待开票详情
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public List<TableOrderRelationshipDt> OrderRtDetail { get; set; } = new List<TableOrderRelationshipDt>();

        /// <summary>
        /// 原始订单详情
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public List<TableOldOrder> OrderOldData { get; set; } = new List<TableOldOrder>();
        /// <summary>
        /// 布文开票接口使用
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public List<ModelFjxx> fjxxlist { get; set; } = new List<ModelFjxx>();

    }

    /// <summary>
    /// Plain id/value pair carried in fjxxlist. It has no table of its own, and fjxxlist is ignored
    /// by SqlSugar, so these pairs are never stored with the order.
    /// </summary>
    public class ModelFjxx
    { 
        /// <summary>
        /// Both members start null. The lower-case names are kept as they stand.
        /// </summary>
        public string id { get; set; } 
        public string value { get; set; } 
    }
}
