/*
 * SqlSugar entity for table SKFP_AutomaticTask, with one row per queued order and its status and
 * message.
 */
using SqlSugar;

namespace ZalleTorModel
{
    [SugarTable("SKFP_AutomaticTask")]
    public class TableAutomaticTask
    {
        public string OrderNo { get; set; }
        public string Fpqqlsh { get; set; }
        public string AddTime { get; set; }
        public int Status { get; set; }
        public string Message { get; set; }
        public string Lastmodifytime { get; set; }
        public string UserId { get; set; }
        public string EntId { get; set; }
        /// <summary>
        /// SqlSugar ignores this property and DataSource. Both live only in memory and are never
        /// read from or written to the table.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string FpqqlshGroup { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string DataSource { get; set; }
    }
}
