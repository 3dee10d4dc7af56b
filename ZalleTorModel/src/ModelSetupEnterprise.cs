namespace ZalleTorModel
{
    /// <summary>
    /// Seller details. No field has an initializer, so unset values are null rather than empty.
    /// Check them before joining them into address or bank text.
    /// </summary>
    public class ModelSetupEnterprise
    {
        /// <summary>
        /// 企业名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 企业税号
        /// </summary>
        public string TaxNum { get; set; }
        /// <summary>
        /// 企业注册地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 企业电话
        /// </summary>
        public string TelPhone { get; set; }
        /// <summary>
        /// 企业开户行
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 企业开户账号
        /// </summary>
        public string BankNumber { get; set; }
        /// <summary>
        /// 企业开户账户
        /// </summary>
        public string Account { get; set; }
    }
}
