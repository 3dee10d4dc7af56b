using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor
{
    public static class Program
    {
        /// <summary>
        /// 读取配置、建文件夹、登录（登录窗体里加载数据），然后打开主窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SetMonoCulture();
            ResultData<string> res = new FunBaseData().SetDataParameter();
            if (!res.Success)
            {
                MessageBox.Show(string.IsNullOrEmpty(res.Message) ? "系统配置信息读取错误" : res.Message, "错误");
                return;
            }
            FunBaseData.FunCheckFile();
            if (new FrmLogin().ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Mono的DateTimePicker.Text按短日期格式精确解析，而窗体写入的是yyyy-MM-dd
        /// </summary>
        public static void SetMonoCulture()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return;
            }
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
