/*
 * Shows a wait window with no close box and runs the data initialization on the UI thread once the
 * window appears. It then closes the window whether that succeeded or failed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElsaVik;

namespace ZalleTor
{
    /// <summary>
    /// 数据加载：检查数据库表、读取商品编码表、获取接口令牌，完成后自动关闭
    /// </summary>
    public class FrmDataLoad : Form
    {
        public FrmDataLoad()
        {
            Text = "数据加载";
            ClientSize = new Size(300, 60);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            Controls.Add(new Label { Text = "正在加载数据，请稍候...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Shown += FrmDataLoad_Shown;
        }

        private void FrmDataLoad_Shown(object sender, EventArgs e)
        {
            // Paints the label before InitializeData blocks the UI thread; without this call the
            // window may appear blank.
            Refresh();
            try
            {
                FunBaseData.InitializeData();
            }
            catch (Exception ex)
            {
                // A failure is logged and shown to the user, not rethrown.
                FunLog.Error("FrmDataLoad/InitializeData", ex.Message);
                MessageBox.Show("数据加载失败:" + ex.Message, "错误");
            }
            Close();
        }
    }
}
