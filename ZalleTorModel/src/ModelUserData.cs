namespace ZalleTorModel
{
    /// <summary>
    /// The flag strings here start as "N" and the text fields as "", so a new instance reads as not
    /// logged in rather than null. IsDefault, UserName, PassWord and Entid have no default and
    /// start null.
    /// </summary>
    public class ModelUserData
    {
        /// <summary>
        /// 开票用户
        /// </summary>
        public string IsDefault { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 企业编码
        /// </summary>
        public string Entid { get; set; }

        #region 税控账号
        /// <summary>
        /// 账号
        /// </summary>
        public string TaxAccountNumber { get; set; } = "";
        /// <summary>
        /// 企业密码
        /// </summary>
        public string TaxAccountPwd { get; set; } = "";
        /// <summary>
        /// 税盘所属（01：企业 70000000：个人）
        /// </summary>
        public string taxsf { get; set; } = "01";
        /// <summary>
        /// 养码状态
        /// </summary>
        public string IsMDL { get; set; } = "N";
        /// <summary>
        /// 登录状态
        /// </summary>
        public string TaxAccountLoginStatus { get; set; } = "N";
        /// <summary>
        /// 登录状态
        /// </summary>
        public string IsLoginStatus { get; set; } = "N";
        /// <summary>
        /// 登录时间
        /// </summary>
        public string TaxAccountLoginTime { get; set; } = "";
        /// <summary>
        /// 手机号
        /// </summary>
        public string TaxTel { get; set; } = "";
        #endregion
        /// <summary>
        /// 倒计时
        /// </summary>
        public string TimeSpan { get; set; } = "";
        /// <summary>
        /// Like TimeSpan, DBTimeSpan and LoginStatus start as "" rather than null.
        /// </summary>
        public string DBTimeSpan { get; set; } = "";
        public string LoginStatus { get; set; } = "";
    }
}
