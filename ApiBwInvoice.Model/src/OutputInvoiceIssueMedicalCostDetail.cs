using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    // <summary>
    // 医疗费用明细
    // </summary>
    public class OutputInvoiceIssueMedicalCostDetail
    {
        // <summary>
        // 收费项目行号
        // </summary>
        [JsonProperty("chargeGoodsLineNo")]
        public int ChargeGoodsLineNo { get; set; }

        // <summary>
        // 货物行号
        // </summary>
        [JsonProperty("goodsLineNo")]
        public int GoodsLineNo { get; set; }

        // <summary>
        // 原始费用明细项目
        // </summary>
        [JsonProperty("costDetail")]
        public string CostDetail { get; set; }

        // <summary>
        // 数量
        // </summary>
        [JsonProperty("goodsQuantity")]
        public string GoodsQuantity { get; set; }

        // <summary>
        // 单位
        // </summary>
        [JsonProperty("goodsUnit")]
        public string GoodsUnit { get; set; }

        // <summary>
        // 金额
        // </summary>
        [JsonProperty("goodsTotalPrice")]
        public decimal GoodsTotalPrice { get; set; }

        // <summary>
        // 税额
        // </summary>
        [JsonProperty("goodsTotalTax")]
        public decimal GoodsTotalTax { get; set; }

        // <summary>
        // 税率或征收率
        // </summary>
        [JsonProperty("goodsTaxRate")]
        public decimal GoodsTaxRate { get; set; }

        // <summary>
        // 医疗保障服务编码
        // </summary>
        [JsonProperty("medicalServiceCode")]
        public string MedicalServiceCode { get; set; }

        // <summary>
        // 其他（非医疗项目）
        // </summary>
        [JsonProperty("others")]
        public string Others { get; set; } = "";

        // <summary>
        // 备注
        // </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; } = "";
    }
}
