/*
 * Edits the shared query parameter list through a read-only grid and a bottom editing strip.
 * Clicking a row loads it into the text boxes and remembers it as OldParameter; New loads a blank
 * parameter. Save sends OldParameter with the edited copy to SetParameters, and Delete sends
 * OldParameter to DelParameters. Both then reload the grid and reset the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor
{
    /// <summary>
    /// 查询参数设置（QueryParameter.xml）：选中一行修改或删除，新增后保存
    /// </summary>
    public class FrmQueryParameterSetting : Form
    {
        /// <summary>
        /// The grid is read-only and AutoGenerateColumns is off, so only the three declared columns
        /// show and changes go only through the strip below.
        /// </summary>
        private readonly DataGridView DgvDataList = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false, MultiSelect = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly TextBox TxtEnglishName = new TextBox { Width = 100 };
        private readonly TextBox TxtChinaName = new TextBox { Width = 100 };
        /// <summary>
        /// This is not a DropDownList, so a type other than the single listed one can be typed in.
        /// </summary>
        private readonly ComboBox CbxParameterType = new ComboBox { Width = 100, Text = "未开发票参数" };
        /// <summary>
        /// Holds the row object itself, or a blank parameter for New. Its null EnglishName marks
        /// that no existing parameter is selected.
        /// </summary>
        private ModelSetupBase.Parameter OldParameter = new ModelSetupBase.Parameter();

        public FrmQueryParameterSetting()
        {
            Text = "查询参数设置";
            ClientSize = new Size(660, 360);
            DgvDataList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "EnglishName", HeaderText = "参数名", Width = 150 });
            DgvDataList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ChinaName", HeaderText = "中文名称", Width = 150 });
            DgvDataList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ParameterType", HeaderText = "参数类型", Width = 150 });
            // If there is no current row, a blank parameter is loaded instead, which also clears
            // the type box.
            DgvDataList.CellClick += (s, e) => ShowParameter(DgvDataList.CurrentRow?.DataBoundItem as ModelSetupBase.Parameter ?? new ModelSetupBase.Parameter());
            CbxParameterType.Items.Add("未开发票参数");
            Button btnAdd = new Button { Text = "新增", Width = 50 }, btnSave = new Button { Text = "保存", Width = 50 }, btnDlt = new Button { Text = "删除", Width = 50 };
            btnAdd.Click += (s, e) => ShowParameter(new ModelSetupBase.Parameter { ParameterType = "未开发票参数" });
            btnSave.Click += BtnSave_Click;
            btnDlt.Click += BtnDlt_Click;
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            pnl.Controls.AddRange(new Control[] { Caption("参数名"), TxtEnglishName, Caption("中文名称"), TxtChinaName, Caption("类型"), CbxParameterType, btnAdd, btnSave, btnDlt });
            // The grid is added before the panel, so the bottom panel is docked first and the grid
            // fills the rest.
            Controls.Add(DgvDataList);
            Controls.Add(pnl);
            LoadData();
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 9, 0, 0) };
        }

        private void LoadData()
        {
            DgvDataList.DataSource = ModelDataParameter.BaseDataSetup.QueryParameter;
            // Reloading also resets the editor to a blank parameter, so after Save or Delete
            // nothing is selected.
            ShowParameter(new ModelSetupBase.Parameter { ParameterType = "未开发票参数" });
        }

        private void ShowParameter(ModelSetupBase.Parameter parameter)
        {
            OldParameter = parameter;
            TxtEnglishName.Text = parameter.EnglishName;
            TxtChinaName.Text = parameter.ChinaName;
            CbxParameterType.Text = parameter.ParameterType;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // All three fields must be non-blank, and the values are trimmed before saving.
            if (string.IsNullOrWhiteSpace(TxtEnglishName.Text) || string.IsNullOrWhiteSpace(TxtChinaName.Text) || string.IsNullOrWhiteSpace(CbxParameterType.Text))
            {
                MessageBox.Show("参数名、中文名称和参数类型不能为空", "提示");
                return;
            }
            FunBaseData.SetParameters(OldParameter, new ModelSetupBase.Parameter { EnglishName = TxtEnglishName.Text.Trim(), ChinaName = TxtChinaName.Text.Trim(), ParameterType = CbxParameterType.Text.Trim() });
            LoadData();
        }

        private void BtnDlt_Click(object sender, EventArgs e)
        {
            // Does nothing when no existing parameter is selected or when the user cancels the
            // confirmation.
            if (OldParameter.EnglishName == null || MessageBox.Show("确定删除参数 " + OldParameter.ChinaName + " ?", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            FunBaseData.DelParameters(OldParameter);
            LoadData();
        }
    }
}
