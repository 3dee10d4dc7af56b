/*
 * SqlSugar maps this class to the table named in its SugarTable attribute, one object per row,
 * with each property mapped to the column of the same name. ModelOrderPretreatmentJxMt has an Fphm
 * field of the same name.
 */
using SqlSugar;

namespace ZalleTorModel
{
    /// <summary>
    /// 进项发票明细
    /// </summary>
    [SugarTable("SKFP_OrderPretreatmentJxDt")]
    public class ModelOrderPretreatmentJxDt
    {
        public string Fphm { get; set; }
        public int xh { get; set; }
        public int fphxz { get; set; }
        public string spbm { get; set; }
        public string spmc { get; set; }
        public string ggxh { get; set; }
        public string dw { get; set; }
        public decimal spsl { get; set; }
        public decimal spdj { get; set; }
        public decimal je { get; set; }
        public decimal sl { get; set; }
        public decimal se { get; set; }
    }
}
