/*
 * SqlSugar entity for SKFP_OrderInvoice. Each row is one issued invoice, with its file name, paths
 * for the file and its OFD and XML copies, a file URL and an e-mail address.
 */
using SqlSugar;
using System.ComponentModel;

namespace ZalleTorModel
{
    [SugarTable("SKFP_OrderInvoice")]
    public class TableOrderInvoice
    {
        public string Fpqqlsh { get; set; }
        public string Fplxdm { get; set; }
        public string KpTime { get; set; }
        public string Fphm { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string OfdFilePath { get; set; }
        public string XmlFilePath { get; set; }
        public string EWM { get; set; }
        public string zzfphm { get; set; }
        public string zzfpdm { get; set; }
        public string FileUrl { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// KpType and BusinessName are hidden from bound grids and ignored by SqlSugar. They exist
        /// only in memory and are never saved.
        /// </summary>
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public string KpType { get; set; }
        [Browsable(false)]
        [SugarColumn(IsIgnore = true)]
        public string BusinessName { get; set; }
        /// <summary>
        /// TableInvoiceRedConfirm also stores ApiOrder, so rows of the two tables can be matched on
        /// it.
        /// </summary>
        public string ApiOrder { get; set; }
        public int Status { get; set; }
        public string Lastmodifytime { get; set; }

    }
}
