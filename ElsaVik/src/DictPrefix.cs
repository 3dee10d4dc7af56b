/*
 * Gathers the fixed strings used when merging documents: most equal their own names so they can
 * stand for item field names, and the last four are fixed values.
 */
namespace ElsaVik
{
    /// <summary>
    /// 单据合并用的字段名与前缀
    /// </summary>
    public static class DictPrefix
    {
        /// <summary>
        /// Being const, these values are compiled into their callers, so a change needs every using
        /// assembly rebuilt.
        /// </summary>
        public const string Gxh = "Gxh";
        public const string Spflbm = "Spflbm";
        public const string GoodsCode = "GoodsCode";
        public const string GoodsName = "GoodsName";
        public const string Unit = "Unit";
        public const string Price = "Price";
        public const string TaxPrice = "TaxPrice";
        public const string Tax = "Tax";
        public const string Amount = "Amount";
        public const string TaxAmount = "TaxAmount";
        public const string Num = "Num";
        public const string Pihao = "Pihao";
        public const string Fpxzcode = "Fpxzcode";
        public const string Zero = "0000000000000000000";
        public const string Xsa = "XSA";
        public const string Xsb = "XSB";
        public const string FirstOrder = "F01";
    }
}
