/*
 * A mutable bag of invoice and form values with no logic. The strings and fjxxlist stay null, and
 * the decimals stay zero, until a caller sets them, so a reader has to check before use.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// 窗体间传递参数
    /// </summary>
    public class ModelFormParmt
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string HttpFilePath { get; set; }
        public string KpTime { get; set; }
        public string ElecInvoiceNumber { get; set; }
        public string TaskOrderNo { get; set; }
        public string TaskType { get; set; }
        public string Remark { get; set; }
        public string CHtype { get; set; }
        public string FPDM { get; set; }
        public string RedFPHM { get; set; }
        public List<ModelFjxx> fjxxlist { get; set; }
        /// <summary>
        /// Amount, Num and Price are stored independently; nothing here keeps Amount equal to Num
        /// times Price or rounds any of them.
        /// </summary>
        public decimal Amount { get; set; }
        public decimal Num { get; set; }
        public decimal Price { get; set; }
        public string FrmTitle { get; set; }
        public string FrmType { get; set; }
        public string BusinessId { get; set; }
        public string Fplxdm { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}
