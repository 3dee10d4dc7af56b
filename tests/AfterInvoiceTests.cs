using System;
using System.IO;
using System.Linq;
using System.Text;
using ElsaVik;
using Xunit;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>Mail, the upload pipe and printing after an invoice is issued, on their stand-ins.</summary>
    public class AfterInvoiceTests
    {
        public AfterInvoiceTests() { Ui.Start(); }

        [Fact]
        public void IssuedInvoiceIsMailedForwardedAndPrinted()
        {
            var setup = ModelDataParameter.BaseDataSetup;
            setup.SystemSetup.ApiType = "ZyApi";
            setup.EmailSetting.UserEmail = "Y";
            setup.EmailSetting.smtpCodeType = "localhost";
            setup.EmailSetting.smtpEmail = "invoice@example.com";
            setup.EmailSetting.smtpCode = "standin";
            setup.InvoiceSetup.SendCloud = "Y";
            try
            {
                string fpqqlsh = BusinessTests.MakePending("XSA0000015");
                var issued = ZyTests.RunTask(fpqqlsh, "", "ankang@example.com");
                Assert.True(issued.Success, issued.Message);
                string fphm = ZyTests.Invoice(fpqqlsh).Fphm;

                // The mail reached the SMTP stand-in; its HTML body (base64) names the invoice.
                Assert.Contains(Directory.GetFiles(TestEnv.Run("smtp/mail"), "*.eml").Select(Body), body => body.Contains(fphm));

                // The pipe server forwarded the invoice and answers for it again.
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlatformInbox", fpqqlsh + ".json")));
                Assert.True(new PipeClient().ConnectToServer(fpqqlsh).Success);
                Assert.False(new PipeClient().ConnectToServer("NOSUCHSERIAL").Success);

                // Printing the PDF on the printer the shipped settings name spools it.
                int before = TestEnv.Spooled();
                var printed = new FunFiles().FunPrintInvoiceFile(fpqqlsh, true);
                Assert.True(printed.Success, printed.Message);
                Assert.Equal(before + 1, TestEnv.Spooled());

                // No server at the configured host: the program's failure message, no exception.
                setup.EmailSetting.smtpCodeType = "127.0.0.2";
                var failed = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = fpqqlsh, tomail = "ankang@example.com" });
                Assert.False(failed.Success);
                Assert.Contains("Message could not be sent", failed.Message);
            }
            finally
            {
                setup.EmailSetting.UserEmail = "N";
                setup.InvoiceSetup.SendCloud = "N";
            }
        }

        static string Body(string eml)
        {
            string text = File.ReadAllText(eml);
            int start = text.IndexOf("\r\n\r\n", text.IndexOf("Content-Transfer-Encoding: base64")) + 4;
            return Encoding.UTF8.GetString(Convert.FromBase64String(text.Substring(start).Split(new[] { "\r\n\r\n", "\r\n--" }, StringSplitOptions.None)[0]));
        }
    }
}
