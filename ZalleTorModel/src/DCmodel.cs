/*
 * A plain holder of three string properties, with no logic or defaults.
 */
namespace ZalleTorModel
{
    public class DCmodel
    {
        public string fpqqlsh { get; set; }
        public string khmx { get; set; }
        public string KPLX { get; set; }
    }
}
