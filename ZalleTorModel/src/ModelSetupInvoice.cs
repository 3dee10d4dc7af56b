namespace ZalleTorModel
{
    /// <summary>
    /// Almost every switch here is a string flag compared as text, such as "Y" or "N". Only
    /// MergeDetails and MultiEnterpriseMerger are bool. Members without an initializer start null,
    /// and DtMaxNum starts at 0 until set. sljy and ckhztb hold numeric codes as strings, and zpxe
    /// is a string that must be parsed before use. AutomaticTaskDay and AutomaticTaskInterval
    /// default to 14 and 10.
    /// </summary>
    public class ModelSetupInvoice
    {
        /// <summary>
        /// 短信发送api接口
        /// </summary>
        public string SendCloud { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string SendPhone { get; set; }
        /// <summary>
        /// 机器代码（接口设定）
        /// </summary>
        public string MachineCode { get; set; } = "";
        /// <summary>
        /// 红冲确认是否处理
        /// </summary>
        public string RedLJ { get; set; }
        /// <summary>
        /// 分机号（接口设定） 
        /// </summary>
        public string ExtensionNum { get; set; } = "";
        /// <summary>
        /// 折扣行不含税金额正数负数分摊
        /// </summary>
        public string IsDifferentRate { get; set; } = "Y";
        /// <summary>
        /// 折扣行不含税金额分摊
        /// </summary>
        public string IsDifferentRateCd { get; set; } = "N";
        /// <summary>
        /// 开带有折扣行明细(折扣行前的明细商品)
        /// </summary>
        public string IsOrderGoodsCd { get; set; } = "N";
        /// <summary>
        /// 是否开启无税号补录
        /// </summary>
        public string IsNoTaxNumberMadeTicket { get; set; } = "Y";
        /// <summary>
        /// 开票员 
        /// </summary>
        public string BS { get; set; }
        /// <summary>
        /// 收款员 
        /// </summary>
        public string Clerk { get; set; }
        /// <summary>
        /// 复核人 
        /// </summary>
        public string FHR { get; set; }
        /// <summary>
        /// SHR has no summary. Like FHR, it is a plain string that stays null until set.
        /// </summary>
        public string SHR { get; set; }
        /// <summary>
        /// 文件服务器路径
        /// </summary>
        public string FileServerPath { get; set; }
        /// <summary>
        /// 发票是否带代码行
        /// </summary>
        public string IsRemarkAddCode { get; set; }
        /// <summary>
        /// 发票是否带代码行(打印)
        /// </summary>
        public string IsHbRemark { get; set; } = "N";
        /// <summary>
        /// 批号是否合并
        /// </summary>
        public string IsPiHaoHeBing { get; set; }
        /// <summary>
        /// 是否自动发送邮件
        /// </summary>
        public string SendEmail { get; set; }
        /// <summary>
        /// 折扣传递方式 1 明细 2 单头 3 折让行 4 红字折扣金额减免方式
        /// </summary>
        public string sljy { get; set; }
        /// <summary>
        /// 单位单据合并
        /// </summary>
        public string DWDJHB { get; set; }
        /// <summary>
        /// 手工订单开票
        /// </summary>
        public string ManualInvoice { get; set; }
        /// <summary>
        /// 自动订单开票
        /// </summary>
        public string AutoInvoice { get; set; }
        /// <summary>
        /// 订单明细合并开票
        /// </summary>
        public bool MergeDetails { get; set; }
        /// <summary>
        /// 行数超过订单明细，是否进行合并开票
        /// </summary>
        public string IsMerge { get; set; }
        /// <summary>
        /// 订单明细超限折扣金额加减方式
        /// </summary>
        public string Mergename { get; set; }
        /// <summary>
        /// 发票行最大行数 
        /// </summary>
        public int DtMaxNum { get; set; }
        /// <summary>
        /// 最高限额
        /// </summary>
        public string zpxe { get; set; }
        /// <summary>
        /// 跨销货企业合并开票 
        /// </summary>
        public bool MultiEnterpriseMerger { get; set; }
        /// <summary>
        /// 发票显示拆分
        /// </summary>
        public string InvoiveShowSplit { get; set; }
        /// <summary>
        /// 回调地址
        /// </summary>
        public string CallBack { get; set; }
        /// <summary>
        /// 发票打印格式
        /// </summary>
        public string JXFP { get; set; }
        /// <summary>
        /// 发票校验方式（拦截返回、红字验证、发票限额）
        /// </summary>
        public string CheckTax { get; set; }
        /// <summary>
        /// 联网状态校验方式
        /// </summary>
        public string CheckOpen { get; set; }
        /// <summary>
        /// 红冲生成红票后是否打印红票
        /// </summary>
        public string DLXDJBTPHHB { get; set; }
        /// <summary>
        /// 是否为无税号订单生成小票开票
        /// </summary>
        public string NOHB { get; set; }
        /// <summary>
        /// 红蓝汇总方式（1-商品名称、2-全部汇总、3-全不汇总）
        /// </summary>
        public string ckhztb { get; set; }
        /// <summary>
        /// 综合申报（指定个数开具回单）
        /// </summary>
        public string ZRShowNum { get; set; }
        /// <summary>
        /// 打印自动下载时间
        /// </summary>
        public int AutomaticTaskDay { get; set; } = 14;
        /// <summary>
        /// 自动调度开票时间
        /// </summary>
        public int AutomaticTaskInterval { get; set; } = 10;
        /// <summary>
        /// 开具后是否自动执行打印过程
        /// </summary>
        public string AutoProcPrint { get; set; } = "N";
        /// <summary>
        /// 是否启动发票自动服务
        /// </summary>
        public string AutomaticPrintInvoice { get; set; } = "Y";
        /// <summary>
        /// 开机自启动是否开具双零  Y 开启  N  不开启
        /// </summary>
        public string FirstAuto { get; set; } = "N";

        /// <summary>
        /// 最小化显示 /Y/N
        /// </summary>
        public string AutoMinShow { get; set; } = "N";
        /// <summary>
        /// 文件上传服务器
        /// </summary>
        public string IsFileUploadServer { get; set; } = "N";
        /// <summary>
        /// 订单信息复制到打印表HH字段
        /// </summary>
        public string AutoGetHH { get; set; } = "Y";
        /// <summary>
        /// 折扣行后明细合并开票
        /// </summary>
        public string IsZkhHb { get; set; } = "N";
        /// <summary>
        /// 触发折扣行后合并
        /// </summary>
        public string IsbZkhcf { get; set; } = "N";
        /// <summary>
        /// 折扣行不进明细合并
        /// </summary>
        public string IsbZkhdx { get; set; } = "N";
        /// <summary>
        /// 开启级次折扣策略
        /// </summary>
        public string IsGoodsRatePolicy { get; set; } = "N";
        /// <summary>
        /// 是否开启双订单为购方凭证的开错发票冲红
        /// </summary>
        public string IsOrderdoubleSelection { get; set; } = "N";
        /// <summary>
        /// 是否在订单信息里显示销方电话号码和开户行账户
        /// </summary>
        public string IsShowXsfYhzh { get; set; } = "N";
        /// <summary>
        /// 是否在订单信息里显示购方电话号码和开户行账户
        /// </summary>
        public string IsShowGfYhzh { get; set; } = "N";
        /// <summary>
        /// 是否在订单信息里显示销方地址
        /// </summary>
        public string IsShowXsfdz { get; set; } = "N";
        /// <summary>
        /// 是否在订单信息里显示购方地址
        /// </summary>
        public string IsShowGfdz { get; set; } = "N";
        /// <summary>
        /// 明细开票类型取-1（Y）
        /// </summary>
        public string IsXjxh { get; set; }
    }
}
