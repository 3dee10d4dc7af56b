using System.Collections.Generic;

namespace ApiZyInvoice
{
    /// <summary>
    /// 领用发票
    /// </summary>
    public class ModelBlueTicket
    {

        /// <summary>
        /// 操作人账号
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string fpqqlsh { get; set; }
        /// <summary>
        /// 发票种类代码
        /// </summary>
        public string fplxdm { get; set; }
        /// <summary>
        /// 发票种类代码
        /// </summary>
        public string tdyslxDm { get; set; }
        /// <summary>
        /// 开票类型
        /// </summary>
        public string kplx { get; set; }
        /// <summary>
        /// 销货单位识别号
        /// </summary>
        public string xhdwsbh { get; set; }
        /// <summary>
        /// 销货单位名称
        /// </summary>
        public string xhdwmc { get; set; }
        /// <summary>
        /// 销货单位地址、电话
        /// </summary>
        public string xhdwdzdh { get; set; }
        /// <summary>
        /// 销货单位银行账号
        /// </summary>
        public string xhdwyhzh { get; set; }
        /// <summary>
        /// 购货单位识别号
        /// </summary>
        public string ghdwsbh { get; set; }
        /// <summary>
        /// 购货单位名称
        /// </summary>
        public string ghdwmc { get; set; }
        /// <summary>
        /// 购货单位地址、电话
        /// </summary>
        public string ghdwdzdh { get; set; } = "";
        /// <summary>
        /// 购货单位银行账号
        /// </summary>
        public string ghdwyhzh { get; set; } = "";
        /// <summary>
        /// 合计金额
        /// </summary>
        public string hjje { get; set; }
        /// <summary>
        /// 合计税额
        /// </summary>
        public string hjse { get; set; }
        /// <summary>
        /// 价税合计
        /// </summary>
        public string jshj { get; set; }
        /// <summary>
        /// 可扣除额
        /// </summary>
        public string kce { get; set; }
        /// <summary>
        /// 收款人
        /// </summary>
        public string skr { get; set; } = "";
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhr { get; set; } = "";
        /// <summary>
        /// 开票人
        /// </summary>
        public string kpr { get; set; }
        /// <summary>
        /// 税率说明
        /// </summary>
        public string slsm { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bz { get; set; }
        /// <summary>
        /// 作废征税方式
        /// </summary>
        public string zsfs { get; set; } = "0";
        /// <summary>
        /// 购方自然人标识
        /// </summary>
        public string gfzrrbs { get; set; }
        /// <summary>
        /// 销方自然人标识
        /// </summary>
        public string xfzrrbs { get; set; }
        /// <summary>
        /// 购方消费者手机号码
        /// </summary>
        public string gfkhdh { get; set; } = "";
        /// <summary>
        /// 购方消费者电子邮箱
        /// </summary>
        public string gfkhyx { get; set; } = "";
        /// <summary>
        /// 购方消费者银行账号
        /// </summary>
        public string gfxxConfirm { get; set; }
        /// <summary>
        /// 商品和服务税收分类编码确认
        /// </summary>
        public string spflxConfirm { get; set; }
        /// <summary>
        /// 货运运输业增值税专用发票（6110）、建筑服务增值税专用发票（6111）、
        /// 不动产销售增值税专用发票（6116）、不动产经营租赁服务增值税专用发票（6117）、
        /// 航空运输企业增值税专用发票（6115）开具时填写承担增值税销项纳税义务的纳税人识别号，以及承担增值税销项纳税义务的纳税人地址、电话
        /// </summary>
        public string sfzsgmfyhzh { get; set; }
        /// <summary>
        /// 货运运输业增值税专用发票（6110）、建筑服务增值税专用发票（6111）、
        /// 不动产销售增值税专用发票（6116）、不动产经营租赁服务增值税专用发票（6117）、
        /// 航空运输企业增值税专用发票（6115）开具时填写承担增值税销项纳税义务的纳税人识别号，以及承担增值税销项纳税义务的纳税人地址、电话
        /// </summary>
        public string sfzsxsfyhzh { get; set; }
        /// <summary>
        /// 票种代码
        /// </summary>
        public string zpFppzDm { get; set; }
        /// <summary>
        /// 红字发票中待冲红的蓝字发票代码
        /// </summary>
        public string zzfpdm { get; set; }
        /// <summary>
        /// 红字发票中待冲红的蓝字发票号码
        /// </summary>
        public string zzfphm { get; set; }
        /// <summary>
        /// 开票明细
        /// </summary>
        public List<ModelBlueTicketDetail> fyxm { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public List<ModelBlueTicketFjys> fjys { get; set; }
        /// <summary>
        /// 承运类型
        /// </summary>
        public string ncpsgzjlx { get; set; }
        /// <summary>
        /// This has no initialiser, so it stays null unless set. The properties initialised to ""
        /// above start as empty strings instead.
        /// </summary>
        public string sfzsgmfdzdh { get; set; }
        /// <summary>
        /// Also starts as null unless set, like the property above.
        /// </summary>
        public string sfzsxsfdzdh { get; set; }
    }
    /// <summary>
    /// Element type of the fjys list in ModelBlueTicket. It holds two strings and no other logic.
    /// </summary>
    public class ModelBlueTicketFjys
    {
        /// <summary>
        /// No default value, so this is null until assigned.
        /// </summary>
        public string uuid { get; set; }
        /// <summary>
        /// No default value, so this is null until assigned.
        /// </summary>
        public string fjysz { get; set; }
    }
    /// <summary>
    /// 开票明细
    /// </summary>
    public class ModelBlueTicketDetail
    {

        /// <summary>
        /// 发票行性质
        /// </summary>
        public string fphxz { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string spmc { get; set; }
        /// <summary>
        /// 商品说明
        /// </summary>
        public string spsm { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string dw { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public string spsl { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string dj { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string je { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public string sl { get; set; }
        /// <summary>
        /// 税额
        /// </summary>
        public string se { get; set; }
        /// <summary>
        /// 含税标志
        /// </summary>
        public string hsbz { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string spbm { get; set; }
        /// <summary>
        /// 自行编码
        /// </summary>
        public string zxbm { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string ggxh { get; set; } = "";
        /// <summary>
        /// 优惠政策标识
        /// </summary>
        public string yhzcbs { get; set; } = "";
        /// <summary>
        /// 零税率标识
        /// </summary>
        public string lslbs { get; set; } = "";
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        public string zzstsgl { get; set; } = "";

    }
}
