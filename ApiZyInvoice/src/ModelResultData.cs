using System.Collections.Generic;

namespace ApiZyInvoice
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class ModelResultData<T>
    {
        /// <summary>
        /// 本次处理是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 错误编码
        /// </summary>
        public string MsgCode { get; set; }

        /// <summary>
        /// 消息（如定时任务执行报错时用来线程日志描述）
        /// </summary>
        public string Message { get; set; } = "";

        /// <summary>
        /// 返回总的记录行数（如查询表格类数据时使用）
        /// </summary>
        public int RecordCount { get; set; }

        /// <summary>
        /// 总共的页数
        /// </summary>
        public int PageCount { get; set; } = 1;

        /// <summary>
        /// 返回的实体对象模型（如返回单个实体对象）
        /// </summary>
        public T DataModel { get; set; }

        /// <summary>
        /// 返回的实体对象模型集合（如返回列表时）
        /// </summary>
        public List<T> DataList { get; set; }
    }
}
