/*
 * Holds the same three string fields as ModelSetupProcedure.
 */
namespace ZalleTorModel
{
    public class ModelProcedure
    {
        public string DataType { get; set; }
        public string ProcedureName { get; set; }
        public string SqlType { get; set; }
    }
}
