/*
 * A plain task record with no logic: three decimal totals and two int fields, with every other
 * property a string that stays null until set.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 自动开票任务（销售出库单头与SKFP_AutomaticTask合成）
    /// </summary>
    public class ModelAutomaticInvoiceMt
    {
        public string EntId { get; set; }
        public string Fpqqlsh { get; set; }
        public string OrderNo { get; set; }
        public string FpType { get; set; }
        /// <summary>
        /// Inside this class the simple name DateTime resolves to this string property, so the
        /// System type must be written out in full here.
        /// </summary>
        public string DateTime { get; set; }
        public string BusinessId { get; set; }
        public string BusinessCode { get; set; }
        public string BusinessName { get; set; }
        public string TaxNum { get; set; }
        public decimal Amount { get; set; }
        public decimal Tax { get; set; }
        public decimal TaxAmount { get; set; }
        public string Fplxdm { get; set; }
        /// <summary>
        /// Status and message are free strings; no allowed values are fixed here.
        /// </summary>
        public string MadeTaskStatus { get; set; }
        public string MadeTaskMessage { get; set; }
        public string Remark { get; set; }
        public string RedConfirmOrder { get; set; }
        public string AddTime { get; set; }
        public string YOrderNo { get; set; }
        public string SalesMan { get; set; }
        public string zykpy { get; set; }
        public int fphxz { get; set; }
        public string Fphm { get; set; }
        /// <summary>
        /// 执行次数
        /// </summary>
        public int PerformNum { get; set; }
    }
}
