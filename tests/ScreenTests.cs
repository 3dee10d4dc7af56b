/*
 * Drives the program's windows as a user would: it types into fields, clicks buttons, grid cells
 * and menu items, and answers each dialog through Ui.OnForm, which is always set before the action
 * that opens the dialog. Messages the program shows collect in Ui.Messages and errors in
 * Ui.Errors, and the asserts read both lists afterwards. Small helpers open the sale-out list,
 * make a pending order's row or a goods line current, and split a line through an editor's menu,
 * returning the pending orders saved for the sale-out order. Tests that change shared settings,
 * files or pending orders restore or delete them in finally blocks.
 */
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
        /// <summary>
        /// xUnit builds a new instance for each test, so both lists are emptied before every test
        /// and its asserts see only its own messages.
        /// </summary>
        public ScreenTests() { Ui.Start(); Ui.Messages.Clear(); Ui.Errors.Clear(); }

        /// <summary>Types text into the first text box of a dialog and presses its OK button.</summary>
        static bool Enter(Form f, string text, string ok = "确定")
        {
            Ui.Find<TextBox>(f).Text = text;
            Ui.Find<Button>(f, b => b.Text == ok).PerformClick();
            // Returning true marks the dialog as handled, which lets a handler be written as a
            // type or title check followed by && Enter(...).
            return true;
        }

        /// <summary>Brings the tab page of a button to the front and clicks it.</summary>
        static void Press(Button b)
        {
            // The casts require the button to sit directly on a TabPage inside a TabControl; the
            // page is selected first because PerformClick does nothing on a button that cannot be
            // selected.
            var page = (TabPage)b.Parent;
            ((TabControl)page.Parent).SelectedTab = page;
            b.PerformClick();
        }

        /// <summary>Opens the sale-out list and searches it as the user does.</summary>
        static FrmOrderUninvoiced OpenUninvoiced(out DataGridView grid)
        {
            var frm = new FrmOrderUninvoiced();
            frm.Show();
            // The out parameter is copied into g because a lambda cannot capture an out parameter,
            // and the wait below needs the grid.
            var g = grid = Ui.Named<DataGridView>(frm, "DgvDataList");
            Ui.Named<Button>(frm, "btnQuery").PerformClick();
            // The wait ends only once the query has put rows into the grid, so callers can read it
            // straight away.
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
            // The window is returned still open, so each test decides whether it has to be hidden.
            Ui.Named<Button>(login, "BtnUserLogin").PerformClick();
            return login;
        }

        static List<string> Column(DataGridView grid, string name) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[name].Value?.ToString()).ToList();

        /// <summary>Waits for the pending order's row in 待处理单据 and makes it the current one.</summary>
        static void Choose(DataGridView grid, string fpqqlsh)
        {
            Ui.Pump(() => Column(grid, "DgvcFpqqlsh").Contains(fpqqlsh));
            // This makes the row current, as a click on it would, before the screen's buttons act
            // on the current order.
            grid.CurrentCell = Row(grid, fpqqlsh).Cells["DgvcFpqqlsh"];
        }

        /// <summary>
        /// Only the trailing new-entry row is left out of Column, so its indexes match grid.Rows;
        /// an fpqqlsh that is not listed gives -1 and an out-of-range exception.
        /// </summary>
        static DataGridViewRow Row(DataGridView grid, string fpqqlsh) => grid.Rows[Column(grid, "DgvcFpqqlsh").IndexOf(fpqqlsh)];

        /// <summary>Clicks the middle of a grid cell, as the mouse does.</summary>
        static void ClickCell(DataGridView grid, int column, int row)
        {
            // With cutOverflow false, a partly visible cell still gives its whole rectangle, so
            // the centre point is the middle of the full cell.
            var cell = grid.GetCellDisplayRectangle(column, row, false);
            Ui.Click(grid, new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
        }

        [Fact]
        public void LoginStopsAtTheLicenceCheck()
        {
            // The flags and the connection string are cleared so the assert can show that a
            // refused licence left the connection unset; TestEnv.Grant in finally keeps later
            // tests from starting in this state.
            ModelDataParameter.IsMadeInvoice = ModelDataParameter.IsAutomaticInvoice = false;
            ModelDataParameter.SqlConnectString = null;
            try
            {
                LogIn().Hide();
                // Exactly one message may start with the unregistered notice, so the login must
                // not also report other failures.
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
            // The list is cleared first, so the NotEmpty assert proves that this login loaded it.
            ModelDataParameter.SpflbmList = null;
            var login = LogIn();
            // A login that failed is only hidden: closing it would end the process.
            if (!login.IsOpen) login.Hide();
            // DialogResult OK is the login's success, whether the window is still open or already
            // hidden.
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.NotEmpty(ModelDataParameter.SpflbmList);
            Assert.Equal("Us000000001", ModelDataParameter.ModelUser.UserId);
        }

        [Fact]
        public void MainMenuOpensEachScreen()
        {
            // The types are in menu order, because the loop walks each top menu's items in turn
            // and the assert compares the sequences.
            var expected = new[] { typeof(FrmOrderUninvoiced), typeof(FrmOrderPretreatment), typeof(FrmDownloadFalse), typeof(FrmOrderJXInvoiced), typeof(FrmAutoJXInvoice),
                typeof(FrmAutomaticInvoice), typeof(FrmAutomaticFailed), typeof(FrmAutomaticSetup), typeof(FrmUpGoodsList), typeof(FrmGoodsRatePolicyDetail),
                typeof(FrmApiAuthentication), typeof(FrmSetupParameter), typeof(FrmUserEdit) };
            var main = new FrmMain();
            var opened = new List<Form>();
            try
            {
                main.Show();
                // Only the goods-code prompt is answered; YP001 lets the goods-policy item open
                // its screen.
                Ui.OnForm = f => f.Text == "请输入商品编号:" && Enter(f, "YP001");
                foreach (var item in main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(t => t.DropDownItems.Cast<ToolStripItem>()))
                {
                    // Comparing the open forms before and after each click finds what that item
                    // opened; items that open nothing add nothing.
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    item.PerformClick();
                    Ui.Wait(50);
                    opened.AddRange(Application.OpenForms.Cast<Form>().Except(before));
                }
                Assert.Equal(expected, opened.Select(f => f.GetType()));
                // The goods list loads from the database on opening.
                var goods = Ui.Named<DataGridView>(opened.OfType<FrmUpGoodsList>().Single(), "DgvDataList");
                // The goods list is waited for with a limit of 10000, longer than for the other
                // screens.
                Ui.Pump(() => goods.Rows.Count > 0, 10000);
                // One more second lets late errors from the loading reach Ui.Errors before it is
                // checked.
                Ui.Wait(1000);
                Assert.Empty(Ui.Errors);
                Assert.DoesNotContain(Ui.Messages, m => m.Contains("错误") || m.Contains("失败"));
            }
            finally
            {
                // Every form opened by the menu is closed, even after a failed assert.
                opened.ForEach(f => f.Close());
                main.Close();
            }
        }

        [Fact]
        public void PendingOrderSplitsByTheAmountTyped()
        {
            // part starts as null so the cleanup can tell whether the split got as far as making a
            // second order.
            string fpqqlsh = BusinessTests.MakePending("XSA0000021"), part = null;
            var frm = new FrmOrderPretreatment();
            try
            {
                frm.Show();
                var grid = Ui.Named<DataGridView>(frm, "DgvDataList");
                Choose(grid, fpqqlsh);
                // The amount prompt is answered with 150, the limit for the part split off.
                Ui.OnForm = f => f is FrmInputField && Enter(f, "150");
                Ui.Item(frm, "BtnSplittingAmount").PerformClick();
                // The new order's fpqqlsh is the last space-separated word of the single save
                // message.
                part = Assert.Single(Ui.Messages, m => m.StartsWith("单据保存成功")).Split(' ').Last();
                Ui.Pump(() => Column(grid, "DgvcFpqqlsh").Contains(part));
                // The cache is cleared so both details are read again after the split, not from
                // the copies cached before it.
                FunCache.RemoveAllCache("OrderPretreatmentDetail");
                // 10 x 13.56 fits whole, then one 9.04 unit of the second line.
                Assert.Equal(144.64m, new BllOrderPretreatment().CacheOrderPretreatmentDetail(part).DataModel.TaxAmount);
                // What remains on the original order: 144.64 split off and 81.36 kept make 226.00,
                // the order's whole tax amount.
                Assert.Equal(81.36m, new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh).DataModel.TaxAmount);
            }
            finally
            {
                frm.Close();
                // The null filter drops part when the split never set it.
                new BllOrderPretreatment().DltOrderPretreatmentBll(new[] { fpqqlsh, part }.Where(a => a != null).Select(a => new ModelTask { OrderNo = a }).ToList());
            }
        }

        [Fact]
        public void GridSortsByAColumnHeaderClick()
        {
            using (var frm = OpenUninvoiced(out var grid))
            {
                // Row index -1 is the column header row, so the click lands on the header of the
                // order number column.
                var header = grid.GetCellDisplayRectangle(grid.Columns["DgvcOrderNo"].Index, -1, false);
                var center = new System.Drawing.Point(header.X + header.Width / 2, header.Y + header.Height / 2);
                // The rows are read before any click, so both asserts compare against the unsorted
                // list.
                var rows = Column(grid, "DgvcOrderNo");
                Ui.Click(grid, center);
                // The first click sorts ascending and the second descending, both by ordinal
                // string comparison.
                Assert.Equal(rows.OrderBy(a => a, StringComparer.Ordinal), Column(grid, "DgvcOrderNo"));
                Ui.Click(grid, center);
                Assert.Equal(rows.OrderByDescending(a => a, StringComparer.Ordinal), Column(grid, "DgvcOrderNo"));
            }
        }

        [Fact]
        public void SetupParameterEditsQueryParameters()
        {
            // A name taken from the clock keeps this parameter apart from any left behind by an
            // earlier run.
            string name = "Col" + DateTime.Now.Ticks % 1000000;
            bool added = false;
            // BeginInvoke always returns a non-null result, so the dialog counts as handled as
            // soon as its type matches and the work runs later from the message loop.
            Ui.OnForm = f => f is FrmQueryParameterSetting && f.BeginInvoke((Action)(() =>
            {
                // Run from the message loop, not from Ui's tick: the delete asks first and Ui answers only outside its tick.
                try
                {
                    // The first two text boxes take the English and Chinese names, the two fields
                    // the added check reads.
                    var boxes = Ui.Find<FlowLayoutPanel>(f).Controls.OfType<TextBox>().ToList();
                    boxes[0].Text = name;
                    boxes[1].Text = "批号";
                    Ui.Find<Button>(f, b => b.Text == "保存").PerformClick();
                    // added records whether the save put the new parameter, with type 未开发票参数, into
                    // the shared settings.
                    added = ModelDataParameter.BaseDataSetup.QueryParameter.Any(p => p.EnglishName == name && p.ChinaName == "批号" && p.ParameterType == "未开发票参数");
                    var grid = Ui.Find<DataGridView>(f);
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name);
                    // A click 5 pixels inside the new row's first cell selects that row before the
                    // delete.
                    Ui.Click(grid, grid.GetCellDisplayRectangle(0, row.Index, false).Location + new System.Drawing.Size(5, 5));
                    Ui.Find<Button>(f, b => b.Text == "删除").PerformClick();
                }
                finally
                {
                    // The dialog is closed even when a step throws, so it can never stay open
                    // after the test.
                    f.Close();
                }
            })) != null;
            using (var frm = new FrmSetupParameter())
            {
                frm.Show();
                // button1 opens the query-parameter dialog that the handler above fills, saves and
                // deletes from.
                Press(Ui.Named<Button>(frm, "button1"));
            }
            Assert.True(added);
            // The delete's confirmation question ends up in Ui.Messages with the parameter's
            // Chinese name in it.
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
                // A wrong password must leave the text unchanged and button3 hidden.
                Ui.OnForm = f => f.Text == "请输入密码:" && Enter(f, "wrong");
                Press(Ui.Named<Button>(frm, "button2"));
                Assert.Equal(shown, sql.Text);
                Assert.False(Ui.Named<Button>(frm, "button3").Visible);
                Ui.OnForm = f => f.Text == "请输入密码:" && Enter(f, "YOUR_PASSWORD");
                Press(Ui.Named<Button>(frm, "button2"));
                // After the accepted password, the box shows the test connection string, button3
                // appears and button2 is hidden.
                Assert.Equal(TestEnv.Conn, sql.Text);
                Assert.True(Ui.Named<Button>(frm, "button3").Visible);
                Assert.False(Ui.Named<Button>(frm, "button2").Visible);
            }
        }

        [Fact]
        public void GridExportsToAnExcelFileWithItsRows()
        {
            // A GUID in the name keeps each run's export file apart.
            string path = Path.Combine(Path.GetTempPath(), "uninvoiced-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var frm = OpenUninvoiced(out var grid))
            {
                // The path is set before the click that asks where to save.
                Ui.SavePath = path;
                Ui.Item(frm, "导出汇总到ExcelToolStripMenuItem").PerformClick();
                Assert.Contains("导出成功", Ui.Messages);
                var sheet = new HSSFWorkbook(new MemoryStream(File.ReadAllBytes(path))).GetSheetAt(0);
                var head = sheet.GetRow(0).Cells.Select(c => c.StringCellValue).ToList();
                int col = head.IndexOf("单据编号");
                // LastRowNum is the zero-based index of the last row, so rows 1 to LastRowNum are
                // all rows below the header; rows with an empty order cell are dropped.
                var orders = Enumerable.Range(1, sheet.LastRowNum).Select(i => sheet.GetRow(i).GetCell(col).StringCellValue).Where(a => a != "");
                Assert.Equal(Column(grid, "DgvcOrderNo"), orders);
                Assert.Contains("含税金额", head);
            }
            // The file is deleted after the form is disposed.
            File.Delete(path);
        }

        [Fact]
        public void GridLayoutIsSavedAndAppliedOnReopen()
        {
            // The layout file is deleted in finally so later openings of the list use the default
            // layout.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GridLayout.json");
            var frm = OpenUninvoiced(out var grid);
            try
            {
                Ui.OnForm = f =>
                {
                    if (!(f is FrmGridSet)) return false;
                    var list = Ui.Find<CheckedListBox>(f);
                    // The checked list's items are the grid's columns, so their names give the
                    // indexes to tick and select.
                    var names = list.Items.Cast<DataGridViewColumn>().Select(c => c.Name).ToList();
                    list.SetItemChecked(names.IndexOf("DgvcBusinessCode"), false);
                    list.SelectedIndex = names.IndexOf("DgvcTaxAmount");
                    // Moving 含税金额 up one place puts it just before DgvcTax, which the assert after
                    // reopening checks.
                    Ui.Find<Button>(f, b => b.Text == "上移").PerformClick();
                    Ui.Find<Button>(f, b => b.Text == "确定").PerformClick();
                    return true;
                };
                Ui.Item(frm, "SetHZDGV").PerformClick();
                frm.Close();
                // The list is closed and opened again, so the hidden column and the new order can
                // only come from the saved layout.
                frm = OpenUninvoiced(out grid);
                Assert.False(grid.Columns["DgvcBusinessCode"].Visible);
                Assert.Equal(grid.Columns["DgvcTax"].DisplayIndex - 1, grid.Columns["DgvcTaxAmount"].DisplayIndex);
            }
            finally
            {
                // frm is by now the reopened list, and the first one is already closed.
                frm.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void GoodsPolicyOpensForTheCodeTyped()
        {
            var main = new FrmMain();
            var item = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(t => t.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "商品优惠政策");
            // The handler types the code and the menu item is clicked; a code that opens no policy
            // window gives null.
            FrmGoodsRatePolicyDetail Open(string code)
            {
                Ui.OnForm = f => f.Text == "请输入商品编号:" && Enter(f, code);
                item.PerformClick();
                return Application.OpenForms.OfType<FrmGoodsRatePolicyDetail>().SingleOrDefault();
            }
            try
            {
                main.Show();
                foreach (var (code, policy) in new[] { ("YP002", "按3%简易征收"), ("YP003", "按5%简易征收") })
                {
                    var detail = Open(code);
                    Assert.Equal(code, Ui.Named<TextBox>(detail, "TxtGoodsCode").Text);
                    Ui.Named<ComboBox>(detail, "CbxYhRate").Text = policy;
                    Ui.Named<Button>(detail, "BtnSave").PerformClick();
                    // A successful save hides the detail window.
                    Assert.False(detail.Visible);
                }
                var saved = new BllGoods().GetGoodsRatePolicyListBll(99, "", "", 1, 100).DataList;
                // The two policies saved as rates of 0.03 and 0.05, one for each goods code.
                Assert.Equal(0.03m, saved.Single(a => a.GoodsCode == "YP002").YhRate);
                Assert.Equal(0.05m, saved.Single(a => a.GoodsCode == "YP003").YhRate);

                // Opened again, the goods shows its saved policy; an unknown code opens nothing.
                var again = Open("YP002");
                Assert.Equal("按3%简易征收", Ui.Named<ComboBox>(again, "CbxYhRate").Text);
                again.Close();
                // An unknown code opens no window and reports the code in a message instead.
                Assert.Null(Open("NOSUCH"));
                Assert.Contains("商品编号不存在:NOSUCH", Ui.Messages);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void RegistrationSettingsShowTheShippedAddress()
        {
            using (var frm = new FrmWebRegrist())
            {
                frm.Show();
                Assert.Equal("127.0.0.1", Ui.Named<TextBox>(frm, "txtRegristIp").Text);
                Assert.Equal("8899", Ui.Named<TextBox>(frm, "txtRegristPost").Text);
            }
            // Opening the registration settings shows no message.
            Assert.Empty(Ui.Messages);
        }

        /// <summary>Makes the line of the goods current, as the right-click before the grid's menu does.</summary>
        static void Pick(DataGridView grid, string goodsId)
        {
            // The row is looked up again on each call because the grid can be reloaded while the
            // wait runs.
            Func<DataGridViewRow> row = () => grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["DgvcDtGoodsId"].Value == goodsId);
            Ui.Pump(() => row() != null);
            // The goods name cell is made current, so the split or move acts on this line.
            grid.CurrentCell = row().Cells["DgvcDtGoodsName"];
        }

        /// <summary>Issues each pending order of a sale-out order on the Zy stand-in.</summary>
        static void IssueEach(List<TableOrderPretreatmentMt> parts)
        {
            // RunTask issues on the platform that ApiType selects, so it is set to ZyApi first.
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
            parts.ForEach(p => Assert.True(ZyTests.RunTask(p.Fpqqlsh).Success, p.Fpqqlsh));
        }

        /// <summary>Splits the line of the goods in an order editor through its menu item, then reads the pending orders of the sale-out order.</summary>
        static List<TableOrderPretreatmentMt> SplitLine(Form editor, string goodsId, string menu, string value, string orderNo)
        {
            editor.Show();
            Pick(Ui.Named<DataGridView>(editor, "DgvDataList"), goodsId);
            Ui.OnForm = f => f is FrmInputField && Enter(f, value);
            Ui.Field<ToolStripMenuItem>(editor, menu).PerformClick();
            // The editor must report a successful save before the pending orders are read.
            Assert.Contains("单据保存成功,请在待处理订单选择开票", Ui.Messages);
            return BusinessTests.PendingOf(orderNo);
        }

        [Fact]
        public void OrderEditSplitsOffTheAmountTypedOnALine()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000121");
            // 30.00 of the line of 4 at 18.00 is 1.666667 of it.
            var parts = SplitLine(new FrmOrderPretreatmentEdit(fpqqlsh), "SP0000001", "BtnSplittingAmount", "30", "XSA0000121");
            // The part split off holds the single line that was cut.
            var line = parts.Single(p => p.Fpqqlsh != fpqqlsh).OrderDt.Single();
            // 33.90 is 30.00 with a 13% tax, since 30.00 × 1.13 = 33.90.
            Assert.Equal((30.00m, 33.90m), (line.Amount, line.TaxAmount));
            // The split must not change the sale-out order's total of 126.56.
            Assert.Equal(126.56m, parts.Sum(p => p.TaxAmount));
            // Each part's tax amount must equal the sum of the old records it keeps.
            Assert.All(parts, p => Assert.Equal(p.TaxAmount, p.OrderOldData.Sum(x => x.TaxAmount)));
            IssueEach(parts);
        }

        [Fact]
        public void UserDefinedEditSplitsByAmountBeforeItsSave()
        {
            // Splitting 60 off the SP0000002 line: the part has 5 units at 13.56 with tax, which
            // is 67.80, and that is 60.00 before a 13% tax.
            var parts = SplitLine(new FrmOrderUserPretreatmentEdit(BusinessTests.Tasks("XSA0000122")), "SP0000002", "按金额拆分ToolStripMenuItem", "60", "XSA0000122");
            Assert.Contains(parts, p => p.OrderDt.Count == 1 && p.OrderDt[0].Num == 5 && p.TaxAmount == 67.80m);
            Assert.Equal(169.50m, parts.Sum(p => p.TaxAmount));
            IssueEach(parts);
            // An order without lines loads nothing, and 保存 then does nothing.
            using (var empty = new FrmOrderUserPretreatmentEdit(new List<ModelTask> { new ModelTask { OrderNo = "XSA9999999" } }))
            {
                empty.Show();
                Ui.Field<ToolStripButton>(empty, "BtnOrderSaveToMx").PerformClick();
                Assert.Empty(BusinessTests.PendingOf("XSA9999999"));
            }
        }

        [Fact]
        public void UserDefinedEditSplitsByQuantityBeforeItsSave()
        {
            var parts = SplitLine(new FrmOrderUserPretreatmentEdit(BusinessTests.Tasks("XSA0000123", "XSA0000124")), "SP0000001", "按数量拆分ToolStripMenuItem", "2", "XSA0000123");
            // A line of 6 split by 2 gives one part with 2 units and one with 4.
            Assert.Equal(new[] { 2m, 4m }, parts.Select(p => p.OrderDt.Single(x => x.GoodsId == "SP0000001").Num).OrderBy(x => x));
            // The saved orders hold both sale-out orders: 6 x 20.34 and 12 x 9.04.
            Assert.Equal(230.52m, parts.Union(BusinessTests.PendingOf("XSA0000124")).GroupBy(p => p.Fpqqlsh).Sum(g => g.First().TaxAmount));
        }

        [Fact]
        public void DiscountedOrderSavesThenSplitsByAmountAndByCount()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000125");
            var edit = new FrmOrderPretreatmentEdit(fpqqlsh);
            edit.Show();
            var lines = Ui.Named<DataGridView>(edit, "DgvDataList");
            // 国药准字 adds its column, and a second click takes it away.
            Ui.Field<ToolStripButton>(edit, "GYZZ").PerformClick();
            Assert.True(lines.Columns.Contains("DGVCGYZZ"));
            Ui.Field<ToolStripButton>(edit, "GYZZ").PerformClick();
            Assert.False(lines.Columns.Contains("DGVCGYZZ"));
            Pick(lines, "SP0000002");
            // 30 is entered for the selected line, then 10 for the discount, and
            // BtnSetOrderZkAmount allocates the amount before the save.
            Ui.OnForm = f => f is FrmInputField && Enter(f, "30");
            Ui.Field<ToolStripButton>(edit, "BtnSetTaxAmount").PerformClick();
            Ui.OnForm = f => f is FrmInputField && Enter(f, "10");
            Ui.Field<ToolStripMenuItem>(edit, "TsBtnDiscount").PerformClick();
            Ui.Field<ToolStripButton>(edit, "BtnSetOrderZkAmount").PerformClick();
            Ui.Field<ToolStripButton>(edit, "BtnOrderSaveToMx").PerformClick();
            Assert.Contains("单据保存成功,请在待处理订单选择开票", Ui.Messages);

            var frm = new FrmOrderPretreatment();
            try
            {
                frm.Show();
                var grid = Ui.Named<DataGridView>(frm, "DgvDataList");
                Choose(grid, fpqqlsh);
                // A limit of 500.00 cuts the first discounted line (30 x 20.34 less its share).
                Ui.OnForm = f => f is FrmInputField && Enter(f, "500");
                Ui.Item(frm, "BtnSplittingAmount").PerformClick();
                // The amount split's message carries the new part's fpqqlsh as its last word.
                string part = Assert.Single(Ui.Messages, m => m.StartsWith("单据保存成功,请在待处理订单选择开票 LSH")).Split(' ').Last();
                Ui.Pump(() => Column(grid, "DgvcFpqqlsh").Contains(part));
                Choose(grid, fpqqlsh);
                // The count split's prompt is titled 按明细拆分 and confirmed with OK; 1 is the number
                // typed.
                Ui.OnForm = f => f.Text == "按明细拆分" && Enter(f, "1", "OK");
                Ui.Item(frm, "按条目数拆分ToolStripMenuItem").PerformClick();
            }
            finally
            {
                frm.Close();
            }
            var parts = BusinessTests.PendingOf("XSA0000125");
            // The amount split and then the count split leave four pending orders for the sale-out
            // order.
            Assert.Equal(4, parts.Count);
            // Together the parts keep the order's total of 949.50.
            Assert.Equal(949.50m, parts.Sum(p => p.TaxAmount));
            BusinessTests.RecordsAddUp(parts);
        }

        [Fact]
        public void DiscountedLineMovedWholeByAnAmountSplitTakesItsDiscount()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000127");
            var edit = new FrmOrderPretreatmentEdit(fpqqlsh);
            edit.Show();
            Pick(Ui.Named<DataGridView>(edit, "DgvDataList"), "SP0000001");
            // The discount-documents picker closed with × leaves the editor usable and opens again.
            int shown = 0;
            // The picker is opened and closed twice, so a picker closed once must not stop the
            // editor or the second opening.
            for (int i = 0; i < 2; i++)
            {
                Ui.OnForm = f => { if (!(f is FrmInputOrder)) return false; shown++; f.Close(); return true; };
                Ui.Field<ToolStripButton>(edit, "TsBtnChoseOrder").PerformClick();
                Assert.True(edit.Enabled);
            }
            Assert.Equal(2, shown);
            Ui.OnForm = f => f is FrmInputField && Enter(f, "30");
            Ui.Field<ToolStripButton>(edit, "BtnSetTaxAmount").PerformClick();
            // A split before the 30.00 is allocated is refused, as the save is.
            Ui.OnForm = f => f is FrmInputField && Enter(f, "1");
            Ui.Field<ToolStripMenuItem>(edit, "BtnSplittingNum").PerformClick();
            // The refusal is reported while part of the 30.00 is still unallocated.
            Assert.Contains("已设置折扣金额未分配完，无法提交订单", Ui.Messages);
            Ui.Field<ToolStripButton>(edit, "BtnSetOrderZkAmount").PerformClick();
            Ui.Field<ToolStripButton>(edit, "BtnOrderSaveToMx").PerformClick();
            // 300.00 takes the first line (305.10 less its share of the 30.00) whole, with its discount line.
            Assert.True(new BllOrderPretreatment().OrderPretreatmentSplittingMtBll(fpqqlsh, 300).Success);
            var parts = BusinessTests.PendingOf("XSA0000127");
            Assert.Equal(614.10m, parts.Sum(p => p.TaxAmount));
            // Each part's total must equal the sum of its lines, discount lines included.
            Assert.All(parts, p => Assert.Equal(p.TaxAmount, p.OrderDt.Sum(d => d.TaxAmount)));
            IssueEach(parts);
        }

        [Fact]
        public void UserDefinedEditKeepsTheOldRecordsOfMovedLines()
        {
            // Moving SP0000004 up and SP0000001 down changes the line order before the split or
            // save.
            Func<string, Form> moved = orderNo =>
            {
                var edit = new FrmOrderUserPretreatmentEdit(BusinessTests.Tasks(orderNo));
                edit.Show();
                Pick(Ui.Named<DataGridView>(edit, "DgvDataList"), "SP0000004");
                Ui.Field<ToolStripMenuItem>(edit, "向上移动当前行ToolStripMenuItem").PerformClick();
                Pick(Ui.Named<DataGridView>(edit, "DgvDataList"), "SP0000001");
                Ui.Field<ToolStripMenuItem>(edit, "向下移动当前行ToolStripMenuItem").PerformClick();
                return edit;
            };
            var parts = SplitLine(moved("XSA0000128"), "SP0000001", "按数量拆分ToolStripMenuItem", "2", "XSA0000128");
            // The second sale-out order is only saved, not split.
            Ui.Field<ToolStripButton>(moved("XSA0000129"), "BtnOrderSaveToMx").PerformClick();
            Assert.Contains("保存成功,请到待处理查看", Ui.Messages);
            parts.AddRange(BusinessTests.PendingOf("XSA0000129"));
            // Two parts come from the split order and one from the order that was only saved.
            Assert.Equal(3, parts.Count);
            // For each line, the old records with the same SortId must add up to its tax amount,
            // so a moved line keeps its own records.
            Assert.All(parts.SelectMany(p => p.OrderDt.Select(d => (d, p.OrderOldData.Where(x => x.SortId == d.SortId).ToList()))),
                a => Assert.Equal(a.d.TaxAmount, a.Item2.Sum(x => x.TaxAmount)));
        }

        [Fact]
        public void SaleOutListPagesForwardAndBack()
        {
            using (var frm = OpenUninvoiced(out var grid))
            {
                var index = Ui.Field<ToolStripTextBox>(frm, "txtPageIndex");
                Ui.Field<ToolStripComboBox>(frm, "listPageSize").SelectedIndex = 0; // 50 a page
                // The wait ends only when the page holds exactly 50 rows.
                Ui.Pump(() => grid.Rows.Count == 50);
                var first = Column(grid, "DgvcOrderNo");
                Ui.Field<ToolStripButton>(frm, "btnNextPage").PerformClick();
                // The next page is loaded once none of the first page's orders are still shown.
                Ui.Pump(() => !Column(grid, "DgvcOrderNo").Intersect(first).Any());
                Assert.Equal("2", index.Text);
                Ui.Field<ToolStripButton>(frm, "btnUpPage").PerformClick();
                // Going back must show the first page's orders again; they are compared sorted,
                // since the display order may differ.
                Ui.Pump(() => Column(grid, "DgvcOrderNo").OrderBy(a => a).SequenceEqual(first.OrderBy(a => a)));
                Assert.Equal("1", index.Text);
            }
        }

        [Fact]
        public void TickBoxClicksLoadTheLinesAndTotals()
        {
            using (var frm = OpenUninvoiced(out var grid))
            {
                // 单据待处理 with nothing ticked asks for a selection and makes nothing.
                Ui.Messages.Clear();
                Ui.Item(frm, "TsBtnGdvOrderPretreatment").PerformClick();
                // With nothing ticked, the only message is the request to select orders.
                Assert.Equal(new[] { "请选择单据" }, Ui.Messages);
                decimal amount = 0;
                foreach (int row in new[] { 0, 1 })
                {
                    // Column 0 is the tick column; each click ticks one more row.
                    ClickCell(grid, 0, row);
                    amount += decimal.Parse(grid.Rows[row].Cells["DgvcAmount"].Value.ToString());
                    // The label shows the ticked count, then the running sum of the amounts, e.g.
                    // "2 金额:" followed by both rows' amounts added.
                    Assert.StartsWith(row + 1 + " 金额:" + amount + " ", Ui.Field<ToolStripLabel>(frm, "LabOrderNum").Text);
                }
                // The detail grid shows lines of the two ticked orders only.
                Assert.Equal(Column(grid, "DgvcOrderNo").Take(2), Column(Ui.Named<DataGridView>(frm, "DgvDataListDt"), "DgvcDtOrderNo").Distinct());
            }
        }

        [Fact]
        public void PendingListCountsOnlyTheTickedOrders()
        {
            var mine = new[] { "XSA000000049", "XSA000000050", "XSA000000051" }.Select(o => BusinessTests.MakePending(o)).ToList();
            var frm = new FrmOrderPretreatment();
            try
            {
                frm.Show();
                var grid = Ui.Named<DataGridView>(frm, "DgvDataList");
                // All three orders have to be listed before any click.
                Ui.Pump(() => mine.All(Column(grid, "DgvcFpqqlsh").Contains));
                void Click(string fpqqlsh, string column) => ClickCell(grid, grid.Columns[column].Index, Row(grid, fpqqlsh).Index);
                // Only the second and third orders are ticked.
                Click(mine[1], "CheckBoxOrder");
                Click(mine[2], "CheckBoxOrder");
                // Two clicks into a ticked and into an unticked row's 客户名称 start an edit, which ends unchanged on the next click.
                foreach (var cell in new[] { mine[1], mine[1], mine[0], mine[0], mine[2] }) Click(cell, "DgvcGhdwmch");
                // The sum covers the two ticked orders; the first order stays unticked.
                decimal taxAmount = mine.Skip(1).Sum(a => decimal.Parse(Row(grid, a).Cells["DgvcTaxAmount"].Value.ToString()));
                Assert.StartsWith("已选择单据:2条", Ui.Field<ToolStripLabel>(frm, "ShowMsg").Text);
                // The label's amount is rounded to 2 places.
                Assert.EndsWith(" 含税金额:" + Math.Round(taxAmount, 2), Ui.Field<ToolStripLabel>(frm, "ShowMsg").Text);
                Assert.Equal(mine.Skip(1), Column(Ui.Named<DataGridView>(frm, "DgvDataListDt"), "DgvcDtFpqqlsh"));
                // The Rt grid's values are trimmed before they are compared with the fpqqlsh
                // values.
                Assert.Equal(mine.Skip(1), Column(Ui.Named<DataGridView>(frm, "DgvDataListRt"), "DgvcRtFpqqlsh").Select(a => a.Trim()));
            }
            finally
            {
                frm.Close();
                new BllOrderPretreatment().DltOrderPretreatmentBll(mine.Select(a => new ModelTask { OrderNo = a }).ToList());
            }
        }

        [Fact]
        public void InvoicingEditorRepricesAnEditedQuantity()
        {
            // The list doubles as the argument for deleting the order in finally.
            var mine = new List<ModelTask> { new ModelTask { OrderNo = BusinessTests.MakePending("XSA000000048") } };
            var screen = new FrmOrderInvoicing2(mine[0].OrderNo);
            try
            {
                screen.Show();
                var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
                // The grid is filled asynchronously, so the test waits for its data source.
                Ui.Pump(() => grid.DataSource != null);
                var cells = grid.Rows[0].Cells;
                decimal Value(string column) => decimal.Parse(cells[column].Value.ToString());
                decimal price = Value("DgvcPrice");
                // A zero quantity keeps the price for the line save to refuse.
                cells["DgvcNum"].Value = 0m;
                Assert.Equal(price, Value("DgvcPrice"));
                // A quantity of 7 gives the price amount / 7 and stays 7.
                cells["DgvcNum"].Value = 7m;
                // The new price is the amount divided by 7 and rounded to 8 places; an amount of
                // 36.00, for example, would give 5.14285714.
                Assert.Equal(Math.Round(Value("DgvcAmount") / 7, 8), Value("DgvcPrice"));
                Assert.Equal(7m, Value("DgvcNum"));
            }
            finally
            {
                screen.Close();
                new BllOrderPretreatment().DltOrderPretreatmentBll(mine);
            }
        }

        [Fact]
        public void SetupParameterSavesWithTheShippedSettings()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlSetupBaseData.xml");
            // The settings file is read first and written back in finally, so the save cannot
            // change later runs.
            byte[] before = File.ReadAllBytes(file);
            try
            {
                using (var frm = new FrmSetupParameter())
                {
                    frm.Show();
                    Ui.Named<ComboBox>(frm, "CbxPrinterName").Text = "PDF";
                    Ui.Named<ComboBox>(frm, "SizeList").Text = "A4";
                    // The save is pressed with a PDF printer and A4 paper on top of the settings
                    // shipped in the file.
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
