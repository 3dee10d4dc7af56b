/*
 * Enums and static holders shared by the model layer.
 */
namespace ZalleTorModel
{
    public static class BaseData
    {
        /// <summary>
        /// 存储过程类型（对应ProcedureList的DataType）
        /// </summary>
        public enum EnumProcedure
        {
            ErpOrderUpdate
        }
    }

    public static class StaticEnum
    {
    }

    public enum EditMode
    {
        Add
    }

    /// <summary>
    /// 开票标识
    /// </summary>
    public enum ModelEKpbz
    {
        /// <summary>
        /// Values follow declaration order, 0 to 2, so reordering the members changes any number
        /// already stored.
        /// </summary>
        开单,
        开单清单,
        转单上传业务系统通用
    }
}
