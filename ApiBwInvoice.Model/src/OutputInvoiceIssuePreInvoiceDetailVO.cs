using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    // <summary>
    // 货物行清单
    // </summary>
    public class OutputInvoiceIssuePreInvoiceDetailVO
    {
        // <summary>
        // 货物行号
        // </summary>
        [JsonProperty("goodsLineNo")]
        public int GoodsLineNo { get; set; }

        // <summary>
        // 商品名称
        // </summary>
        [JsonProperty("goodsName")]
        public string GoodsName { get; set; } = "";

        // <summary>
        // 税收分类代码
        // </summary>
        [JsonProperty("goodsCode")]
        public string GoodsCode { get; set; } = "";

        // <summary>
        // 单价
        // </summary>
        [JsonProperty("goodsPrice")]
        public decimal GoodsPrice { get; set; }

        // <summary>
        // 数量
        // </summary>
        [JsonProperty("goodsQuantity")]
        public decimal GoodsQuantity { get; set; }

        // <summary>
        // 单位
        // </summary>
        [JsonProperty("goodsUnit")]
        public string GoodsUnit { get; set; } = "";

        // <summary>
        // 规格型号
        // </summary>
        [JsonProperty("goodsSpecification")]
        public string GoodsSpecification { get; set; } = "";

        // <summary>
        // 金额
        // </summary>
        [JsonProperty("goodsTotalPrice")]
        public decimal GoodsTotalPrice { get; set; }

        // <summary>
        // 税率或征收率
        // </summary>
        [JsonProperty("goodsTaxRate")]
        public decimal GoodsTaxRate { get; set; }

        // <summary>
        // 税额
        // </summary>
        [JsonProperty("goodsTotalTax")]
        public decimal GoodsTotalTax { get; set; }

        // <summary>
        // 备注
        // </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; } = "";

        // <summary>
        // 含税标志
        // </summary>
        [JsonProperty("priceTaxMark")]
        public string PriceTaxMark { get; set; }
    }
}
