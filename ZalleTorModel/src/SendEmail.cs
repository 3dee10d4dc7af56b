/*
 * A mail request held as plain strings: tomail, fromTitle, subject and body, plus the Key- and
 * key-prefixed values. Even KeyAmount and KeyTaxAmount are text, so callers format them before
 * assigning.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 发送邮件对象，Key*为邮件模板占位内容
    /// </summary>
    public class SendEmail
    {
        public string KeyFPHM { get; set; }
        public string tomail { get; set; }
        public string keyXFNAME { get; set; }
        public string keyGFNAME { get; set; }
        public string KeyAmount { get; set; }
        public string KeyTaxAmount { get; set; }
        public string KeyFpType { get; set; }
        public string KeyPDFURL { get; set; }
        public string KeyOFDURL { get; set; }
        public string KeyXMLURL { get; set; }
        public string KeyCreateTime { get; set; }
        public string fromTitle { get; set; }
        public string subject { get; set; }
        public string body { get; set; }
    }
}
