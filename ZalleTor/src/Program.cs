/*
 * Starts the application: visual styles and the Unix date culture are set before any window
 * exists, configuration must load, and the login dialog must return OK before the main form runs
 * the message loop. It also holds helpers that make Mono's WinForms controls behave as they do on
 * Windows.
 */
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
            // Must run before the first window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            SetMonoCulture();
            ResultData<string> res = new FunBaseData().SetDataParameter();
            if (!res.Success)
            {
                // Falls back to a fixed text when the result carries no message.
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
            // The culture is cloned because the current culture object may be read-only. The copy
            // becomes both the default for new threads and the culture of the current thread.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// 翻页栏没有BindingSource，翻页由窗体自己的Click处理；Windows的导航器此时什么也不做，
        /// Mono的导航器却仍然先把页码改成"0"、总页数改成CountItemFormat，所以取走它对四个翻页按钮的接管
        /// </summary>
        public static void ReleaseMoveItems(BindingNavigator navigator)
        {
            // This only detaches the navigator: the buttons stay on the strip, and their own Click
            // handlers do the paging. It applies on every platform.
            navigator.MoveFirstItem = navigator.MovePreviousItem = navigator.MoveNextItem = navigator.MoveLastItem = null;
        }

        /// <summary>
        /// Mono单击勾选框时不触发CurrentCellDirtyStateChanged，而且CellValueChanged里再调EndEdit会重复提交、无限递归：
        /// 单击后在这里把勾选提交一次，如Windows那样只触发一次CellValueChanged
        /// </summary>
        public static void CommitCheckOnClick(DataGridView grid)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return;
            }
            grid.CellContentClick += (s, e) =>
            {
                if (grid.CurrentCell is DataGridViewCheckBoxCell cell && cell.IsInEditMode)
                {
                    // The value is read before CancelEdit, which discards the edited value;
                    // assigning Value afterwards commits it exactly once.
                    object value = cell.EditedFormattedValue;
                    grid.CancelEdit();
                    cell.Value = value;
                }
            };
        }
    }
}
