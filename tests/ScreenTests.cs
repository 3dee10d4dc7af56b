using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElsaVik;
using NPOI.HSSF.UserModel;
using VELNEVIA.DataGridViewColumnOrderBy;
using Xunit;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>The screens under Xvfb, driven as a user would, with the stand-ins behind them.</summary>
    public class ScreenTests
    {
        public ScreenTests() { Ui.Start(); Ui.Messages.Clear(); Ui.Errors.Clear(); }

        /// <summary>Types text into the first text box of a dialog and presses its OK button.</summary>
        static bool Enter(Form f, string text)
        {
            Ui.Find<TextBox>(f).Text = text;
            Ui.Find<Button>(f, b => b.Text == "确定").PerformClick();
            return true;
        }

        /// <summary>Brings the tab page of a button to the front and clicks it.</summary>
        static void Press(Button b)
        {
            var page = (TabPage)b.Parent;
            ((TabControl)page.Parent).SelectedTab = page;
            b.PerformClick();
        }

        /// <summary>Opens the sale-out list and searches it as the user does.</summary>
        static FrmOrderUninvoiced OpenUninvoiced(out DataGridView grid)
        {
            var frm = new FrmOrderUninvoiced();
            frm.Show();
            var g = grid = Ui.Named<DataGridView>(frm, "DgvDataList");
            Ui.Named<Button>(frm, "btnQuery").PerformClick();
            Ui.Pump(() => g.Rows.Count > 0);
            return frm;
        }

        /// <summary>Opens the login window and logs in as the stand-in database's user.</summary>
        static FrmLogin LogIn()
        {
            var login = new FrmLogin();
            login.Show();
            Ui.Named<TextBox>(login, "txtLgnName").Text = "admin";
            Ui.Named<TextBox>(login, "txtPwd").Text = "admin123";
            Ui.Named<Button>(login, "BtnUserLogin").PerformClick();
            return login;
        }

        static List<string> Column(DataGridView grid, string name) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[name].Value?.ToString()).ToList();

        [Fact]
        public void LoginStopsAtTheLicenceCheck()
        {
            ModelDataParameter.IsMadeInvoice = ModelDataParameter.IsAutomaticInvoice = false;
            ModelDataParameter.SqlConnectString = null;
            try
            {
                LogIn().Hide();
                Assert.Single(Ui.Messages, m => m.StartsWith("系统未注册"));
                Assert.Null(ModelDataParameter.SqlConnectString);
            }
            finally
            {
                TestEnv.Grant();
            }
        }

        [Fact]
        public void LoginBehindTheLicenceLoadsTheDataAndLogsIn()
        {
            ModelDataParameter.SpflbmList = null;
            var login = LogIn();
            // A login that failed is only hidden: closing it would end the process.
            if (!login.IsOpen) login.Hide();
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.NotEmpty(ModelDataParameter.SpflbmList);
            Assert.Equal("Us000000001", ModelDataParameter.ModelUser.UserId);
        }

        [Fact]
        public void MainMenuOpensEachScreen()
        {
            var expected = new[] { typeof(FrmOrderUninvoiced), typeof(FrmOrderPretreatment), typeof(FrmDownloadFalse), typeof(FrmOrderJXInvoiced), typeof(FrmAutoJXInvoice),
                typeof(FrmAutomaticInvoice), typeof(FrmAutomaticFailed), typeof(FrmAutomaticSetup), typeof(FrmUpGoodsList), typeof(FrmGoodsRatePolicyDetail),
                typeof(FrmApiAuthentication), typeof(FrmSetupParameter), typeof(FrmUserEdit) };
            var main = new FrmMain();
            var opened = new List<Form>();
            try
            {
                main.Show();
                foreach (var item in main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(t => t.DropDownItems.Cast<ToolStripItem>()))
                {
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    item.PerformClick();
                    Ui.Wait(50);
                    opened.AddRange(Application.OpenForms.Cast<Form>().Except(before));
                }
                Assert.Equal(expected, opened.Select(f => f.GetType()));
                // The goods list loads from the database on opening.
                var goods = Ui.Named<DataGridView>(opened.OfType<FrmUpGoodsList>().Single(), "DgvDataList");
                Ui.Pump(() => goods.Rows.Count > 0, 10000);
                Ui.Wait(1000);
                Assert.Empty(Ui.Errors);
                Assert.DoesNotContain(Ui.Messages, m => m.Contains("错误") || m.Contains("失败"));
            }
            finally
            {
                opened.ForEach(f => f.Close());
                main.Close();
            }
        }

        [Fact]
        public void PendingOrderSplitsByTheAmountTyped()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000021"), part = null;
            var frm = new FrmOrderPretreatment();
            try
            {
                frm.Show();
                var grid = Ui.Named<DataGridView>(frm, "DgvDataList");
                Ui.Pump(() => Column(grid, "DgvcFpqqlsh").Contains(fpqqlsh));
                grid.CurrentCell = grid.Rows[Column(grid, "DgvcFpqqlsh").IndexOf(fpqqlsh)].Cells["DgvcFpqqlsh"];
                Ui.OnForm = f => f is FrmInputField && Enter(f, "150");
                Ui.Item(frm, "BtnSplittingAmount").PerformClick();
                part = Assert.Single(Ui.Messages, m => m.StartsWith("单据保存成功")).Split(' ').Last();
                Ui.Pump(() => Column(grid, "DgvcFpqqlsh").Contains(part));
                FunCache.RemoveAllCache("OrderPretreatmentDetail");
                // 10 x 13.56 fits whole, then one 9.04 unit of the second line.
                Assert.Equal(144.64m, new BllOrderPretreatment().CacheOrderPretreatmentDetail(part).DataModel.TaxAmount);
                Assert.Equal(81.36m, new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh).DataModel.TaxAmount);
            }
            finally
            {
                frm.Close();
                new BllOrderPretreatment().DltOrderPretreatmentBll(new[] { fpqqlsh, part }.Where(a => a != null).Select(a => new ModelTask { OrderNo = a }).ToList());
            }
        }

        [Fact]
        public void GridSortsByAColumnHeaderClick()
        {
            using (var frm = OpenUninvoiced(out var grid))
            {
                var header = grid.GetCellDisplayRectangle(grid.Columns["DgvcOrderNo"].Index, -1, false);
                var center = new System.Drawing.Point(header.X + header.Width / 2, header.Y + header.Height / 2);
                var rows = Column(grid, "DgvcOrderNo");
                Ui.Click(grid, center);
                Assert.Equal(rows.OrderBy(a => a, StringComparer.Ordinal), Column(grid, "DgvcOrderNo"));
                Ui.Click(grid, center);
                Assert.Equal(rows.OrderByDescending(a => a, StringComparer.Ordinal), Column(grid, "DgvcOrderNo"));
            }
        }

        [Fact]
        public void SetupParameterEditsQueryParameters()
        {
            string name = "Col" + DateTime.Now.Ticks % 1000000;
            bool added = false;
            Ui.OnForm = f => f is FrmQueryParameterSetting && f.BeginInvoke((Action)(() =>
            {
                // Run from the message loop, not from Ui's tick: the delete asks first and Ui answers only outside its tick.
                try
                {
                    var boxes = Ui.Find<FlowLayoutPanel>(f).Controls.OfType<TextBox>().ToList();
                    boxes[0].Text = name;
                    boxes[1].Text = "批号";
                    Ui.Find<Button>(f, b => b.Text == "保存").PerformClick();
                    added = ModelDataParameter.BaseDataSetup.QueryParameter.Any(p => p.EnglishName == name && p.ChinaName == "批号" && p.ParameterType == "未开发票参数");
                    var grid = Ui.Find<DataGridView>(f);
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name);
                    Ui.Click(grid, grid.GetCellDisplayRectangle(0, row.Index, false).Location + new System.Drawing.Size(5, 5));
                    Ui.Find<Button>(f, b => b.Text == "删除").PerformClick();
                }
                finally
                {
                    f.Close();
                }
            })) != null;
            using (var frm = new FrmSetupParameter())
            {
                frm.Show();
                Press(Ui.Named<Button>(frm, "button1"));
            }
            Assert.True(added);
            Assert.Contains("确定删除参数 批号 ?", Ui.Messages);
            Assert.DoesNotContain(ModelDataParameter.BaseDataSetup.QueryParameter, p => p.EnglishName == name);
        }

        [Fact]
        public void SetupParameterShowsTheConnectionOnlyForThePassword()
        {
            using (var frm = new FrmSetupParameter())
            {
                frm.Show();
                var sql = Ui.Named<TextBox>(frm, "textSqlStr");
                string shown = sql.Text;
                Ui.OnForm = f => f.Text == "请输入密码:" && Enter(f, "wrong");
                Press(Ui.Named<Button>(frm, "button2"));
                Assert.Equal(shown, sql.Text);
                Assert.False(Ui.Named<Button>(frm, "button3").Visible);
                Ui.OnForm = f => f.Text == "请输入密码:" && Enter(f, "YOUR_PASSWORD");
                Press(Ui.Named<Button>(frm, "button2"));
                Assert.Equal(TestEnv.Conn, sql.Text);
                Assert.True(Ui.Named<Button>(frm, "button3").Visible);
                Assert.False(Ui.Named<Button>(frm, "button2").Visible);
            }
        }

        [Fact]
        public void GridExportsToAnExcelFileWithItsRows()
        {
            string path = Path.Combine(Path.GetTempPath(), "uninvoiced-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var frm = OpenUninvoiced(out var grid))
            {
                Ui.SavePath = path;
                Ui.Item(frm, "导出汇总到ExcelToolStripMenuItem").PerformClick();
                Assert.Contains("导出成功", Ui.Messages);
                var sheet = new HSSFWorkbook(new MemoryStream(File.ReadAllBytes(path))).GetSheetAt(0);
                var head = sheet.GetRow(0).Cells.Select(c => c.StringCellValue).ToList();
                int col = head.IndexOf("单据编号");
                var orders = Enumerable.Range(1, sheet.LastRowNum).Select(i => sheet.GetRow(i).GetCell(col).StringCellValue).Where(a => a != "");
                Assert.Equal(Column(grid, "DgvcOrderNo"), orders);
                Assert.Contains("含税金额", head);
            }
            File.Delete(path);
        }

        [Fact]
        public void GridLayoutIsSavedAndAppliedOnReopen()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GridLayout.json");
            var frm = OpenUninvoiced(out var grid);
            try
            {
                Ui.OnForm = f =>
                {
                    if (!(f is FrmGridSet)) return false;
                    var list = Ui.Find<CheckedListBox>(f);
                    var names = list.Items.Cast<DataGridViewColumn>().Select(c => c.Name).ToList();
                    list.SetItemChecked(names.IndexOf("DgvcBusinessCode"), false);
                    list.SelectedIndex = names.IndexOf("DgvcTaxAmount");
                    Ui.Find<Button>(f, b => b.Text == "上移").PerformClick();
                    Ui.Find<Button>(f, b => b.Text == "确定").PerformClick();
                    return true;
                };
                Ui.Item(frm, "SetHZDGV").PerformClick();
                frm.Close();
                frm = OpenUninvoiced(out grid);
                Assert.False(grid.Columns["DgvcBusinessCode"].Visible);
                Assert.Equal(grid.Columns["DgvcTax"].DisplayIndex - 1, grid.Columns["DgvcTaxAmount"].DisplayIndex);
            }
            finally
            {
                frm.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void SaleOutListPagesForwardAndBack()
        {
            using (var frm = OpenUninvoiced(out var grid))
            {
                var index = Ui.Field<ToolStripTextBox>(frm, "txtPageIndex");
                Ui.Field<ToolStripComboBox>(frm, "listPageSize").SelectedIndex = 0; // 50 a page
                Ui.Pump(() => grid.Rows.Count == 50);
                var first = Column(grid, "DgvcOrderNo");
                Ui.Field<ToolStripButton>(frm, "btnNextPage").PerformClick();
                Ui.Pump(() => !Column(grid, "DgvcOrderNo").Intersect(first).Any());
                Assert.Equal("2", index.Text);
                Ui.Field<ToolStripButton>(frm, "btnUpPage").PerformClick();
                Ui.Pump(() => Column(grid, "DgvcOrderNo").OrderBy(a => a).SequenceEqual(first.OrderBy(a => a)));
                Assert.Equal("1", index.Text);
            }
        }

        [Fact]
        public void TickBoxClicksLoadTheLinesAndTotals()
        {
            using (var frm = OpenUninvoiced(out var grid))
            {
                decimal amount = 0;
                foreach (int row in new[] { 0, 1 })
                {
                    var box = grid.GetCellDisplayRectangle(0, row, false);
                    Ui.Click(grid, new System.Drawing.Point(box.X + box.Width / 2, box.Y + box.Height / 2));
                    amount += decimal.Parse(grid.Rows[row].Cells["DgvcAmount"].Value.ToString());
                    Assert.StartsWith(row + 1 + " 金额:" + amount + " ", Ui.Field<ToolStripLabel>(frm, "LabOrderNum").Text);
                }
                Assert.Equal(Column(grid, "DgvcOrderNo").Take(2), Column(Ui.Named<DataGridView>(frm, "DgvDataListDt"), "DgvcDtOrderNo").Distinct());
            }
        }

        [Fact]
        public void SetupParameterSavesWithTheShippedSettings()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlSetupBaseData.xml");
            byte[] before = File.ReadAllBytes(file);
            try
            {
                using (var frm = new FrmSetupParameter())
                {
                    frm.Show();
                    Ui.Named<ComboBox>(frm, "CbxPrinterName").Text = "PDF";
                    Ui.Named<ComboBox>(frm, "SizeList").Text = "A4";
                    Ui.Named<Button>(frm, "btnSave").PerformClick();
                }
                Assert.Contains("修改成功", Ui.Messages);
            }
            finally
            {
                File.WriteAllBytes(file, before);
            }
        }
    }
}
