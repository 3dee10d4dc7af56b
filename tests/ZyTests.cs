/*
 * Exercises the Zy tax platform jobs end to end. Each test makes pending orders through
 * BusinessTests.MakePending and drives the real screens while Ui answers their modal windows. It
 * then checks the database through the DAL classes and the JSON read by TestEnv.StandInState.
 * RunTask is the shared path for issuing and reversing: it opens FrmOrderTask hidden and returns
 * its ResultData. Ui's shared fields (Messages, OnForm, FolderPath) are set just before the click
 * that opens a dialog, because the timer answers forms only while a modal loop or Pump keeps
 * messages flowing. All tests share one database and settings object, so several put back what
 * they change.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ElsaVik;
using Newtonsoft.Json.Linq;
using TelriNix;
using Xunit;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>The Zy tax platform jobs (ApiType "ZyApi") against the HTTP stand-in.</summary>
    public class ZyTests
    {
        /// <summary>
        /// xUnit creates an instance for each test, so this runs before every test. Ui.Start and
        /// TestEnv.Init do their setup only on the first call, while ApiType is set each time so
        /// the Zy path is chosen whatever an earlier test left.
        /// </summary>
        public ZyTests()
        {
            Ui.Start();
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
        }

        /// <summary>Issues or reverses a pending order through FrmOrderTask, as FrmOrderInvoicing2's 开票 opens it (reversal reason 01 开票有误, 02 销货退回).</summary>
        public static ResultData<string> RunTask(string fpqqlsh, string fphm = "", string email = "", string chtype = "01")
        {
            // The pretreatment master row decides the task: a nonzero KpType makes it a reversal
            // (发票冲红), zero makes it an issue (发票开具).
            var mt = new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel;
            // ElecInvoiceNumber carries the number of the invoice being reversed (empty for an
            // issue) and CHtype the reason code; Email is passed through to the task form.
            var task = new FrmOrderTask(new ModelFormParmt { TaskOrderNo = fpqqlsh, TaskType = mt.KpType != 0 ? "发票冲红" : "发票开具", Remark = "", ElecInvoiceNumber = fphm, CHtype = chtype }) { IsShow = false, Email = email };
            // ShowDialog blocks until the task form closes, and meanwhile the Ui timer answers any
            // message boxes it opens.
            task.ShowDialog();
            return task.ResultData;
        }

        /// <summary>
        /// Returns the saved invoice row for a serial; the tests that expect nothing saved assert
        /// this is null.
        /// </summary>
        public static TableOrderInvoice Invoice(string fpqqlsh) => new OrderInvoiceDal().GetTableOrderInvoice(fpqqlsh).DataModel;

        [Fact]
        public void BlueInvoiceThenRedLetterInvoice()
        {
            // MakePending returns the serial (fpqqlsh) that every lookup below is keyed on.
            string blue = BusinessTests.MakePending("XSA0000011");
            var issued = RunTask(blue);
            Assert.True(issued.Success, issued.Message);
            var invoice = Invoice(blue);
            // An issued number is exactly twenty digits and must appear in the state JSON, which
            // shows the request reached the HTTP service.
            Assert.Matches("^[0-9]{20}$", invoice.Fphm);
            Assert.Contains(invoice.Fphm, TestEnv.StandInState());
            // The test expects the pending order's status to be 2 once it is issued.
            Assert.Equal(2, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(blue).DataModel.Status);
            // The issued sale must also be gone from the sale-out list covering the last 31 days
            // (page 1, 50 rows, no filters).
            Assert.DoesNotContain(new BllOrderSaleOut().GetOrderSaleOutListBll(1, 50, TestEnv.Today(-31), TestEnv.Today(), new System.Collections.Generic.Dictionary<string, string>()).DataList, x => x.OrderNo == "XSA0000011");

            // The return of the same goods reverses it with a red-letter invoice.
            string red = BusinessTests.MakePending("XSC0000011");
            // The return order is reversed against the blue number with the default reason code
            // 01.
            var reversed = RunTask(red, invoice.Fphm);
            Assert.True(reversed.Success, reversed.Message);
            var redInvoice = Invoice(red);
            Assert.Matches("^[0-9]{20}$", redInvoice.Fphm);
            Assert.NotEqual(invoice.Fphm, redInvoice.Fphm);
            // A reversal must leave a red confirmation form number on the return order.
            Assert.False(string.IsNullOrEmpty(new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(red).DataModel.RedConfirmOrder));

            // The download checks run on the blue invoice issued above.
            DownloadFromTheIssuedList(blue, invoice.Fphm);
        }

        /// <summary>FrmDownloadFalse, given the issued invoices as the main window gives them: preview, download, batch download.</summary>
        static void DownloadFromTheIssuedList(string fpqqlsh, string fphm)
        {
            // Today's invoices from 00:00:00 to 23:59:59, first page of 100 with no filters, are
            // the list the screen is built from.
            var list = new BllOrderInvoice().GetModelOrderInvoiceListBll(TestEnv.Today() + " 00:00:00", TestEnv.Today() + " 23:59:59", new System.Collections.Generic.Dictionary<string, string>(), 1, 100).DataList;
            var screen = new FrmDownloadFalse(list);
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            // Single fails if the serial is missing or listed twice. Making the row current
            // selects it for the menu items.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh);
            grid.CurrentCell = row.Cells["DgvcFpqqlsh"];
            // Preview: FrmOrderInvoiceShow shows the local copy of the invoice file.
            string shown = null;
            // Captures the path in the preview's first text box, then closes the form. The handler
            // is true only when that text is not null, so OnForm stays set until a preview with a
            // path appears.
            Ui.OnForm = f => f is FrmOrderInvoiceShow show && (shown = Ui.Find<TextBox>(show).Text) != null && Close(show);
            Ui.Field<ToolStripMenuItem>(screen, "BtnGdvInvoiceDetail").PerformClick();
            Assert.True(File.Exists(shown), shown);
            // The folder dialog is answered with FileDown/<serial> under the base directory,
            // created beforehand.
            Ui.FolderPath = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileDown", fpqqlsh)).FullName;
            // Messages is cleared so that Last() below is the download's own message.
            Ui.Messages.Clear();
            Ui.Field<ToolStripMenuItem>(screen, "BtnGdvInvocieDown").PerformClick();
            Assert.Contains("下载成功", Ui.Messages.Last());
            // Exactly one PDF whose name contains the invoice number must exist anywhere under the
            // folder, and its text must start with the PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(Ui.FolderPath, "*" + fphm + "*.pdf", SearchOption.AllDirectories).Single()));

            // Batch download of the rows left (the downloaded one is taken off the list):
            // FrmDownload picks the file type, the folder dialog the place.
            grid.Rows[0].Cells["Check"].Value = true;
            // The current cell moves onto the ticked first row before the batch button is clicked.
            grid.CurrentCell = grid.Rows[0].Cells["DgvcFpqqlsh"];
            // FrmDownload is answered with OFD. The folder dialog then gets a Batch folder below
            // the earlier one.
            Ui.OnForm = f => f is FrmDownload d && Pick(d, "OFD");
            Ui.FolderPath = Path.Combine(Ui.FolderPath, "Batch");
            Ui.Field<ToolStripButton>(screen, "PLXZ").PerformClick();
            // At least one .ofd file must be written somewhere under Batch.
            Assert.NotEmpty(Directory.GetFiles(Ui.FolderPath, "*.ofd", SearchOption.AllDirectories));

            screen.Close();
            // 批量回写 passes over a row without an invoice number and looks up the next.
            using (var back = new FrmDownloadFalse(new System.Collections.Generic.List<ModelOrderInvoice> { new ModelOrderInvoice { Fpqqlsh = "L0" }, new ModelOrderInvoice { Fpqqlsh = fpqqlsh, Fphm = fphm, KpTime = Invoice(fpqqlsh).KpTime } }))
            {
                // The list holds a row with serial L0 and no invoice number, followed by the real
                // invoice with its number and issue time.
                back.Show();
                Ui.Field<ToolStripButton>(back, "PLHX").PerformClick();
                // Row 1 is the real invoice: its file-name cell must end with the number plus
                // .pdf, and the progress bar must be hidden once PLHX returns.
                Assert.EndsWith(fphm + ".pdf", (string)Ui.Field<DataGridView>(back, "DgvDataList").Rows[1].Cells["DgvcFileName"].Value);
                Assert.False(Ui.Field<ProgressBar>(back, "jdt").Visible);
            }
        }

        /// <summary>
        /// Sets the first combo box to the file type and confirms. Returning true makes Ui clear
        /// OnForm after this one dialog.
        /// </summary>
        static bool Pick(FrmDownload d, string type)
        {
            Ui.Find<ComboBox>(d).Text = type;
            Ui.Find<Button>(d, b => b.Text == "确定").PerformClick();
            return true;
        }

        /// <summary>
        /// Closes the form and returns true, so it can end an OnForm condition.
        /// </summary>
        static bool Close(Form f) { f.Close(); return true; }

        [Fact]
        public void InvoiceIssuedThroughThePendingAndInvoicingScreens()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000016");
            // Errors is cleared so the final check sees only exceptions raised during this run.
            Ui.Errors.Clear();
            var screen = new FrmOrderPretreatment();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            // Pump keeps the message loop running until the new serial shows up in the pending
            // grid.
            Ui.Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh));
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh).Cells["DgvcFpqqlsh"];
            // FrmOrderInvoicing2 issues through FrmOrderTask, then previews the invoice in FrmOrderInvoiceShow.
            Ui.OnForm = f => f is FrmOrderInvoicing2 editor && Later(editor, () =>
            {
                // Inside the editor's action, OnForm is replaced before the click so that the
                // preview shown after issuing gets closed.
                Ui.OnForm = g => g is FrmOrderInvoiceShow show && Close(show);
                // The click runs in the BeginInvoke'd action rather than inside the timer tick, so
                // the windows it opens can still be answered by later ticks.
                Ui.Field<Button>(editor, "BtnInvoiceIng").PerformClick();
            });
            // The menu item opens FrmOrderInvoicing2 for the current row, and the OnForm handler
            // above takes it over.
            Ui.Field<ToolStripMenuItem>(screen, "BtnGdvOrderInvoicing").PerformClick();
            screen.Close();
            Assert.Contains(Invoice(fpqqlsh).Fphm, TestEnv.StandInState());
            Assert.Empty(Ui.Errors); // the editor's grid paints its row numbers
        }

        /// <summary>
        /// Queues the action on the form's message loop and returns true. OnForm is cleared, and
        /// the action runs after the tick has returned, as Ui's note on OnForm requires.
        /// </summary>
        static bool Later(Form f, Action action) { f.BeginInvoke(action); return true; }

        [Fact]
        public void InputInvoicesAreListedAndTheirFilesFetched()
        {
            var screen = new FrmAutoJXInvoice();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            // Waits until the input-invoice list has rows before reading the first invoice number.
            Ui.Pump(() => grid.Rows.Count > 0);
            string fphm = (string)grid.Rows[0].Cells["DgvcFphm"].Value;
            // The platform pushed the listed invoices into the database; the task fetches their files.
            Assert.Equal(0, JxRow(fphm).Status);
            // The task control button starts the task with the value typed into LabTime; the same
            // button pressed a second time stops it.
            Ui.Field<ToolStripTextBox>(screen, "LabTime").Text = "1";
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            // Waits until the task has fetched the files, which the row marks with status 2.
            Ui.Pump(() => JxRow(fphm).Status == 2);
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            screen.Close();
            // The fetched file's URL must point at the HTTP service on port 8800.
            Assert.StartsWith("http://127.0.0.1:8800/", JxRow(fphm).pdfurl);
            PrintAndDownloadFromTheInputQuery(fphm);
        }

        /// <summary>FrmOrderJXInvoiced (进项发票查询): the invoice with its lines, then 打印所选 and 下载所选 on it.</summary>
        static void PrintAndDownloadFromTheInputQuery(string fphm)
        {
            var screen = new FrmOrderJXInvoiced();
            screen.Show();
            // The query starts three days back so today's invoice falls inside it, and valstr
            // narrows it to this number.
            Ui.Field<DateTimePicker>(screen, "txtStartDate").Value = DateTime.Today.AddDays(-3);
            Ui.Field<TextBox>(screen, "valstr").Text = fphm;
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Field<Button>(screen, "btnQueryOrder").PerformClick();
            // Exactly one row must come back for the number.
            Ui.Pump(() => grid.Rows.Count == 1);
            // Clicks 5 pixels inside the top-left corner of row 0's DgvcFphm cell through the
            // mouse handlers, which fills DgvDataListDt with that invoice's lines.
            Ui.Click(grid, grid.GetCellDisplayRectangle(grid.Columns["DgvcFphm"].Index, 0, false).Location + new System.Drawing.Size(5, 5));
            var lines = Ui.Field<DataGridView>(screen, "DgvDataListDt");
            // At least one line name must start with an asterisk.
            Assert.NotEmpty(lines.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["dtspmc"].Value).Where(n => n.StartsWith("*")));

            // Spooled PDFs are counted before printing, so exactly one new file can be checked
            // after it.
            int before = TestEnv.Spooled();
            grid.Rows[0].Cells["Check"].Value = true;
            Ui.Messages.Clear();
            Ui.Field<ToolStripButton>(screen, "toolStripButton1").PerformClick();
            // The print must show exactly one message, 成功, and no other.
            Assert.Equal(new[] { "成功" }, Ui.Messages);
            Assert.Equal(before + 1, TestEnv.Spooled());
            // After printing, the row's PrintStatus must read 已打印.
            Assert.Equal("已打印", JxRow(fphm).PrintStatus);

            // The download folder is emptied first: an earlier run may have left this number's file under another day.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileDown", "Jx" + fphm);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Ui.FolderPath = Directory.CreateDirectory(folder).FullName;
            // toolStripButton2 downloads the ticked invoice into the folder the dialog is answered
            // with.
            Ui.Field<ToolStripButton>(screen, "toolStripButton2").PerformClick();
            // Exactly one file named after the number, with any extension, must exist and start
            // with the PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(Ui.FolderPath, fphm + ".*", SearchOption.AllDirectories).Single()));
            screen.Close();
        }

        /// <summary>
        /// Looks up the input invoice by number in a window from yesterday to tomorrow. Single
        /// fails if it is absent or listed twice.
        /// </summary>
        static ModelOrderPretreatmentJxMt JxRow(string fphm) =>
            new OrderInvoiceDal().GetJxModel(TestEnv.Today(-1), TestEnv.Today(1), fphm).DataList.Single(x => x.Fphm == fphm);

        [Fact]
        public void AutomaticRunIssuesTheQueuedOrders()
        {
            ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticTaskInterval = 1;
            var screen = new FrmAutomaticInvoice();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Pump(() => grid.Rows.Count > 0);
            // 任务取消 on XSA0000022: the reloaded list leaves it out, and the run does not issue it.
            Row(grid, "XSA0000022").Cells["CheckBoxMt"].Value = true;
            // The current DataSource is kept so the wait below can tell when 任务取消 has reloaded the
            // grid with a new one.
            object listed = grid.DataSource;
            Ui.Field<ToolStripButton>(screen, "BtnCancel").PerformClick();
            Ui.Pump(() => grid.DataSource != listed);
            // Row returns null once the cancelled order is gone from the reloaded list.
            Assert.Null(Row(grid, "XSA0000022"));
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            // Starting the run must open FrmAutomaticTask within 60 seconds. The run counts as
            // done once that window has closed again, allowing 120 seconds.
            Ui.Pump(() => Application.OpenForms.OfType<FrmAutomaticTask>().Any(), 60000);
            Ui.Pump(() => !Application.OpenForms.OfType<FrmAutomaticTask>().Any(), 120000);
            // The task is stopped with a second press before the screen closes.
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            screen.Close();
            // XSA0000005, still queued, must have been issued: its task row's serial leads to an
            // invoice whose number the state JSON holds.
            string fpqqlsh = new AutomaticInvoiceDal().GetTableAutomaticTask("XSA0000005").DataModel.Fpqqlsh;
            Assert.Contains(Invoice(fpqqlsh).Fphm, TestEnv.StandInState());
            var cancelled = new AutomaticInvoiceDal().GetTableAutomaticTask("XSA0000022").DataModel;
            // The cancelled task must have status 9 and no serial.
            Assert.Equal(9, cancelled.Status);
            Assert.True(string.IsNullOrWhiteSpace(cancelled.Fpqqlsh), cancelled.Fpqqlsh);
        }

        /// <summary>
        /// The first row whose DgvcOrderNo matches, or null when none does.
        /// </summary>
        static DataGridViewRow Row(DataGridView grid, string orderNo) =>
            grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["DgvcOrderNo"].Value == orderNo);

        [Fact]
        public void GoodsRowSyncsToTheTaxBureau()
        {
            var screen = new FrmUpGoodsList();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Pump(() => grid.Rows.Count > 0);
            // The goods row named 当归 is made current, and Add acts on it.
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DgvcGoodsName"].Value == "当归");
            grid.CurrentCell = row.Cells["DgvcGoodsName"];
            // Add syncs the current goods row, after which its name must appear in the state JSON.
            Ui.Field<ToolStripMenuItem>(screen, "Add").PerformClick();
            screen.Close();
            Assert.Contains("当归", TestEnv.StandInState());
        }

        [Fact]
        public void RefusedSignIsReportedAndNothingSaved()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000014");
            var order = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(fpqqlsh).DataModel;
            // The order lines are replaced by what CheckOrderPretreatmentDtSpflbm returns before
            // the blue invoice is requested directly.
            order.OrderDt = new BllOrderPretreatment().CheckOrderPretreatmentDtSpflbm(order.OrderDt).DataList;
            // The platform refuses the stale token's signature, so MadeBlueTicketBll must fail
            // with 签名错误.
            ModelDataParameter.ZyApiParmt.Token = "stale-token";
            var made = new ApiInvoiceZy().MadeBlueTicketBll(order, "", "", "");
            // This is called before the assertions, so it runs even when one of them fails.
            new ApiInvoiceZy().GetWebTokenBll();
            Assert.False(made.Success);
            Assert.Contains("签名错误", made.Message);
            // Nothing is saved: there is no invoice row, and the pending order keeps status 1.
            Assert.Null(Invoice(fpqqlsh));
            Assert.Equal(1, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel.Status);

            // A refused token request leaves the gateway settings in place.
            var parmt = ModelDataParameter.ZyApiParmt;
            // The secret is kept so that finally can restore both it and the settings reference,
            // whatever the assertions do.
            string secret = parmt.AppSecret;
            parmt.AppSecret = "wrong-secret";
            try
            {
                Assert.False(new ApiInvoiceZy().GetTokenBll().Success);
                // Assert.Same checks that the failed GetTokenBll left the very same settings
                // object in ModelDataParameter.
                Assert.Same(parmt, ModelDataParameter.ZyApiParmt);
            }
            finally
            {
                parmt.AppSecret = secret;
                ModelDataParameter.ZyApiParmt = parmt;
            }
        }

        [Fact]
        public void GoodsSyncStatusIsQueriedSavedAndShown()
        {
            // grid is captured by Row and Open, so Row always reads the grid of the screen opened
            // last.
            DataGridView grid = null;
            DataGridViewRow Row(string name) => grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DgvcGoodsName"].Value == name);
            FrmUpGoodsList Open()
            {
                var frm = new FrmUpGoodsList();
                frm.Show();
                grid = Ui.Field<DataGridView>(frm, "DgvDataList");
                // Open returns only after the goods list has rows.
                Ui.Pump(() => grid.Rows.Count > 0);
                return frm;
            }
            var screen = Open();
            grid.CurrentCell = Row("布洛芬缓释胶囊").Cells["DgvcGoodsName"];
            // Only 布洛芬缓释胶囊 is synced with Add; 医用外科口罩 is left unsynced for contrast.
            Ui.Field<ToolStripMenuItem>(screen, "Add").PerformClick();
            foreach (var name in new[] { "布洛芬缓释胶囊", "医用外科口罩" })
            {
                grid.CurrentCell = Row(name).Cells["DgvcGoodsName"];
                // The status query runs on each current row and shows the result in
                // DgvcGoodStatus.
                Ui.Field<ToolStripMenuItem>(screen, "查询同步状态ToolStripMenuItem").PerformClick();
            }
            // The synced goods must show "1" and the unsynced goods "0".
            Assert.Equal(new[] { "1", "0" }, new[] { Row("布洛芬缓释胶囊"), Row("医用外科口罩") }.Select(r => r.Cells["DgvcGoodStatus"].Value));
            screen.Close();

            // Reopened with the goods read again from the database, the list shows the saved states.
            FunCache.RemoveAllCache("GoodsDoc");
            // With the GoodsDoc cache removed, the reopened screen reads the goods from the
            // database, so the same states prove they were saved.
            screen = Open();
            Assert.Equal(new[] { "1", "0" }, new[] { Row("布洛芬缓释胶囊"), Row("医用外科口罩") }.Select(r => r.Cells["DgvcGoodStatus"].Value));
            screen.Close();
        }

        /// <summary>Issues the blue invoice of a sale to a buyer with a tax number, then applies for the red confirmation of its partial return (销货退回).</summary>
        static ResultData<string> PartialReturn(string sale, string ret, out string fphm)
        {
            // The blue invoice must be issued first, because the return refers to its number.
            string blue = BusinessTests.MakePending(sale);
            Assert.True(RunTask(blue).Success);
            fphm = Invoice(blue).Fphm;
            // The return runs with reason 02 against that number, and the result is returned for
            // the caller to check.
            return RunTask(ret, fphm, "", "02");
        }

        /// <summary>
        /// The pending master row for a serial.
        /// </summary>
        static TableOrderPretreatmentMt Order(string fpqqlsh) => new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel;

        /// <summary>Clicks a menu item of 待处理单据 on the row of a pending order and returns the message it shows.</summary>
        static string PendingMenu(string fpqqlsh, string item)
        {
            var screen = new FrmOrderPretreatment();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh));
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh).Cells["DgvcFpqqlsh"];
            // Messages is cleared so Last() returns the menu item's own message; Last throws if
            // the item showed none.
            Ui.Messages.Clear();
            Ui.Field<ToolStripMenuItem>(screen, item).PerformClick();
            screen.Close();
            return Ui.Messages.Last();
        }

        [Fact]
        public void PartialReturnWaitsForTheBuyersConfirmation()
        {
            string red = BusinessTests.MakePending("XSC0000161");
            var applied = PartialReturn("XSA0000161", red, out string fphm);
            Assert.True(applied.Success, applied.Message);
            // The red form number saved on the return order must appear in the success message.
            string xxbbh = Order(red).RedConfirmOrder;
            Assert.Contains(xxbbh + "已经申请成功,请等待对方确认", applied.Message);
            // No red invoice exists yet while the buyer has not confirmed, and the status query
            // reports code 02.
            Assert.Null(Invoice(red));
            Assert.Contains("当前状态代码:02", PendingMenu(red, "GetRedStatus"));
            // Run again before the buyer has confirmed: the platform refuses the red invoice.
            var early = RunTask(red, fphm, "", "02");
            Assert.False(early.Success);
            Assert.Contains("红字信息表未确认", early.Message);

            // The buyer confirms (stand-in: POST /buyer/confirm), then the order gives the red invoice of the returned line.
            new WebClient().UploadString("http://127.0.0.1:8800/buyer/confirm", "xxbbh=" + xxbbh);
            // After the buyer's confirmation the status code reads 04, and the same task now
            // issues the red invoice.
            Assert.Contains("当前状态代码:04", PendingMenu(red, "GetRedStatus"));
            var issued = RunTask(red, fphm, "", "02");
            Assert.True(issued.Success, issued.Message);
            // The red invoice is found in the state JSON by its number. It must carry the blue
            // number in Yfphm and a single line with spsl -3.
            var invoice = JObject.Parse(TestEnv.StandInState())["Invoices"].Single(x => (string)x["Fphm"] == Invoice(red).Fphm);
            Assert.Equal(fphm, (string)invoice["Yfphm"]);
            Assert.Equal(-3m, (decimal)invoice["L"].Single()["spsl"]);
            // The platform refuses to revoke a form that has its red invoice: the order keeps the form.
            Assert.False(new ApiInvoiceZy().hzxxbcx(xxbbh).Success);
            // hzxxbcx must fail on a form that already has its red invoice, and the order must
            // keep the form number.
            Assert.Equal(xxbbh, Order(red).RedConfirmOrder);
        }

        [Fact]
        public void RevokedConfirmationCannotBeIssued()
        {
            string red = BusinessTests.MakePending("XSC0000162");
            Assert.True(PartialReturn("XSA0000162", red, out string fphm).Success);
            // The order is read before DelRed, which clears the form number on the stored order;
            // this copy still holds it for the query below.
            var order = Order(red);
            Assert.Equal("撤销成功", PendingMenu(red, "DelRed"));
            Assert.True(string.IsNullOrEmpty(Order(red).RedConfirmOrder));
            // The platform's record of the form, looked up by the old number, must show clbz 08.
            Assert.Equal("08", (string)JArray.Parse(new ApiInvoiceZy().QueryHzxxb(order.RedConfirmOrder).DataModel)[0]["clbz"]);
            // Issuing the order against the revoked form is refused.
            order.Fphm = fphm;
            // MadeRedTicketBll is called directly with the blue number set on the earlier copy. It
            // must be refused with 红字信息表已撤销, and no invoice may be saved.
            var made = new ApiInvoiceZy().MadeRedTicketBll(order);
            Assert.False(made.Success);
            Assert.Contains("红字信息表已撤销", made.Message);
            Assert.Null(Invoice(red));
        }

        [Fact]
        public void SmsLoginAcceptsOnlyTheCodeSent()
        {
            var user = ModelDataParameter.BaseDataSetup.UserData;
            // The SMS code for the account's tax number is read from this file under
            // .run/standin/sms.
            string sms = TestEnv.Run("standin/sms/" + user.TaxAccountNumber + ".txt");
            // 免登录模式 with no login kept on the platform: it asks for an SMS code (3103, newNoLoginAuthToken).
            user.IsMDL = "Y";
            // With IsMDL Y and the login status N, button3 must answer with the request to enter a
            // code.
            user.TaxAccountLoginStatus = "N";
            var screen = new FrmApiAuthentication();
            screen.Show();
            Ui.Messages.Clear();
            Ui.Field<Button>(screen, "button3").PerformClick();
            Assert.Contains("请填入验证码之后点击提交", Ui.Messages);
            // The code read from the file is typed in and checked, which must log in.
            Ui.Field<TextBox>(screen, "TxtCode").Text = File.ReadAllText(sms).Trim();
            Ui.Field<Button>(screen, "BtnCheck").PerformClick();
            Assert.Equal("登录成功", Ui.Messages.Last());
            screen.Close();

            // 发送验证码 then 提交: another code is refused, the code sent is accepted.
            user.IsMDL = "N";
            user.TaxAccountLoginStatus = "N";
            screen = new FrmApiAuthentication();
            screen.Show();
            Ui.Field<Button>(screen, "BtnSms").PerformClick();
            string code = File.ReadAllText(sms).Trim();
            // The wrong code always differs from the sent one: 000001 when the sent code is
            // 000000, otherwise 000000.
            Ui.Field<TextBox>(screen, "TxtCode").Text = code == "000000" ? "000001" : "000000";
            Ui.Field<Button>(screen, "BtnCheck").PerformClick();
            Assert.Contains("验证码错误", Ui.Messages.Last());
            // A refused code must leave the login status at N; only the right code sets it to Y.
            Assert.Equal("N", user.TaxAccountLoginStatus);
            Ui.Field<TextBox>(screen, "TxtCode").Text = code;
            Ui.Field<Button>(screen, "BtnCheck").PerformClick();
            Assert.Equal("登录成功", Ui.Messages.Last());
            Assert.Equal("Y", user.TaxAccountLoginStatus);
            screen.Close();
            user.TaxAccountLoginStatus = "N";
            new FunBaseData().SetApiLoginStatus(); // the settings file beside the tests starts logged out again
        }

        [Fact]
        public void BatchPrintHandlesExactlyTheTickedInvoices()
        {
            // Three orders are made pending and issued, and each issue must succeed.
            var mine = new[] { "XSA000000054", "XSA000000053", "XSA000000052" }.Select(o => BusinessTests.MakePending(o)).ToList();
            mine.ForEach(f => Assert.True(RunTask(f).Success));
            // The list covers all of today's invoices, so it can hold other tests' invoices too;
            // only this test's serials are ticked.
            var screen = new FrmDownloadFalse(new BllOrderInvoice().GetModelOrderInvoiceListBll(TestEnv.Today() + " 00:00:00", TestEnv.Today() + " 23:59:59", new System.Collections.Generic.Dictionary<string, string>(), 1, 100).DataList);
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            var serials = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DgvcFpqqlsh"].Value).ToList();
            // Two neighbouring rows are ticked, the third is not.
            var ticked = serials.Where(mine.Contains).Take(2).ToList();
            // Each ticked serial is found by its index in serials, which records the grid order
            // before anything changes.
            ticked.ForEach(f => grid.Rows[serials.IndexOf(f)].Cells["Check"].Value = true);
            // The current cell is put on the second ticked row before PLDY is clicked.
            grid.CurrentCell = grid.Rows[serials.IndexOf(ticked[1])].Cells["Check"];
            Ui.Field<ToolStripButton>(screen, "PLDY").PerformClick();
            // The summary must count exactly two printed, both successful.
            Assert.Contains("共打印2张,成功2张", Ui.Messages);
            // The printed rows leave the grid, and the remaining rows keep their order.
            Assert.Equal(serials.Except(ticked), grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DgvcFpqqlsh"].Value));
            screen.Close();
            // In the order of mine, the ticked orders must read 已打印 and the unticked one 未打印.
            Assert.Equal(mine.Select(f => ticked.Contains(f) ? "已打印" : "未打印"), mine.Select(f => new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(f).DataModel.PrintStatus));
        }
    }
}
