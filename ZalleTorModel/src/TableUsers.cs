using SqlSugar;
using System;

namespace ZalleTorModel
{
    /// <summary>
    /// Account row keyed by UserId. EntId, TaxTel, TimeSpan and LoginStatus default to an empty
    /// string, so a new instance inserts "" rather than NULL for them.
    /// </summary>
    [SugarTable("SKFP_Users")]
    public class TableUsers
    {
        /// <summary>
        /// 用户账号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true)]
        public string UserId { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public string EntId { get; set; } = "";
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 角色
        /// </summary>
        public string RoleCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 税务登录账号
        /// </summary>
        public string TaxTel { get; set; } = "";
        /// <summary>
        /// A string, not System.TimeSpan. Inside this class the bare name TimeSpan binds to this
        /// property, so System.TimeSpan must be written out in full.
        /// </summary>
        public string TimeSpan { get; set; } = "";
        /// <summary>
        /// 登录状态
        /// </summary>
        public string LoginStatus { get; set; } = "";
        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }
    }
}
