/*
 * Keeps settings and session objects as static, mutable properties shared by the whole process.
 * Every reader sees the last value assigned, and nothing here loads, checks or locks them.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// 全局运行参数
    /// </summary>
    public static class ModelDataParameter
    {
        /// <summary>
        /// 数据库类型 SqlData/OracleData（仅Oracle连接时登录改写）
        /// </summary>
        public static string DataBaseType { get; set; } = "SqlData";
        /// <summary>
        /// Apart from DataBaseType, every property starts as null until some caller assigns it. The
        /// two flags start as false.
        /// </summary>
        public static string SqlConnectString { get; set; }
        public static ModelSetupBase BaseDataSetup { get; set; }
        public static TableUsers ModelUser { get; set; }
        public static RequestZyApiParmt ZyApiParmt { get; set; }
        public static List<ModelSpflbm> SpflbmList { get; set; }
        public static List<string> InvoiceTypeList { get; set; }
        public static bool IsAutomaticInvoice { get; set; }
        public static bool IsMadeInvoice { get; set; }
        public static string RegName { get; set; }
        public static ModelProgramVersion ProgramUpdateSetup { get; set; }
    }
}
