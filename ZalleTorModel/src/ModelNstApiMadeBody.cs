/*
 * Request body whose only member is one order header, named order.
 */
namespace ZalleTorModel
{
    public class ModelNstApiMadeBody
    {
        public ModelNstApiMadeOrderMt order { get; set; }
    }
}
