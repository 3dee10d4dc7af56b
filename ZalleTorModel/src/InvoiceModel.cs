/*
 * Plain data for one invoice's face and its lines, with no logic.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// 发票票面数据（接口返回，用于打印）
    /// </summary>
    public class InvoiceModel
    {
        /// <summary>
        /// Every header value is a string and stays null until it is set.
        /// </summary>
        public string ghdwmc { get; set; }
        public string ghdwdm { get; set; }
        public string ghdwdzdh { get; set; }
        public string ghdwyhzh { get; set; }
        public string xhdwmc { get; set; }
        public string xhdwdm { get; set; }
        public string xhdwdzdh { get; set; }
        public string xhdwyhzh { get; set; }
        public string fphm { get; set; }
        public string fpdm { get; set; }
        public string zzfphm { get; set; }
        public string kprq { get; set; }
        public string bz { get; set; }
        public string ewm { get; set; }
        public string skr { get; set; }
        public string fhr { get; set; }
        public string kpr { get; set; }
        /// <summary>
        /// There is no initializer, so the line list is null until assigned; check it before
        /// iterating.
        /// </summary>
        public List<InvoiceModelMx> zbmx { get; set; }
    }

    /// <summary>
    /// 发票明细行
    /// </summary>
    public class InvoiceModelMx
    {
        /// <summary>
        /// Line values are strings too, so any arithmetic on them needs parsing first; unset values
        /// are null.
        /// </summary>
        public string spmc { get; set; }
        public string ggxh { get; set; }
        public string dw { get; set; }
        public string spsl { get; set; }
        public string spdj { get; set; }
        public string je { get; set; }
        public string sl { get; set; }
        public string se { get; set; }
    }
}
