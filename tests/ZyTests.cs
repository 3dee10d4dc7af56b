using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElsaVik;
using TelriNix;
using Xunit;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>The Zy tax platform jobs (ApiType "ZyApi") against the HTTP stand-in.</summary>
    public class ZyTests
    {
        public ZyTests()
        {
            Ui.Start();
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
        }

        /// <summary>Issues or reverses a pending order through FrmOrderTask, as FrmOrderInvoicing2's 开票 opens it (reversal reason 01).</summary>
        public static ResultData<string> RunTask(string fpqqlsh, string fphm = "", string email = "")
        {
            var mt = new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel;
            var task = new FrmOrderTask(new ModelFormParmt { TaskOrderNo = fpqqlsh, TaskType = mt.KpType != 0 ? "发票冲红" : "发票开具", Remark = "", ElecInvoiceNumber = fphm, CHtype = "01" }) { IsShow = false, Email = email };
            task.ShowDialog();
            return task.ResultData;
        }

        public static TableOrderInvoice Invoice(string fpqqlsh) => new OrderInvoiceDal().GetTableOrderInvoice(fpqqlsh).DataModel;

        [Fact]
        public void BlueInvoiceThenRedLetterInvoice()
        {
            string blue = BusinessTests.MakePending("XSA0000011");
            var issued = RunTask(blue);
            Assert.True(issued.Success, issued.Message);
            var invoice = Invoice(blue);
            Assert.Matches("^[0-9]{20}$", invoice.Fphm);
            Assert.Contains(invoice.Fphm, TestEnv.StandInState());
            Assert.Equal(2, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(blue).DataModel.Status);
            Assert.DoesNotContain(new BllOrderSaleOut().GetOrderSaleOutListBll(1, 50, TestEnv.Today(-31), TestEnv.Today(), new System.Collections.Generic.Dictionary<string, string>()).DataList, x => x.OrderNo == "XSA0000011");

            // The return of the same goods reverses it with a red-letter invoice.
            string red = BusinessTests.MakePending("XSC0000011");
            var reversed = RunTask(red, invoice.Fphm);
            Assert.True(reversed.Success, reversed.Message);
            var redInvoice = Invoice(red);
            Assert.Matches("^[0-9]{20}$", redInvoice.Fphm);
            Assert.NotEqual(invoice.Fphm, redInvoice.Fphm);
            Assert.False(string.IsNullOrEmpty(new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(red).DataModel.RedConfirmOrder));

            DownloadFromTheIssuedList(blue, invoice.Fphm);
        }

        /// <summary>FrmDownloadFalse, given the issued invoices as the main window gives them: preview, download, batch download.</summary>
        static void DownloadFromTheIssuedList(string fpqqlsh, string fphm)
        {
            var list = new BllOrderInvoice().GetModelOrderInvoiceListBll(TestEnv.Today() + " 00:00:00", TestEnv.Today() + " 23:59:59", new System.Collections.Generic.Dictionary<string, string>(), 1, 100).DataList;
            var screen = new FrmDownloadFalse(list);
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh);
            grid.CurrentCell = row.Cells["DgvcFpqqlsh"];
            // Preview: FrmOrderInvoiceShow shows the local copy of the invoice file.
            string shown = null;
            Ui.OnForm = f => f is FrmOrderInvoiceShow show && (shown = Ui.Find<TextBox>(show).Text) != null && Close(show);
            Ui.Field<ToolStripMenuItem>(screen, "BtnGdvInvoiceDetail").PerformClick();
            Assert.True(File.Exists(shown), shown);
            Ui.FolderPath = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileDown", fpqqlsh)).FullName;
            Ui.Messages.Clear();
            Ui.Field<ToolStripMenuItem>(screen, "BtnGdvInvocieDown").PerformClick();
            Assert.Contains("下载成功", Ui.Messages.Last());
            Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(Ui.FolderPath, "*" + fphm + "*.pdf", SearchOption.AllDirectories).Single()));

            // Batch download of the rows left (the downloaded one is taken off the list):
            // FrmDownload picks the file type, the folder dialog the place.
            grid.Rows[0].Cells["Check"].Value = true;
            grid.CurrentCell = grid.Rows[0].Cells["DgvcFpqqlsh"];
            Ui.OnForm = f => f is FrmDownload d && Pick(d, "OFD");
            Ui.FolderPath = Path.Combine(Ui.FolderPath, "Batch");
            Ui.Field<ToolStripButton>(screen, "PLXZ").PerformClick();
            Assert.NotEmpty(Directory.GetFiles(Ui.FolderPath, "*.ofd", SearchOption.AllDirectories));

            screen.Close();
        }

        static bool Pick(FrmDownload d, string type)
        {
            Ui.Find<ComboBox>(d).Text = type;
            Ui.Find<Button>(d, b => b.Text == "确定").PerformClick();
            return true;
        }

        static bool Close(Form f) { f.Close(); return true; }

        [Fact]
        public void InvoiceIssuedThroughThePendingAndInvoicingScreens()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000016");
            Ui.Errors.Clear();
            var screen = new FrmOrderPretreatment();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh));
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DgvcFpqqlsh"].Value == fpqqlsh).Cells["DgvcFpqqlsh"];
            // FrmOrderInvoicing2 issues through FrmOrderTask, then previews the invoice in FrmOrderInvoiceShow.
            Ui.OnForm = f => f is FrmOrderInvoicing2 editor && Later(editor, () =>
            {
                Ui.OnForm = g => g is FrmOrderInvoiceShow show && Close(show);
                Ui.Field<Button>(editor, "BtnInvoiceIng").PerformClick();
            });
            Ui.Field<ToolStripMenuItem>(screen, "BtnGdvOrderInvoicing").PerformClick();
            screen.Close();
            Assert.Contains(Invoice(fpqqlsh).Fphm, TestEnv.StandInState());
            Assert.Empty(Ui.Errors); // the editor's grid paints its row numbers
        }

        static bool Later(Form f, Action action) { f.BeginInvoke(action); return true; }

        [Fact]
        public void InputInvoicesAreListedAndTheirFilesFetched()
        {
            var screen = new FrmAutoJXInvoice();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Pump(() => grid.Rows.Count > 0);
            string fphm = (string)grid.Rows[0].Cells["DgvcFphm"].Value;
            // The platform's callback stores the invoice (outside the program); the task fetches its files.
            new SqlSugarHelper().Db.Insertable(new ModelOrderPretreatmentJxMt { Fphm = fphm, FpType = "电子普通发票", fplxdm = "82", AddTime = TestEnv.Today(), PrintStatus = "未打印" }).ExecuteCommand();
            Ui.Field<ToolStripTextBox>(screen, "LabTime").Text = "1";
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            Ui.Pump(() => JxRow(fphm).Status == 2);
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            screen.Close();
            Assert.StartsWith("http://127.0.0.1:8800/", JxRow(fphm).pdfurl);
        }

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
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            Ui.Pump(() => new AutomaticInvoiceDal().GetTableAutomaticTask("XSA0000005").DataModel?.Status == 2, 60000);
            Ui.Field<ToolStripButton>(screen, "BtnTaskControl").PerformClick();
            screen.Close();
            string fpqqlsh = new AutomaticInvoiceDal().GetTableAutomaticTask("XSA0000005").DataModel.Fpqqlsh;
            Assert.Contains(Invoice(fpqqlsh).Fphm, TestEnv.StandInState());
        }

        [Fact]
        public void GoodsRowSyncsToTheTaxBureau()
        {
            var screen = new FrmUpGoodsList();
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            Ui.Pump(() => grid.Rows.Count > 0);
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DgvcGoodsName"].Value == "当归");
            grid.CurrentCell = row.Cells["DgvcGoodsName"];
            Ui.Field<ToolStripMenuItem>(screen, "Add").PerformClick();
            screen.Close();
            Assert.Contains("当归", TestEnv.StandInState());
        }

        [Fact]
        public void RefusedSignIsReportedAndNothingSaved()
        {
            string fpqqlsh = BusinessTests.MakePending("XSA0000014");
            var order = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(fpqqlsh).DataModel;
            order.OrderDt = new BllOrderPretreatment().CheckOrderPretreatmentDtSpflbm(order.OrderDt).DataList;
            ModelDataParameter.ZyApiParmt.Token = "stale-token";
            var made = new ApiInvoiceZy().MadeBlueTicketBll(order, "", "", "");
            new ApiInvoiceZy().GetWebTokenBll();
            Assert.False(made.Success);
            Assert.Contains("签名错误", made.Message);
            Assert.Null(Invoice(fpqqlsh));
            Assert.Equal(1, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel.Status);
        }

        [Fact]
        public void BatchPrintHandlesExactlyTheTickedInvoices()
        {
            ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName = "PDF";
            ModelDataParameter.BaseDataSetup.PrintSetup.PaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);
            var mine = new[] { "XSA000000054", "XSA000000053", "XSA000000052" }.Select(o => BusinessTests.MakePending(o)).ToList();
            mine.ForEach(f => Assert.True(RunTask(f).Success));
            var screen = new FrmDownloadFalse(new BllOrderInvoice().GetModelOrderInvoiceListBll(TestEnv.Today() + " 00:00:00", TestEnv.Today() + " 23:59:59", new System.Collections.Generic.Dictionary<string, string>(), 1, 100).DataList);
            screen.Show();
            var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
            var serials = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DgvcFpqqlsh"].Value).ToList();
            // Two neighbouring rows are ticked, the third is not.
            var ticked = serials.Where(mine.Contains).Take(2).ToList();
            ticked.ForEach(f => grid.Rows[serials.IndexOf(f)].Cells["Check"].Value = true);
            grid.CurrentCell = grid.Rows[serials.IndexOf(ticked[1])].Cells["Check"];
            Ui.Field<ToolStripButton>(screen, "PLDY").PerformClick();
            Assert.Contains("共打印2张,成功2张", Ui.Messages);
            Assert.Equal(serials.Except(ticked), grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DgvcFpqqlsh"].Value));
            screen.Close();
            Assert.Equal(mine.Select(f => ticked.Contains(f) ? "已打印" : "未打印"), mine.Select(f => new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(f).DataModel.PrintStatus));
        }
    }
}
