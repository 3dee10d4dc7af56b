using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    /// <summary>
    /// 开票请求字段
    /// </summary>
    public class MadeInvoiceRequest
    {
        /// <summary>
        /// 业务明细是否支持超21行拆行 true 支持超行拆行 false 不支持超行拆行（超行报错） 默认不支持超行拆行
        /// </summary>
        public bool isSplit { get; set; }

        /// <summary>
        /// 是否生成 PDF 流（获取pdf）
        /// </summary>
        public bool? formatGenerate { get; set; }

        /// <summary>
        /// 是否只推送结果（获取基本的电票信息）
        /// </summary>
        public bool? formatPushType { get; set; }

        /// <summary>
        /// 是否返回红字确认单详情
        /// </summary>
        public string isReturnRedInfo { get; set; }

        /// <summary>
        /// 数据集
        /// </summary>
        public MadeInvoiceData data { get; set; }
        /// <summary>
        /// 税号
        /// </summary>
        public string taxNo { get; set; } = "";
        /// <summary>
        /// 开票人姓名
        /// </summary>
        public string taxUserName { get; set; } = "";
        /// <summary>
        /// 税务终端标识 (小单位无需填写 默认为1)
        /// </summary>
		public string invoiceTerminalCode { get; set; } = "";
        /// <summary>
        /// 税控设备所属组织机构代码 仅税控票种需要传入此参数
        /// </summary>
        public string orgCode { get; set; } = "";
        /// <summary>
        /// 税控设备编号 阿里开的盘子暂时都不用传此参数
        /// </summary>
        public string taxDiskNo { get; set; } = "";
        /// <summary>
        /// 税控设备所属组织机构认证码 阿里开的盘子暂时都不用传此参数
        /// </summary>
        public string completionCustom { get; set; } = "0";

        /// <summary>
        /// 是否同步开票 默认同步开票
        /// </summary>
        public string isAsync { get; set; } = "0";
    }

    /// <summary>
    /// 开票数据
    /// </summary>
    public class MadeInvoiceData
    {
        /// <summary>
        /// 交易流水号 非空
        /// </summary>
        public string serialNo { get; set; } = "";
        /// <summary>
        /// 订单号
        /// </summary>
		public string orderNo { get; set; } = "";
        /// <summary>
        /// 纸票标志 Y N
        /// </summary>
        public string paperInvoiceFlag { get; set; }
        /// <summary>
        /// 纸票类型标识 纸质普票：1 纸质专票：2 集中打印线上发票：3
        /// </summary>
        public string paperInvoiceTypeCode { get; set; }
        /// <summary>
        /// 确认开票 0：直接开票 1：暂存发票 化工业推票只支持直接开票
        /// </summary>
        public string isConfirmIssue { get; set; }
        /// <summary>
        /// 确认开票方式 具体开票接口参数 isConfirmIssue 为 1 时必填 1：任意一个页面预览方式 2：仅打印发票票面预览 3:连接开票软件方式；
        /// </summary>
        public string confirmIssue { get; set; }
        /// <summary>
        /// 发票种类代码 01:增值税专用发票 10:增值税电子普通发票 04:增值税普通发票 88:火车票 81:数电票-普通发票;除火车票必填
        /// </summary>
        public string invoiceTypeCode { get; set; } = "";
        /// <summary>
        /// 发票开具类别 0：蓝票 1：红票 蓝票：填 0   红票：填 1
        /// </summary>
        public string invoiceType { get; set; } = "";
        /// <summary>
        /// 发票种类特定标识 发票种类为【增值税专用发票】和【增值税电子普通发票】取值为 00：非特殊票种 发票种类为【电子发票（增值税专用发票）】类型时选填： 01：农产品收购 02：这票汛期 发票种类为【电子发票（普通发票）】类型时选填： 04：成品油发票 发票种类为【火车票】且开庐为红票时必填 05：火车票红票
        /// </summary>
        public string invoiceSpecialMark { get; set; } = "00";
        /// <summary>
        /// 征税方式 0：普通征税 3：差额征税
        /// </summary>
        public string taxationMethod { get; set; } = "0";
        /// <summary>
        /// 征税标签
        /// </summary>
        public string taxationLabel { get; set; }
        /// <summary>
        /// 减按征税代码
        /// </summary>
        public string reducedTaxCode { get; set; }
        /// <summary>
        /// 含税标志
        /// </summary>
        public string priceTaxMark { get; set; } = "0";
        /// <summary>
        /// 购方单位 一般购方单位名称，货物行中只有1项时使用
        /// </summary>
        public string buyerName { get; set; } = "";
        /// <summary>
        /// 购方企业税号 一般纳税人企业名称的统一社会信用代码，购方为企业时必填
        /// </summary>
        public string buyerTaxNo { get; set; }
        /// <summary>
        /// 购方地址电话 个税地址电话不传
        /// </summary>
        public string buyerAddressPhone { get; set; }
        /// <summary>
        /// 购方银行帐号 个税银行账号不传
        /// </summary>
        public string buyerBankAccount { get; set; }
        /// <summary>
        /// 购方开户银行 个税银行名称不传
        /// </summary>
        public string buyerBankName { get; set; }
        /// <summary>
        /// 购方银行编码 商业银行总行或支行的唯一标识数字编码个税不传
        /// </summary>
        public string buyerBankNumber { get; set; }
        /// <summary>
        /// 购方地址 个人税务地址不传
        /// </summary>
        public string buyerAddress { get; set; }
        /// <summary>
        /// 购方固定电话 个税固定电话不传
        /// </summary>
        public string buyerTelphone { get; set; }
        /// <summary>
        /// 票面显示发送方标志 Y：票面显示发送方相关信息 N：票面不显示发送方相关信息
        /// </summary>
        public bool displayBuyer { get; set; }
        /// <summary>
        /// 票面显示发送方地址电话标志 Y：票面显示发送方地址电话 N：票面不显示发送方地址电话
        /// </summary>
        public bool displayBuyerAddTel { get; set; }
        /// <summary>
        /// 清单标志 货物行数大于8行时必填 0：非清单 1：清单
        /// </summary>
        public string invoiceListMark { get; set; }
        /// <summary>
        /// 复核人
        /// </summary>
        public string checker { get; set; }
        /// <summary>
        /// 收款人 广东地区请绑定绑定固定的收款人,绑定方式①请先走发票操作部绑定该企业并导入收款人➀至税务管理系统(优先)②请先开上一张纸质发票并在开票人处填写该收款人信息后再走推票请求
        /// </summary>
        public string payee { get; set; }
        /// <summary>
        /// 开票人姓名 <菜单：基本信息>列表拿到的有权限的人员中填写
        /// </summary>
        public string drawer { get; set; } = "";
        /// <summary>
        /// 推票含税总金额 不含税总金额：商品行中的【商品金额】与【发票税额】相加 含税总金额：商品行中的【商品金额】与【发票税额】相加并保留两位小数
        /// </summary>
        public decimal invoiceTotalPrice { get; set; }
        /// <summary>
        /// 推票总税额 金税格式为 N.B 并？保留两位小数	商品行中的【发票税额】相加并保留两位小数
        /// </summary>
        public decimal invoiceTotalTax { get; set; }
        /// <summary>
        /// 推票含税总金额 总金额中保留两位小数 商品行中的【商品金额】与【发票税额】相加
        /// </summary>
        public decimal invoiceTotalPriceTax { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; } = "";
        /// <summary>
        /// 红字标志 A：全额 B：明细需大于此数
        /// </summary>
        public string redInfoNo { get; set; }

        /// <summary>
        /// 原发票代码
        /// </summary>
        public string originalInvoiceCode { get; set; }
        /// <summary>
        /// 原发票号码
        /// </summary>
        public string originalInvoiceNo { get; set; }
        /// <summary>
        /// 红字确认单编号 数电红票必填
        /// </summary>
        public string redConfirmUuid { get; set; }
        /// <summary>
        /// 红票数据来源代码 00 填开红票 09 硬件端导入 10 税收数据端 11 税企直连
        /// </summary>
        public string redDataSource { get; set; }
        /// <summary>
        /// 冲红原因 1 开票有误 2 销货退回 3 服务中止 5 销售折让
        /// </summary>
        public string redIssueReason { get; set; }

        /// <summary>
        /// 商品行列表
        /// </summary>
        public List<MadeInvoiceDetail> invoiceDetailsList { get; set; }


        /// <summary>
        /// 销货方地址电话
        /// </summary>
        public string sellerAddressPhone { get; set; }

        /// <summary>
        /// 销货方银行帐号
        /// </summary>
        public string sellerBankAccount { get; set; }

        /// <summary>
        /// 销货方开户银行
        /// </summary>
        public string sellerBankName { get; set; }

        /// <summary>
        /// 销货方银行编码 商业银行总行或支行的唯一标识数字编码
        /// </summary>
        public string sellerBankNumber { get; set; }

        /// <summary>
        /// 销货方地址
        /// </summary>
        public string sellerAddress { get; set; }

        /// <summary>
        /// 销货方固定电话
        /// </summary>
        public string sellerTelphone { get; set; }

        /// <summary>
        /// 票面显示发送方标志 Y：票面显示发送方相关信息 N：票面不显示发送方相关信息
        /// </summary>
        public bool displaySeller { get; set; }

        /// <summary>
        /// 票面显示发送方地址电话标志 Y：票面显示发送方地址电话 N：票面不显示发送方地址电话
        /// </summary>
        public bool displaySellerAddTel { get; set; }

        /// <summary>
        /// 系统名称 无需填写，接口会自动带出
        /// </summary>
        public string systemName { get; set; }

        /// <summary>
        /// 系统简码 无需填写，接口会自动带出
        /// </summary>
        public string systemId { get; set; }

        /// <summary>
        /// 接收邮箱 文件邮件地址，默认发送pdf可逗号隔开填写多个邮箱
        /// </summary>
        public string buyerEmail { get; set; }

        /// <summary>
        /// 抄送邮箱 可逗号隔开填写多个邮箱
        /// </summary>
        public string emailCarbonCopy { get; set; }

        /// <summary>
        /// 手机号 接收发票短信手机号
        /// </summary>
        public string buyerPhone { get; set; }

        /// <summary>
        /// 开票员用户名
        /// </summary>
        public string userAccount { get; set; }

        /// <summary>
        /// 扣除额类型（0-折扣额，1-扣除额
        /// </summary>
        public string discountType { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal discountAmount { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public int discountRate { get; set; }

        /// <summary>
        /// 扣除额
        /// </summary>
        public decimal deductibleAmount { get; set; }

        /// <summary>
        /// 按期缴纳的原因
        /// </summary>
        public string taxReason { get; set; }

        /// <summary>
        /// 购方是否自然人标识 0企业 1自然人 参考：企业名称以90结尾表示自然人
        /// </summary>
        public string buyerNaturalPerson { get; set; } = "N";
    }

    /// <summary>
    /// 商品行模型
    /// </summary>
    public class MadeInvoiceDetail
    {
        /// <summary>
        /// 商品简码
        /// </summary>
        public string goodsCode { get; set; } = "";
        /// <summary>
		/// 应税行为标志 0  正常行为1  折扣行为（商品金额必须为负数）2  被折扣行为被折扣金额必须为正数）
		/// </summary>
		public string invoiceLineNature { get; set; } = "";
        /// <summary>
        /// 商品名称 同清单时，此处为"＊＊＊＊＊＊＊详见销货清单＊＊＊＊＊＊＊
        /// </summary>
        public string goodsName { get; set; } = "";
        /// <summary>
        /// 规格型号 不填写
        /// </summary>
        public string goodsSpecification { get; set; } = "";
        /// <summary>
        /// 单位 1.5KG 瓶
        /// </summary>
        public string goodsUnit { get; set; } = "";

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; } = "";

        /// <summary>
        /// 货物行号 业务明细的行id 业务明细单据中的行id，用于企业业务单据唯一关联发票信息 不能重复 必须和原发票保持一致
        /// </summary>
        public int? goodsLineNo { get; set; }

        /// <summary>
        /// 原发票明细行id 原发票明细行对应的行id，冲红比直接传入原发票明细行对应的行号，更容易指定原发票具体的行 生成红字确认单专有参数（详见示例1 本示例使用该参数）
        /// </summary>
        public string originalInvoiceDetailNo { get; set; }

        /// <summary>
        /// 商品条形码 普通发票行项目商品条形码（国际）
        /// </summary>
        public string goodsBarCode { get; set; }

        /// <summary>
        /// 个性化代码
        /// </summary>
        public string goodsPersonalCode { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? goodsQuantity { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? goodsPrice { get; set; }
        /// <summary>
        /// 金额 商品行的总金额 商品行中的（单价 * 数量）
        /// </summary>
        public decimal goodsTotalPrice { get; set; }
        /// <summary>
        /// 税额 商品行的总税额 商品行中的税额 = 金额 * 税率
        /// </summary>
        public decimal goodsTotalTax { get; set; }
        /// <summary>
        /// 税率 如开票项目为减免税项目编码合并项，则该字段为空
        /// </summary>
        public decimal? goodsTaxRate { get; set; }

        /// <summary>
        /// 特殊管理
        /// </summary>
        public string vatSpecialManagement { get; set; }

        /// <summary>
        /// 免税标志
        /// </summary>
        public string freeTaxMark { get; set; }

        /// <summary>
        /// 享受优惠政策标志
        /// </summary>
        public string preferentialMarkFlag { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal goodsDiscountAmount { get; set; }

        /// <summary>
        /// 煤炭种类
        /// </summary>
        public string coalType { get; set; }

        /// <summary>
        /// 合同期
        /// </summary>
        public string agreementTerm { get; set; }
    }
}
