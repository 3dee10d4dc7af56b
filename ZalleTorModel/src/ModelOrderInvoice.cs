/*
 * One invoice query row with no logic. Amount, Tax and TaxAmount are stored separately with
 * nothing tying them together, and the ints Status and KpType read zero when unset.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 已开发票查询行（发票表与预处理单头合成）
    /// </summary>
    public class ModelOrderInvoice
    {
        public string Fpqqlsh { get; set; }
        public string Fphm { get; set; }
        public string Msg { get; set; }
        public string FpType { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string StatusName { get; set; }
        public string BusinessCode { get; set; }
        public string BusinessName { get; set; }
        /// <summary>
        /// KpTime is text, so sorting or comparing it as a time depends on the string format it was
        /// given.
        /// </summary>
        public string KpTime { get; set; }
        public decimal Amount { get; set; }
        public decimal Tax { get; set; }
        public decimal TaxAmount { get; set; }
        public int Status { get; set; }
        public int KpType { get; set; }
        public string Fplxdm { get; set; }
        public string Entid { get; set; }
        public string Email { get; set; }
    }
}
