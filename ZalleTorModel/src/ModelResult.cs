/*
 * A generic outcome with a success flag, a message and an untyped ResultObj that readers must
 * cast, plus two single-field row shapes.
 */
namespace ZalleTorModel
{
    public class ModelResult
    {
        public bool BisSuccess { get; set; }
        public string ResultMsg { get; set; }
        public object ResultObj { get; set; }
    }

    /// <summary>
    /// 待开票订单
    /// </summary>
    public class OrderMtWaitInvoice
    {
        public string OrderNo { get; set; }
    }

    /// <summary>
    /// 商品数量合计
    /// </summary>
    public class OrderTaxNum
    {
        public decimal XSNum { get; set; }
    }
}
