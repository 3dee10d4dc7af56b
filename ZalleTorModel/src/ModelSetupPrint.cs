using System.Drawing.Printing;

namespace ZalleTorModel
{
    public class ModelSetupPrint
    {
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string InvoicePrintName { get; set; }
        /// <summary>
        /// 纸张类型
        /// </summary>
        public PaperSize PaperSize { get; set; }
        /// <summary>
        /// 是否设置纸张自定义大小
        /// </summary>
        public string PrintSizeStatus { get; set; }
        /// <summary>
        /// 设置页面上下左右边距离 
        /// </summary>
        public string SMDY { get; set; }
        /// <summary>
        /// 纸张是否横向打印
        /// </summary>
        public string IsLandscape { get; set; }
        /// <summary>
        /// 发票底部位置
        /// </summary>
        public string BYFA { get; set; }
        /// <summary>
        /// 发票底部位置2
        /// </summary>
        public string BYFA2 { get; set; }
        /// <summary>
        /// 打印方式
        /// </summary>
        public string PrintNum { get; set; }
        /// <summary>
        /// 偏移位置
        /// </summary>
        public string UserPy { get; set; }
        /// <summary>
        /// 向上
        /// </summary>
        public string ToUp { get; set; }
        /// <summary>
        /// 向下
        /// </summary>
        public string ToDown { get; set; }
        /// <summary>
        /// 向左
        /// </summary>
        public string ToLeft { get; set; }
        /// <summary>
        /// 向右
        /// </summary>
        public string ToRight { get; set; }
        /// <summary>
        /// 自动打印凭证
        /// </summary>
        public string AutoPrintZP { get; set; }
        /// <summary>
        /// 自动下载PDF的地址
        /// </summary>
        public string PrintFimaly { get; set; }
        /// <summary>
        /// PDF打印类型
        /// </summary>
        public string FileType { get; set; } = "PDF";
    }
}
