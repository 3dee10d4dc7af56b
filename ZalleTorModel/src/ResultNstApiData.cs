using System.Collections.Generic;

namespace ZalleTorModel
{
    /// <summary>
    /// One shape for issuing results and the red-confirmation list. Members absent from a response
    /// keep their defaults: null for strings and the list, 0 for total. status is a string code and
    /// must be compared as text, such as "1" or "2". remainNum needs an empty check before it is
    /// converted.
    /// </summary>
    public class ResultNstApiData
    {
        /// <summary>
        /// 开票流水号（开票接口统一返回字段：success）
        /// </summary>
        public string invoiceSerialNum { get; set; }
        /// <summary>
        /// 开票结果（0-开票中,1-已开具,2-开票失败,3-开票取消，4-发送失败，5-发送成功，6-发送中，7-已归档，8-已归档失败，9-部分成功）
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 开票信息
        /// </summary>
        public string statusMsg { get; set; }
        /// <summary>
        /// 失败原因
        /// </summary>
        public string failCause { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        public string invoiceTime { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string invoiceCode { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string invoiceNo { get; set; }
        /// <summary>
        /// 数字发票号码
        /// </summary>
        public string allElectronicInvoiceNumber { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        public string checkCode { get; set; }
        /// <summary>
        /// PDF电子发票文件地址（1小时有效）
        /// </summary>
        public string pdfUrl { get; set; }
        /// <summary>
        /// OFD电子发票文件地址（1小时有效）
        /// </summary>
        public string ofdUrl { get; set; }
        /// <summary>
        /// 可用发票代码
        /// </summary>
        public string nextInvoiceCode { get; set; }
        /// <summary>
        /// 可用发票号
        /// </summary>
        public string nextInvoiceNum { get; set; }
        /// <summary>
        /// 发票行性质 0正票 1负票
        /// </summary>
        public string invoiceLine { get; set; }
        /// <summary>
        /// 卡片余量（使用时需先转换为Int类型，空表示此请求未进行开票操作）
        /// </summary>
        public string remainNum { get; set; }
        /// <summary>
        /// 记录总数
        /// </summary>
        public int total { get; set; }
        /// <summary>
        /// The red-confirmation records. The list is null, not empty, when a response has none, so
        /// check it before iterating.
        /// </summary>
        public List<ResultNstApiRedConfirm> list { get; set; }
    }
    /// <summary>
    /// One red-confirmation record. requestStatus and openStatus keep leading zeros such as "00"
    /// and "01". Compare them as strings, because converting to int turns "01" into 1 and "00" into
    /// 0. Amounts are strings too.
    /// </summary>
    public class ResultNstApiRedConfirm
    {
        /// <summary>
        /// 蓝字对应的发票号码（不为空）
        /// </summary>
        public string billNo { get; set; }
        /// <summary>
        /// 蓝字对应发票全电发票号码或唯一标识代码（二选一或都传入）
        /// </summary>
        public string billUuid { get; set; }
        /// <summary>
        /// 蓝字的冲红状态（10冲红/20全额冲红）
        /// </summary>
        public string billStatus { get; set; }
        /// <summary>
        /// 冲红确认单状态（00待销方确认/01已销方确认/03已撤回/04已驳回）
        /// </summary>
        public string requestStatus { get; set; }
        /// <summary>
        /// 开票状态（00开票中/01成功/02失败/04全额冲红）
        /// </summary>
        public string openStatus { get; set; }
        /// <summary>
        /// 申请单来源（发起方：0销方发起申请/1购方发起申请）
        /// </summary>
        public string applySource { get; set; }
        /// <summary>
        /// 提示信息
        /// </summary>
        public string billMessage { get; set; }
        /// <summary>
        /// 红字发票行性质
        /// </summary>
        public string blueInvoiceLine { get; set; }
        /// <summary>
        /// 红字发票号码
        /// </summary>
        public string blueInvoiceNumber { get; set; }
        /// <summary>
        /// 红字发票开票时间
        /// </summary>
        public string blueInvoiceTime { get; set; }
        /// <summary>
        /// 冲红单据申请时间
        /// </summary>
        public string billTime { get; set; }
        /// <summary>
        /// 确认时间
        /// </summary>
        public string confirmTime { get; set; }
        /// <summary>
        /// 销方税号
        /// </summary>
        public string sellerTaxNo { get; set; }
        /// <summary>
        /// 销方名称
        /// </summary>
        public string sellerName { get; set; }
        /// <summary>
        /// 购方税号
        /// </summary>
        public string buyerTaxNo { get; set; }
        /// <summary>
        /// 购方名称
        /// </summary>
        public string buyerName { get; set; }
        /// <summary>
        /// 不含税金额
        /// </summary>
        public string taxExcludedAmount { get; set; }
        /// <summary>
        /// 税额
        /// </summary>
        public string taxAmount { get; set; }
        /// <summary>
        /// 红字发票原因(若不填写，则默认为：发票填开有误)
        /// </summary>
        public string redReason { get; set; }
        /// <summary>
        /// 红字发票PDF文件地址
        /// </summary>
        public string pdfUrl { get; set; }
    }
}
