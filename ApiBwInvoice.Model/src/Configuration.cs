/*
 * Holds nine string settings with no logic or validation; each starts as an empty string, so an
 * unset value reads as empty rather than null.
 */
namespace ApiBwInvoice.Model
{
    public class Configuration
    {
        public string ApiWebUrl { get; set; } = "";

        public string AppId { get; set; } = "";

        public string AppKey { get; set; } = "";

        public string AppSecret { get; set; } = "";

        public string AppSalt { get; set; } = "";

        public string OrgAuthCode { get; set; } = "";

        public string SkWebUrl { get; set; } = "";

        public string UserName { get; set; } = "";

        public string PassWord { get; set; } = "";
    }
}
