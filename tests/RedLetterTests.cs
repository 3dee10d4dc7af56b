using System;
using System.Globalization;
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
    /// <summary>
    /// Red-letter invoices of return orders (XSC) against the HTTP stand-in: the return of one goods of a two-goods blue
    /// invoice on each platform, a red invoice issued elsewhere recorded through 负数票回写, a batch issue, and 自动开票 of a negative sale.
    /// </summary>
    public class RedLetterTests
    {
        public RedLetterTests() { Ui.Start(); Ui.Messages.Clear(); }

        /// <summary>Opens FrmOrderInvoicing2 on a pending order as FrmOrderPretreatment does, lets the user fill it, then presses 开票.</summary>
        static void Invoicing(string fpqqlsh, Action<FrmOrderInvoicing2> fill)
        {
            var screen = new FrmOrderInvoicing2(fpqqlsh);
            screen.Show();
            Ui.Pump(() => Ui.Field<TextBox>(screen, "TxtElecInvoiceNumber").Visible);
            fill(screen);
            Ui.OnForm = f => f is FrmOrderInvoiceShow show && Close(show);
            Ui.Field<Button>(screen, "BtnInvoiceIng").PerformClick();
            screen.Close();
        }

        static bool Close(Form f) { f.Close(); return true; }

        static string Issue(string sale)
        {
            string blue = BusinessTests.MakePending(sale);
            var issued = ZyTests.RunTask(blue);
            Assert.True(issued.Success, issued.Message);
            return ZyTests.Invoice(blue).Fphm;
        }

        /// <summary>Line xh (1-based; 0: the only line) of an invoice as the platform issued it: name, quantity and amount.</summary>
        static string Line(string fphm, int xh = 0)
        {
            var lines = JObject.Parse(TestEnv.StandInState())["Invoices"].Single(i => (string)i["Fphm"] == fphm)["L"];
            var line = xh == 0 ? lines.Single() : lines[xh - 1];
            return (string)line["spmc"] + " " + decimal.Parse((string)line["spsl"], CultureInfo.InvariantCulture).ToString("0.##") + " " + decimal.Parse((string)line["je"], CultureInfo.InvariantCulture).ToString("0.00");
        }

        /// <summary>Pending order invoiced (2) and its ERP order marked invoiced by the write-back procedure.</summary>
        static void Invoiced(string fpqqlsh, string orderNo)
        {
            Assert.Equal(2, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel.Status);
            Assert.Equal(1, Convert.ToInt32(new SqlSugarHelper().Db.Ado.GetDataTable("select Invoiced from erp_saleout_mt where OrderNo = @o", new { o = orderNo }).Rows[0][0]));
        }

        [Theory]
        [InlineData("ZyApi", "XSA0000031", "XSC0000031")]
        [InlineData("BwApi", "XSA0000033", "XSC0000033")]
        public void ReturnOfOneGoodsReversesThatLineOnly(string platform, string sale, string ret)
        {
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = platform;
            try
            {
                // Blue: 10 × 阿莫西林胶囊 and 20 × 维生素C片; the return: −2 × 阿莫西林胶囊, issued with the blue number typed and reason 销货退回.
                string fphm = Issue(sale);
                string red = BusinessTests.MakePending(ret);
                Invoicing(red, s =>
                {
                    Ui.Field<TextBox>(s, "TxtElecInvoiceNumber").Text = fphm;
                    Ui.Field<ComboBox>(s, "cbxChtype").SelectedItem = "销货退回";
                    if (platform == "ZyApi")
                    {
                        // 获取红字行号 finds the returned goods among the blue invoice's lines.
                        Ui.Field<ToolStripButton>(s, "GetHH").PerformClick();
                        Assert.Matches("阿莫西林胶囊 10 180.00$", Line(fphm, s.dataModel.OrderDt[0].HH));
                    }
                });
                var redInvoice = ZyTests.Invoice(red);
                Assert.True(redInvoice != null, string.Join(" | ", Ui.Messages));
                Assert.Matches("阿莫西林胶囊 -2 -36.00$", Line(redInvoice.Fphm));
                Invoiced(red, ret);
            }
            finally
            {
                ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
            }
        }

        [Fact]
        public void RedInvoiceIssuedElsewhereIsRecordedAgainstTheReturnOrder()
        {
            string fphm = Issue("XSA0000034");
            string red = BusinessTests.MakePending("XSC0000034");

            // The red invoice for the returned 维生素C片 issued on the platform, outside the program.
            var elsewhere = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(red).DataModel;
            elsewhere.Fpqqlsh = "ELSEWHERE";
            elsewhere.Fphm = fphm;
            var api = new ApiInvoiceZy();
            elsewhere.OrderDt[0].HH = api.QueryBlueTicketBll(elsewhere).DataModel.mxzb.Single(x => x.spmc.Contains("维生素C片")).xh;
            // With the editor's merging on, a line whose category code is not in the list stops the request with the lookup's message.
            string code = elsewhere.OrderDt[0].Spflbm;
            ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails = true;
            elsewhere.OrderDt[0].Spflbm = "9";
            try { Assert.StartsWith("分类编码查找失败", api.MadeRedConfirmBll(elsewhere, true, "02").Message); }
            finally { ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails = false; elsewhere.OrderDt[0].Spflbm = code; }
            elsewhere.RedConfirmOrder = api.MadeRedConfirmBll(elsewhere, true, "02").DataModel;
            string redFphm = api.MadeRedTicketBll(elsewhere).DataModel.Fphm;
            Assert.Matches("维生素C片 -4 -20.00$", Line(redFphm));

            // 负数票回写: the red number typed in place of the blue one.
            Invoicing(red, s =>
            {
                Ui.Field<ToolStripButton>(s, "UserRed").PerformClick();
                Ui.Field<TextBox>(s, "TxtElecInvoiceNumber").Text = redFphm;
            });
            Assert.True(redFphm == ZyTests.Invoice(red)?.Fphm, string.Join(" | ", Ui.Messages));
            Invoiced(red, "XSC0000034");
            Assert.Single(new SqlSugarHelper().Db.Queryable<TableOrderInvoice>().Where(x => x.Fphm == redFphm).ToList());
        }

        /// <summary>The ERP keeps the blue number on its return order (YFPHM).</summary>
        static void Yfphm(string orderNo, string fphm) =>
            new SqlSugarHelper().Db.Ado.ExecuteCommand("update erp_saleout_mt set YFPHM = @f where OrderNo = @o", new { f = fphm, o = orderNo });

        [Theory]
        [InlineData("NstApi", "XSA0000032", "XSC0000032", "XSA0000035")]
        [InlineData("BwApi", "XSA0000197", "XSC0000197", "XSA0000198")]
        public void BatchOfABlueAndAReturnOrderIssuesBoth(string platform, string sale, string ret, string other)
        {
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = platform;
            try
            {
                // The pending order takes the return order's YFPHM as Fphm.
                Yfphm(ret, Issue(sale));
                string red = BusinessTests.MakePending(ret), blue = BusinessTests.MakePending(other);

                // 待处理单据: both ticked, then 批量开票.
                var screen = new FrmOrderPretreatment();
                screen.Show();
                var grid = Ui.Field<DataGridView>(screen, "DgvDataList");
                Ui.Pump(() => grid.Rows.Cast<DataGridViewRow>().Count(r => (string)r.Cells["DgvcFpqqlsh"].Value == red || (string)r.Cells["DgvcFpqqlsh"].Value == blue) == 2);
                grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["DgvcFpqqlsh"].Value == red || (string)r.Cells["DgvcFpqqlsh"].Value == blue).ToList().ForEach(r => r.Cells["CheckBoxOrder"].Value = true);
                Ui.Field<ToolStripButton>(screen, "BTNPLKP").PerformClick();
                screen.Close();

                Assert.True(ZyTests.Invoice(red) != null && ZyTests.Invoice(blue) != null, string.Join(" | ", Ui.Messages));
                Assert.Matches("阿莫西林胶囊 -2 -36.00$", Line(ZyTests.Invoice(red).Fphm));
                Invoiced(red, ret);
                Invoiced(blue, other);
            }
            finally
            {
                ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
            }
        }

        /// <summary>One cycle of 自动开票 on one order: FrmAutomaticInvoice's task list, narrowed to the order, run by FrmAutomaticTask.</summary>
        static TableAutomaticTask Automatic(string orderNo)
        {
            var run = new FrmAutomaticTask(new BllAutomaticInvoice().GetModelAutomaticInvoiceTaskBll().DataList.Where(t => t.OrderNo == orderNo).ToList());
            run.Show();
            Ui.Pump(() => run.IsDisposed, 60000);
            return new AutomaticInvoiceDal().GetTableAutomaticTask(orderNo).DataModel;
        }

        [Theory]
        [InlineData("ZyApi", "XSA0000191", "XSA0000192", false)]
        [InlineData("ZyApi", "XSA0000193", "XSA0000194", true)]
        [InlineData("BwApi", "XSA0000195", "XSA0000196", false)]
        public void AutomaticInvoicingIssuesANegativeSaleRed(string platform, string sale, string negative, bool buyerConfirms)
        {
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = platform;
            try
            {
                // Blue: 10 × 阿莫西林胶囊 and 20 × 维生素C片; the negative sale: −2 × 阿莫西林胶囊 (the blue invoice's second line), its blue number in YFPHM.
                Yfphm(negative, Issue(sale));
                var task = Automatic(negative);
                string red = task.Fpqqlsh;
                if (platform == "ZyApi")
                {
                    // A partial reversal: the first cycle applies for the red form and leaves the order pending.
                    string form = new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(red).DataModel.RedConfirmOrder;
                    Assert.True(!string.IsNullOrEmpty(form) && ZyTests.Invoice(red) == null, task.Message);
                    if (buyerConfirms)
                    {
                        // It waits for the buyer (README): refused until the buyer confirms.
                        Assert.Contains("红字信息表未确认", Automatic(negative).Message);
                        new WebClient().UploadString("http://127.0.0.1:8800/buyer/confirm", "xxbbh=" + form);
                    }
                    task = Automatic(negative);
                }
                Assert.True(ZyTests.Invoice(red) != null, task.Message);
                Assert.Matches("阿莫西林胶囊 -2 -36.00$", Line(ZyTests.Invoice(red).Fphm));
                Invoiced(red, negative);
            }
            finally
            {
                ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
            }
        }
    }
}
