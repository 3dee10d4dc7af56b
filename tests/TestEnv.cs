using System;
using ElsaVik;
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
            // The program joins BaseDirectory + "FileDown…", as a started exe's base directory ends
            // with a separator; the test host's does not.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            var load = new FunBaseData().SetDataParameter();
            Assert.True(load.Success, load.Message);
            FunBaseData.FunCheckFile();
            Grant();
            FunBaseData.InitializeData(); // what FrmDataLoad runs after the check
            Assert.True(new BllUsers().UserLoginBll("admin", "admin123").Success);
            ready = true;
        }

        /// <summary>What FrmLogin.CheckWebRegrist sets when a licence is granted.</summary>
        public static void Grant()
        {
            ModelDataParameter.IsMadeInvoice = true;
            ModelDataParameter.IsAutomaticInvoice = true;
            ModelDataParameter.RegName = ModelDataParameter.BaseDataSetup.EnterpriseSetup.Name;
            ModelDataParameter.SqlConnectString = Conn;
            ModelDataParameter.BaseDataSetup.SystemSetup.ConnectionString = Conn;
        }

        public static string Run(string path) => System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.run", path);

        public static string StandInState() => System.IO.File.ReadAllText(Run("standin/state.json"));

        /// <summary>PDF files the printer stand-in has spooled for the queue the shipped settings name.</summary>
        public static int Spooled()
        {
            string spool = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintSpool", "PDF");
            return System.IO.Directory.Exists(spool) ? System.IO.Directory.GetFiles(spool, "*.pdf").Length : 0;
        }

        public static string Today(int days = 0) => DateTime.Now.AddDays(days).ToString("yyyy-MM-dd");
    }
}
