using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// Root of all settings. No section has an initializer, so every section and both lists stay
    /// null until assigned. Check them before reading nested values.
    /// </summary>
    public class ModelSetupBase
    {
        /// <summary>
        /// 系统设置
        /// </summary>
        public ModelSetupSystem SystemSetup { get; set; }
        /// <summary>
        /// 企业设置
        /// </summary>
        public ModelSetupEnterprise EnterpriseSetup { get; set; }
        /// <summary>
        /// 存储过程名称设置（订单传入过程、订单写回过程等）
        /// </summary>
        public List<ModelSetupProcedure> ProcedureSetupList { get; set; }
        /// <summary>
        /// 开票设置
        /// </summary>
        public ModelSetupInvoice InvoiceSetup { get; set; }
        /// <summary>
        /// 专用API通用配置
        /// </summary>
        public ModelSetupNstApi PubApiSetup { get; set; }
        /// <summary>
        /// 打印设置
        /// </summary>
        public ModelSetupPrint PrintSetup { get; set; }
        /// <summary>
        /// 用户配置
        /// </summary>
        public ModelUserData UserData { get; set; }
        /// <summary>
        /// 邮箱配置
        /// </summary>
        public EmailSetting EmailSetting { get; set; }

        /// <summary>
        /// 销方查询方法参数过滤列表
        /// </summary>
        public List<Parameter> QueryParameter { get; set; }
        /// <summary>
        /// LogIndex and LogTime are plain strings. Nothing here enforces a format.
        /// </summary>
        public string LogIndex { get; set; }
        public string LogTime { get; set; }

        /// <summary>
        /// Nested type, so outside code must name it ModelSetupBase.Parameter. Moving it out of
        /// this class changes that name at every use.
        /// </summary>
        public class Parameter
        {
            /// <summary>
            /// 参数英文名（查询业务参数之后对应参数名）
            /// </summary>
            public string EnglishName { get; set; }
            /// <summary>
            /// 参数中文名称（用于识别参数名用）
            /// </summary>
            public string ChinaName { get; set; }
            /// <summary>
            /// 参数类型
            /// </summary>
            public string ParameterType { get; set; }
        }
    }
}
