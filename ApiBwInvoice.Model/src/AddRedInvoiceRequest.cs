using System.Collections.Generic;

using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// Request body for creating a red-letter confirmation. No member carries JsonProperty, so each
    /// camelCase property name becomes its JSON key exactly, and renaming a property changes the
    /// request. Strings, the detail list and the ext dictionary start as null. With
    /// Newtonsoft.Json's default settings they are written as null rather than left out. The four
    /// decimal totals start at 0 and are always written, so an unset total reaches the service as
    /// zero, not as a missing field. originInvoiceDate is a plain string, so the format given in
    /// its comment is not checked here and the caller must build it. ext is written as a nested
    /// JSON object whose keys and values pass through as given.
    /// </summary>
    public class AddRedInvoiceRequest
    {
        /// <summary>
        /// 销货方企业税号 使用发票开具的企业税号
        /// </summary>
        public string taxNo { get; set; }

        /// <summary>
        /// 第三方平台编码 合作方在合作协议中确认的平台编码，用户请求凭证添加的流控逻辑等
        /// </summary>
        public string accessPlatformNo { get; set; }

        /// <summary>
        /// 销货方企业纳税人识别号
        /// </summary>
        public string orgCode { get; set; }

        /// <summary>
        /// 销货方企业名称
        /// </summary>
        public string taxUserName { get; set; }

        /// <summary>
        /// 经办人 经办人的姓名
        /// </summary>
        public string drawer { get; set; }

        /// <summary>
        /// 经办人证件类型 1 身份证 2 港澳居民居住来往内地通行证 3 台湾居民来往内地通行证 4 境外人员身份证件 5 外国人永久居留身份证 9 其他有效身份证件 (销货方为自然人时必填)
        /// </summary>
        public string drawerCredentialsType { get; set; }

        /// <summary>
        /// 经办人证件号码
        /// </summary>
        public string drawerCredentialsNo { get; set; }

        /// <summary>
        /// 红字确认单流水号 红字专票此项必填，暂时不支持按蓝票的发票Id生成红字确认单，待后续补齐。
        /// </summary>
        public string redConfirmSerialNo { get; set; }

        /// <summary>
        /// 填开单元 0 电脑端 1 移动端
        /// </summary>
        public string entryIdentity { get; set; }

        /// <summary>
        /// 销方企业税号
        /// </summary>
        public string sellerTaxNo { get; set; }

        /// <summary>
        /// 销方企业名称
        /// </summary>
        public string sellerTaxName { get; set; }

        /// <summary>
        /// 送货码标识
        /// </summary>
        public string deliverFlag { get; set; }

        // <summary>
        // 购方邮箱
        // </summary>
        public string buyerEmail { get; set; }

        // <summary>
        // 购方电话
        // </summary>
        public string buyerPhone { get; set; }

        /// <summary>
        /// 购方企业税号
        /// </summary>
        public string buyerTaxNo { get; set; }

        /// <summary>
        /// 购方企业名称
        /// </summary>
        public string buyerTaxName { get; set; }

        /// <summary>
        /// 红字票标识 启用纸票标识最后一位为 Y
        /// </summary>
        public string redInvoiceIsPaper { get; set; }

        // <summary>
        // 原发票是否纸票
        // </summary>
        public string originInvoiceIsPaper { get; set; }

        /// <summary>
        /// 原发票发票号码 需要生成红字确认单的发票号码
        /// </summary>
        public string originalInvoiceNo { get; set; }

        // <summary>
        // 原发票发票代码
        // </summary>
        public string originalPaperInvoiceCode { get; set; }

        // <summary>
        // 原发票发票号码
        // </summary>
        public string originalPaperInvoiceNo { get; set; }

        /// <summary>
        /// 原发票开票日期 格式为 yyyy-MM-dd hh:mm:ss
        /// </summary>
        public string originInvoiceDate { get; set; }

        /// <summary>
        /// 原发票总价 不含税总金额：商品行中的【商品金额】与【发票税额】相加 含税总金额：商品行中的【商品金额】与【发票税额】相加并保留两位小数
        /// </summary>
        public decimal originInvoiceTotalPrice { get; set; }

        /// <summary>
        /// 原发票总税额 金税格式为 N.B 并？保留两位小数	商品行中的【发票税额】相加并保留两位小数
        /// </summary>
        public decimal originInvoiceTotalTax { get; set; }

        /// <summary>
        /// 原发票发票种类代码，01:增值税专用发票 10:增值税电子普通发票 04:增值税普通发票
        /// </summary>
        public string originInvoiceType { get; set; }

        /// <summary>
        /// 原发票所属管理分局 数电票必填
        /// </summary>
        public string originInvoiceSetCode { get; set; }

        /// <summary>
        /// 自动开具标志 1 全自动开具红字信息确认单 0 非全自动开具红字信息确认单
        /// </summary>
        public string autoIssueSwitch { get; set; }

        /// <summary>
        /// 冲红总金额
        /// </summary>
        public decimal invoiceTotalPrice { get; set; }

        /// <summary>
        /// 冲红总税额
        /// </summary>
        public decimal invoiceTotalTax { get; set; }

        /// <summary>
        /// 红字票标注 数电票专属字段 0 正常红字 1 未上报增值税销项发票 1-1 发生服务中止 1-2 销售折让 1-3 开票有误 2 已上报增值税销项发票 2-1 发生服务中止 2-2 销售折让 2-3 开票有误
        /// </summary>
        public string redInvoiceLabel { get; set; }

        /// <summary>
        /// 红字单据信息来源
        /// </summary>
        public string invoiceSource { get; set; }

        // <summary>
        // 单价含税标志 0 金额不含税 1 金额含税
        // </summary>
        public string priceTaxMark { get; set; }

        // <summary>
        // 扩展参数
        // </summary>
        public Dictionary<string, object> ext { get; set; }

        /// <summary>
        /// 购方行信息详情对象
        /// </summary>
        public List<AddRedInvoiceDetail> redConfirmDetailReqEntityList { get; set; }
    }
}
