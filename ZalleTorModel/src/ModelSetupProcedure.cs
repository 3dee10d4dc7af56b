namespace ZalleTorModel
{
    /// <summary>
    /// One entry of ModelSetupBase.ProcedureSetupList. Nothing here prevents two entries with the
    /// same DataType or an unknown SqlType.
    /// </summary>
    public class ModelSetupProcedure
    {
        /// <summary>
        /// 单据类型（销方订单、销方订单完成校验、销方订单写回、订单企业毛利复核、订单购方信息复核、更改打印状态、购方订单写回、购方订单更新、购方冲红订单、按流水写回等）
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// 存储过程名称
        /// </summary>
        public string ProcedureName { get; set; }
        /// <summary>
        /// 执行方式（通用方法执行、直接执行）
        /// </summary>
        public string SqlType { get; set; }
    }
}
