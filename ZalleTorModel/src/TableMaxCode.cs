/*
 * SqlSugar entity for SKFP_MaxCode, holding one int counter for each CodeType, its primary key.
 */
using SqlSugar;

namespace ZalleTorModel
{
    [SugarTable("SKFP_MaxCode")]
    public class TableMaxCode
    {
        [SugarColumn(IsPrimaryKey = true)]
        public string CodeType { get; set; }
        public int MaxCode { get; set; }
        public string Remark { get; set; }
    }
}
