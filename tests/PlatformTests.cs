/*
 * Runs the blue and red-letter invoice cycle on two non-default platforms and checks that a red
 * task on an order that cannot be read fails on every platform. The platform comes from the shared
 * ApiType setting that the invoicing task reads. The issue test first breaks the app secret, so
 * the refused request must leave the pending order at status 1 with no invoice. It then issues the
 * order to status 2 and reverses it into a red pending order whose invoice gets a new number. Each
 * test ends with ApiType back at ZyApi, the setting the other tests run on.
 */
using ElsaVik;
using Xunit;
using TelriNix;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>The Nuonuo (NstApi) and Baiwang (BwApi) platforms through FrmOrderTask, against the HTTP stand-in.</summary>
    public class PlatformTests
    {
        public PlatformTests() { Ui.Start(); }

        [Theory]
        [InlineData("NstApi", "XSA0000012")]
        [InlineData("BwApi", "XSA0000013")]
        public void RefusedThenBlueThenRedLetterInvoice(string platform, string sale)
        {
            // ApiType is static, so the finally block puts ZyApi back even when an assert throws;
            // otherwise every later test would run against this platform.
            ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = platform;
            try
            {
                string blue = BusinessTests.MakePending(sale);

                // A wrong app secret: the platform refuses the sign, the order keeps its state.
                var api = ModelDataParameter.BaseDataSetup.PubApiSetup;
                string secret = api.AppSecret;
                api.AppSecret = "wrong-secret";
                var refused = ZyTests.RunTask(blue);
                // The secret is put back before any assert can throw, so the second run uses the
                // configured one.
                api.AppSecret = secret;
                Assert.False(refused.Success);
                Assert.Contains("签名", refused.Message);
                Assert.Equal(1, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(blue).DataModel.Status);
                Assert.Null(ZyTests.Invoice(blue));

                var issued = ZyTests.RunTask(blue);
                Assert.True(issued.Success, issued.Message);
                var invoice = ZyTests.Invoice(blue);
                Assert.Contains(invoice.Fphm, TestEnv.StandInState());
                Assert.Equal(2, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(blue).DataModel.Status);

                // The reversal of the whole invoice (BllOrderInvoice.InvalidInvoice) becomes a red pending order.
                var reversal = new BllOrderInvoice().InvalidInvoice(blue);
                Assert.True(reversal.Success, reversal.Message);
                string red = reversal.DataModel;
                // The red task is given the blue invoice's number along with the red order.
                var reversed = ZyTests.RunTask(red, invoice.Fphm);

                Assert.True(reversed.Success, reversed.Message);
                Assert.NotEqual(invoice.Fphm, ZyTests.Invoice(red).Fphm);
                Assert.Contains(ZyTests.Invoice(red).Fphm, TestEnv.StandInState());
            }
            finally
            {
                ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = "ZyApi";
            }
        }

        [Fact]
        public void RedTaskOfAnOrderThatCannotBeReadIsReported()
        {
            // No finally here: the loop ends on ZyApi, which leaves the setting as the other tests
            // expect.
            foreach (var platform in new[] { "NstApi", "BwApi", "ZyApi" })
            {
                ModelDataParameter.BaseDataSetup.SystemSetup.ApiType = platform;
                var task = new FrmOrderTask(new ModelFormParmt { TaskOrderNo = "L99999999999999999999", TaskType = "发票冲红", Remark = "", CHtype = "01" }) { IsShow = false };
                task.ShowDialog();
                Assert.False(task.ResultData.Success);
                Assert.EndsWith("单据信息读取错误单据汇总信息读取失败", task.ResultData.Message);
            }
        }
    }
}
