// Stand-in for the grid-column settings library: FrmGridSet keeps each grid's column order, width and visibility in GridLayout.json beside the exe.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace VELNEVIA.DataGridViewColumnOrderBy
{
    public class FrmGridSet : Form
    {
        class Col
        {
            public string Name;
            public int Index;
            public int Width;
            public bool Visible;
        }

        static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;
        static readonly string LayoutFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GridLayout.json");
        readonly CheckedListBox lstColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "HeaderText" };

        public DataGridView dgvModel { get; set; }
        public string DgvName { get; set; }

        public FrmGridSet()
        {
            Text = "设置列";
            Size = new Size(360, 420);
            StartPosition = FormStartPosition.CenterParent;
            Button btnOk = new Button { Text = "确定" }, btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button btnUp = new Button { Text = "上移" }, btnDown = new Button { Text = "下移" };
            btnUp.Click += (s, e) => MoveItem(-1);
            btnDown.Click += (s, e) => MoveItem(1);
            btnOk.Click += BtnOk_Click;
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            pnl.Controls.AddRange(new Control[] { btnCancel, btnOk, btnDown, btnUp });
            Controls.Add(lstColumns);
            Controls.Add(pnl);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (DataGridViewColumn c in dgvModel.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                lstColumns.Items.Add(c, c.Visible);
            }
        }

        private void MoveItem(int step)
        {
            int i = lstColumns.SelectedIndex, j = i + step;
            if (i < 0 || j < 0 || j >= lstColumns.Items.Count)
            {
                return;
            }
            object item = lstColumns.Items[i];
            bool check = lstColumns.GetItemChecked(i);
            lstColumns.Items.RemoveAt(i);
            lstColumns.Items.Insert(j, item);
            lstColumns.SetItemChecked(j, check);
            lstColumns.SelectedIndex = j;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstColumns.Items.Count; i++)
            {
                DataGridViewColumn c = (DataGridViewColumn)lstColumns.Items[i];
                Place(c, i);
                c.Visible = lstColumns.GetItemChecked(i);
            }
            Save(dgvModel, DgvName);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 把保存的布局用到窗体上每个表格（键为 窗体名_表格名）
        /// </summary>
        public void SetDgv(Form form)
        {
            Dictionary<string, List<Col>> all = Load();
            ApplyAll(form, form.Name, all);
        }

        private static void ApplyAll(Control parent, string formName, Dictionary<string, List<Col>> all)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is DataGridView dgv)
                {
                    Apply(dgv, formName + "_" + dgv.Name, true, all);
                }
                ApplyAll(c, formName, all);
            }
        }

        /// <summary>
        /// 把布局 name 用到 dgv；flag 为 true 时连列宽和显示一起设置，否则只排顺序
        /// </summary>
        public static void SetColumnIndex(DataGridView dgv, string name, bool flag)
        {
            Apply(dgv, name, flag, Load());
        }

        /// <summary>
        /// 保存表格 sender 当前的列布局，键为 name_表格名
        /// </summary>
        public static void SaveColumns(object sender, string name)
        {
            DataGridView dgv = (DataGridView)sender;
            Save(dgv, name + "_" + dgv.Name);
        }

        private static void Apply(DataGridView dgv, string name, bool flag, Dictionary<string, List<Col>> all)
        {
            if (!all.TryGetValue(name, out List<Col> cols))
            {
                return;
            }
            int i = 0;
            foreach (Col s in cols.OrderBy(x => x.Index))
            {
                DataGridViewColumn c = dgv.Columns[s.Name];
                if (c == null)
                {
                    continue;
                }
                Place(c, i++);
                if (flag)
                {
                    c.Width = s.Width;
                    c.Visible = s.Visible;
                }
            }
        }

        // Called in display order. Mono only re-sorts on a DisplayIndex change (a tie keeps the old order), so there the column goes past the end.
        private static void Place(DataGridViewColumn c, int i)
        {
            c.DisplayIndex = OnMono ? c.DataGridView.Columns.Count : i;
        }

        private static Dictionary<string, List<Col>> Load()
        {
            return File.Exists(LayoutFile) ? JsonConvert.DeserializeObject<Dictionary<string, List<Col>>>(File.ReadAllText(LayoutFile)) : new Dictionary<string, List<Col>>();
        }

        private static void Save(DataGridView dgv, string name)
        {
            Dictionary<string, List<Col>> all = Load();
            all[name] = dgv.Columns.Cast<DataGridViewColumn>().Select(c => new Col { Name = c.Name, Index = c.DisplayIndex, Width = c.Width, Visible = c.Visible }).ToList();
            File.WriteAllText(LayoutFile, JsonConvert.SerializeObject(all, Formatting.Indented));
        }
    }
}

namespace ZJBG.DataGridViewColumnOrderBy
{
    public class FrmGridSet : VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet { }
}
