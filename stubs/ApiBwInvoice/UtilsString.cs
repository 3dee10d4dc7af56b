// Stand-in for the Baiwang client's UtilsString (not in the checkout): request bodies as JSON without null values.
using Newtonsoft.Json;

namespace ApiBwInvoice
{
    public static class UtilsString
    {
        public static string ConvertToJsonStr(object obj)
        {
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
