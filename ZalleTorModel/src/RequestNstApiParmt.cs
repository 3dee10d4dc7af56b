/*
 * Request envelope with a preset method name, plus a sender id and body text set by the caller.
 */
namespace ZalleTorModel
{
    public class RequestNstApiParmt
    {
        public string Method = "nuonuo.OpeMplatform.requestBillingNew";
        public string SenId { get; set; }
        public string BodyContent { get; set; }
    }
}
