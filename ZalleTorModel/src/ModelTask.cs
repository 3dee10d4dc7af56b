/*
 * One queued unit of work for an order, with identifiers, a sequence number, quantity, invoice
 * type and decimal totals. It also carries the full order header in SaleOutMt.
 */
namespace ZalleTorModel
{
    public class ModelTask
    {
        public string EntId { get; set; }
        public string OrderNo { get; set; }
        public int OrderSn { get; set; }
        public decimal Num { get; set; }
        public string OrderType { get; set; }
        public string KpType { get; set; }
        public string BusinessId { get; set; }
        public string Fplxdm { get; set; }
        public decimal Amount { get; set; }
        public decimal TaxAmount { get; set; }

        public ModelSaleOutMt SaleOutMt { get; set; }
    }
}
