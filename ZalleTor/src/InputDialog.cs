/*
 * Builds a throwaway modal form on each call, with the prompt as its title. It returns the dialog
 * result together with the typed text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTor
{
    /// <summary>
    /// 密码输入框；passwordChar 为 '\0' 时为明文输入
    /// </summary>
    public static class InputDialog
    {
        public static DialogResult Show(string prompt, out string value, char passwordChar = '*')
        {
            using (Form frm = new Form { Text = prompt, ClientSize = new Size(280, 80), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MaximizeBox = false, MinimizeBox = false })
            {
                TextBox txtValue = new TextBox { Location = new Point(12, 12), Width = 256, PasswordChar = passwordChar };
                // Both buttons carry a DialogResult, so clicking either one closes the modal form;
                // Enter and Escape map to them.
                Button btnOk = new Button { Text = "确定", Location = new Point(112, 45), DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = "取消", Location = new Point(193, 45), DialogResult = DialogResult.Cancel };
                frm.Controls.AddRange(new Control[] { txtValue, btnOk, btnCancel });
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancel;
                DialogResult result = frm.ShowDialog();
                // The text is read before the using block disposes the form. Value is the text
                // only on OK and an empty string otherwise, never null.
                value = result == DialogResult.OK ? txtValue.Text : "";
                return result;
            }
        }
    }
}
