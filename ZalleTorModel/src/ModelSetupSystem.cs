namespace ZalleTorModel
{
    /// <summary>
    /// Every setting here is a string. DataBaseType is compared as the text "0", "1" or "2", not as
    /// a number. ConnectionString and the other values are null until set.
    /// </summary>
    public class ModelSetupSystem
    {
        /// <summary>
        /// 开票模式（0 小票开票 1 数据库开票 2 API开票）
        /// </summary>
        public string DataBaseType { get; set; }
        /// <summary>
        /// 开票方式（区分明细开票还是汇总开票）
        /// </summary>
        public string ApiType { get; set; }
        /// <summary>
        /// 是否开启日志（Y N）
        /// </summary>
        public string DownFlog { get; set; }
        /// <summary>
        /// 开票数据库链接地址
        /// </summary>
        public string ConnectionString { get; set; }
        /// <summary>
        /// 只开蓝票
        /// </summary>
        public string OnlyInvoiced { get; set; }
    }
}
