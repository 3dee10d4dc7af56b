using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    // <summary>
    // 生成发票文件请求字段
    // </summary>
    public class CreateInvoiceFileData
    {

        // <summary>
        // 推送方式 0：即时推送 1：定时推送 2：不推送
        // </summary>
        public string pushType { get; set; }
        // <summary>
        // 开票方式  0：KP 推送至金税盘 （必填 kp0）  1：SK PDF流（必填 isPdf 1）     3. 推送到税易搭（必填 isSyd 1）  4：CC OFD流 （必填 isOfd 1） 5：SK 推送税控盘（必填 isSk 1）  6. CSK XML流 （必填 isXml 1）
        // </summary>
        public string invoiceIssueMode { get; set; }

        // <summary>
        // 发票代码(机动车专票不用传)
        // </summary>
        public string invoiceCode { get; set; }

        // <summary>
        // 发票号码
        // </summary>
        public string invoiceNo { get; set; }

        // <summary>
        // 数电票号
        // </summary>
        public string einvoiceNo { get; set; }

        // <summary>
        // 交易流水号
        // </summary>
        public string serialNo { get; set; }

        // <summary>
        // 收票人手机号
        // </summary>
        public string phone { get; set; }

        // <summary>
        // 收票人邮箱
        // </summary>
        public string email { get; set; }

        // <summary>
        // 发送邮箱抄送人
        // </summary>
        public string emailCarbonCopy { get; set; }
    }
}
