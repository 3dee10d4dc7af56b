/*
 * SqlSugar maps this class to the table named in its SugarTable attribute, each property to the
 * column of the same name. The exception is StatusName, which IsIgnore keeps out of every read and
 * write.
 */
using SqlSugar;

namespace ZalleTorModel
{
    /// <summary>
    /// 进项发票
    /// </summary>
    [SugarTable("SKFP_OrderPretreatmentJxMt")]
    public class ModelOrderPretreatmentJxMt
    {
        public string Fphm { get; set; }
        public string FpType { get; set; }
        public string fplxdm { get; set; }
        public int KpType { get; set; }
        /// <summary>
        /// 状态 0 文件未取得 2 文件已取得
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// Since SqlSugar skips it, a row read from the table has StatusName null until other code
        /// assigns it.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string StatusName { get; set; }
        /// <summary>
        /// AddTime is a string column, so its format is whatever the writer gave it.
        /// </summary>
        public string AddTime { get; set; }
        public string xhdwdm { get; set; }
        public string xhdwmc { get; set; }
        public string Ghdwmch { get; set; }
        public decimal Amount { get; set; }
        public decimal Tax { get; set; }
        public decimal TaxAmount { get; set; }
        public string KPY { get; set; }
        public string YFpqqlsh { get; set; }
        public string pdfurl { get; set; }
        public string ofdurl { get; set; }
        public string xmlurl { get; set; }
        public string PrintStatus { get; set; }
    }
}
