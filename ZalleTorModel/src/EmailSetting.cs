namespace ZalleTorModel
{
    /// <summary>
    /// 邮箱配置
    /// </summary>
    public class EmailSetting
    {
        public string smtpEmail { get; set; }
        public string smtpCode { get; set; }
        /// <summary>
        /// SMTP服务器
        /// </summary>
        public string smtpCodeType { get; set; }
        /// <summary>
        /// 是否发送邮件 Y/N
        /// </summary>
        public string UserEmail { get; set; }
    }
}
