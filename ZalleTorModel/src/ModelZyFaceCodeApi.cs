using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// Amounts are strings, so parse them before doing arithmetic. The total should equal amount
    /// plus tax. For example, hjje "100.00" and hjse "13.00" give jshj "113.00".
    /// </summary>
    public class ModelZyApiInvoiceData
    {
        /// <summary>
        /// 开票日期
        /// </summary>
        public string kprq { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm { get; set; }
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
        /// 发票状态代码
        /// </summary>
        public string fpzt { get; set; }
        /// <summary>
        /// 开票人
        /// </summary>
        public string kpr { get; set; }
        public string yfphm { get; set; }
        /// <summary>
        /// 发票类型
        /// </summary>
        public string FpType { get; set; }
        /// <summary>
        /// 购买方名称
        /// </summary>
        public string gfkpmc { get; set; }
    }
    /// <summary>
    /// Records sit at body.kpxx.group. Either kpxx or group can be null, so check both before
    /// iterating. count and total default to 0.
    /// </summary>
    public class ModeZyApiInvoiceDataBody
    {
        public int count { get; set; }
        public int total { get; set; }
        public ModeZyApiInvoiceDataItem kpxx { get; set; }
    }
    public class ModeZyApiInvoiceDataItem
    {
        public List<ModelZyApiInvoiceData> group { get; set; }
    }

    /// <summary>
    /// Identifies one invoice by number and type code only.
    /// </summary>
    public class ModelZyApiInvoiceRepair
    {
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get; set; }
    }
}
