using System;
using ElsaVik;
using TelriNix;
using Xunit;
using ZalleTorModel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleTor.Tests
{
    /// <summary>
    /// Loads the shipped settings, then sets what a granted licence check would set
    /// (FrmLogin.CheckWebRegrist) and logs in as the stand-in database's user.
    /// </summary>
    public static class TestEnv
    {
        public const string Conn = "Server=127.0.0.1;Port=3307;Database=erp;User ID=erp;Password=erp123";
        static bool ready;

        public static void Init()
        {
            if (ready) return;
            var load = new FunBaseData().SetDataParameter();
            Assert.True(load.Success, load.Message);
            ModelDataParameter.IsMadeInvoice = true;
            ModelDataParameter.IsAutomaticInvoice = true;
            ModelDataParameter.RegName = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Name;
            ModelDataParameter.SqlConnectString = Conn;
            ModelDataParameter.BaseDataSetup.SystemSetup.ConnectionString = Conn;
            ModelDataParameter.ModelUser = new UserDal().GetTableUsersToUserName("admin").DataModel;
            Assert.NotNull(ModelDataParameter.ModelUser);
            ready = true;
        }

        public static string Today(int days = 0) => DateTime.Now.AddDays(days).ToString("yyyy-MM-dd");
    }
}
