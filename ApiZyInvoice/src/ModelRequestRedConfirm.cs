namespace ApiZyInvoice
{
    /// <summary>
    /// 红字发票信息确认单
    /// </summary>
    public class ModelRequestRedConfirm
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string fpqqlsh { get; set; }
        /// <summary>
        /// 操作人账号
        /// </summary>

        public string username { get; set; }
        /// <summary>
        /// 销货单位识别号
        /// </summary>
        public string xhdwsbh { get; set; }
        /// <summary>
        /// 销货单位地址、电话
        /// </summary>
        public string xhdwdzdh { get; set; }
        /// <summary>
        /// 销货单位银行账号
        /// </summary>
        public string xhdwyhzh { get; set; }
        /// <summary>
        /// 购货单位识别号
        /// </summary>
        public string ghdwsbh { get; set; }
        /// <summary>
        /// 购货单位名称
        /// </summary>
        public string ghdwmc { get; set; }
        /// <summary>
        /// 购货单位地址、电话
        /// </summary>
        public string ghdwdzdh { get; set; }
        /// <summary>
        /// 购货单位银行账号
        /// </summary>
        public string ghdwyhzh { get; set; }
        /// <summary>
        /// 开票人
        /// </summary>
        public string kpr { get; set; }
        /// <summary>
        /// 通知单编号
        /// </summary>
        public string tzdbh { get; set; }
        /// <summary>
        /// 原发票号码 
        /// </summary>
        public string yfphm { get; set; }
        /// <summary>
        /// 税收类型 
        /// </summary>
        public string tdyslxDm { get; set; }
        /// <summary>
        /// 备注 
        /// </summary>
        public string bz { get; set; }
        /// <summary>
        /// 发票种类判断 
        /// </summary>
        public string zpFppzDm { get; set; }
        /// <summary>
        /// 原附发票打印码
        /// </summary>
        public string yfpdm { get; set; }
    }
}
