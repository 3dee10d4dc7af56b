/*
 * Asks for one decimal and keeps the dialog open until the entry passes validation. The limit is
 * chosen once in the constructor from the caller's model, and DecimalValue is set only on success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleTorModel;

namespace ZalleTor
{
    /// <summary>
    /// 数值输入：按数量拆分时不超过数量，其余不超过金额；只有整单折扣金额可为负数
    /// </summary>
    public class FrmInputField : Form
    {
        private readonly TextBox TxtValue = new TextBox { Location = new Point(12, 52), Width = 276 };
        private readonly ModelFormParmt Parmt;
        private readonly decimal MaxValue;

        public decimal DecimalValue { get; set; }

        public FrmInputField(ModelFormParmt model)
        {
            Parmt = model;
            // This is an exact, case-sensitive match on FrmType; every other type uses Amount.
            MaxValue = model.FrmType == "SplittingNum" ? model.Num : model.Amount;
            Text = model.FrmTitle;
            ClientSize = new Size(300, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Button btnOk = new Button { Text = "确定", Location = new Point(132, 85) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(213, 85), DialogResult = DialogResult.Cancel };
            btnOk.Click += BtnOk_Click;
            // Trim drops the leading line break when Remark is empty or null.
            Controls.Add(new Label { Text = (model.Remark + "\n最大值：" + MaxValue).Trim(), Location = new Point(12, 10), Size = new Size(276, 36) });
            Controls.AddRange(new Control[] { TxtValue, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Parsing uses the current culture. With MaxValue 100, the type "ZkSumAmount" accepts
            // -30 and rejects -150, while other types reject -30. If MaxValue is 0 or below, every
            // entry fails.
            if (!decimal.TryParse(TxtValue.Text.Trim(), out decimal value) || value == 0 || (value < 0 && Parmt.FrmType != "ZkSumAmount") || Math.Abs(value) > MaxValue)
            {
                MessageBox.Show("请输入大于0且不超过" + MaxValue + "的数值", "提示");
                return;
            }
            DecimalValue = value;
            DialogResult = DialogResult.OK;
        }
    }
}
