/*
 * A flat goods record of text fields plus the decimals Price and Rate. An unset decimal reads as
 * zero, which cannot be told apart from a real zero, while an unset string stays null.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 商品档案（view_skfp_goodsdoc按列名读取）
    /// </summary>
    public class ModelGoodsDoc
    {
        public string GoodsId { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        public string Spflbm { get; set; }
        public string GoodsSpec { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public string Manufacturer { get; set; }
        public string Approvalno { get; set; }
        public string Formula { get; set; }
        public decimal Rate { get; set; }
        public string GoodStatus { get; set; }
        public string Logogram { get; set; }
    }
}
