/*
 * SqlSugar entity for table SKFP_InvoiceRedConfirm. It stores confirm numbers, the original and
 * red invoice numbers, and the confirm state.
 */
using SqlSugar;

namespace ZalleTorModel
{
    [SugarTable("SKFP_InvoiceRedConfirm")]
    public class TableInvoiceRedConfirm
    {
        /// <summary>
        /// This is the primary key, which SqlSugar uses to match rows on update and delete.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true)]
        public string ApiOrder { get; set; }
        public string Fpqqlsh { get; set; }
        public string RedConfirmNo { get; set; }
        public string RedConfirmUuid { get; set; }
        public string OriginalInvoiceNo { get; set; }
        public string RedInvoiceCode { get; set; }
        public string RedInvoiceNo { get; set; }
        public string RedInvoiceDate { get; set; }
        public string ConfirmState { get; set; }
        /// <summary>
        /// New rows default to Status 1.
        /// </summary>
        public int Status { get; set; } = 1;
        public string AddTime { get; set; }
        public string Lastmodifytime { get; set; }

    }
}
