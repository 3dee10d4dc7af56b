/*
 * Bundles request id, method and body strings; unset ones stay null.
 */
namespace ApiBwInvoice.Model
{
    public class DataRequest
    {
        public string requestId { get; set; }

        public string method { get; set; }

        public string bodyStr { get; set; }
    }
}
