/*
 * Fetches the invoice file while the form is being constructed. It then shows either the file's
 * path with Open enabled or the error message with Open disabled.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor
{
    /// <summary>
    /// 发票预览：取到本地的发票文件，显示路径，用系统程序打开
    /// </summary>
    public class FrmOrderInvoiceShow : Form
    {
        public FrmOrderInvoiceShow(ModelFormParmt model)
        {
            Text = "发票预览 " + model.ElecInvoiceNumber;
            ClientSize = new Size(520, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // The fetch runs synchronously, so a slow fetch delays the form's appearance.
            ResultData<string> res = new FunFiles().FunShowInvoiceFile(model);
            TextBox txtPath = new TextBox { ReadOnly = true, Text = res.Success ? res.DataModel : res.Message, Location = new Point(12, 15), Width = 496 };
            Button btnOpen = new Button { Text = "打开文件", Enabled = res.Success, Location = new Point(352, 52) };
            Button btnClose = new Button { Text = "关闭", Location = new Point(433, 52), DialogResult = DialogResult.Cancel };
            btnOpen.Click += (s, e) =>
            {
                try
                {
                    // The read-only box holds the path whenever Open is enabled. A missing file or
                    // the lack of an associated program lands in the catch and is shown instead of
                    // crashing.
                    Process.Start(txtPath.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("文件打开失败:" + ex.Message, "错误");
                }
            };
            Controls.AddRange(new Control[] { txtPath, btnOpen, btnClose });
            CancelButton = btnClose;
        }
    }

    /// <summary>
    /// Adds nothing to Form, so showing it gives an empty window.
    /// </summary>
    public class FrmOrderInvoiceShow2 : Form
    {
    }
}
