/*
 * A plain property bag with string fields and an object-typed mxzb. mxzb accepts any value, so
 * whatever fills it sets its shape.
 */
namespace ApiZyInvoice
{
    public class ModelQueryBlueTicketMt
    {
        public string fphm { get; set; }
        public string message { get; set; }
        public string xhdwsbh { get; set; }
        public string xhdwmc { get; set; }
        public string ghdwsbh { get; set; }
        public string ghdwmc { get; set; }
        public string kprq { get; set; }
        public string hjje { get; set; }
        public string hjse { get; set; }
        public string fplxdm { get; set; }
        public string tdyslxdm { get; set; }
        public string jbr { get; set; }
        public object mxzb  { get; set; }
    }
}
