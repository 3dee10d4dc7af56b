/*
 * Lets the user pick PDF, OFD or XML for a batch download. The choice is copied to Type only when
 * OK is clicked, so closing the form any other way leaves the default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleTorModel;

namespace ZalleTor
{
    /// <summary>
    /// 选择下载的文件类型；取消时 Type 为 "Edit"
    /// </summary>
    public class FrmDownload : Form
    {
        public string Type { get; set; } = "Edit";

        public FrmDownload()
        {
            Text = "批量下载";
            ClientSize = new Size(260, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            // DropDownList keeps the text to one of the three entries.
            ComboBox cbxType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 15), Width = 155 };
            cbxType.Items.AddRange(new object[] { "PDF", "OFD", "XML" });
            // Preselects the configured file type. An unknown value gives IndexOf -1, which
            // Math.Max turns into 0, so for example "DOC" shows PDF.
            cbxType.SelectedIndex = Math.Max(0, cbxType.Items.IndexOf(ModelDataParameter.BaseDataSetup.PrintSetup.FileType));
            Button btnOk = new Button { Text = "确定", Location = new Point(90, 55) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(170, 55), DialogResult = DialogResult.Cancel };
            btnOk.Click += (s, e) =>
            {
                Type = cbxType.Text;
                // Setting DialogResult closes the modal form.
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { new Label { Text = "文件类型：", Location = new Point(12, 18), AutoSize = true }, cbxType, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
