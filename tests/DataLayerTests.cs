/*
 * Calls the data-access classes directly: it draws numbers from the code counter, saves pending
 * orders with their lines, relationship rows and old-order rows, then pages, searches and voids
 * them, and reads one back through a stored procedure. Each test makes its own serials with
 * NewSerial, so rows left by earlier runs or by other tests never clash with the rows it checks.
 * Counts that such rows could change are checked with >= or Contains, not with exact values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelriNix;
using Xunit;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>The data-access classes against the MariaDB stand-in, called as the business layer calls them.</summary>
    public class DataLayerTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so TestEnv.Init runs before each one.
        /// </summary>
        public DataLayerTests() { TestEnv.Init(); }

        /// <summary>
        /// Takes the next LSH counter value and writes it as T plus 19 zero-padded digits, 20
        /// characters in all. A value of 42 gives T0000000000000000042. A failed draw stops the
        /// test with the DAL's own message.
        /// </summary>
        static string NewSerial()
        {
            var code = new BaseConfigDal().GetMaxCodeDal("LSH");
            Assert.True(code.Success, code.Message);
            return "T" + code.DataModel.ToString().PadLeft(19, '0');
        }

        /// <summary>
        /// Builds one unsaved pending order in status 1, with one goods line, one relationship row
        /// and one old-order row, all keyed by the same serial and the caller's sale-out order
        /// number. Amounts agree at every level: 20 units at 8.00 make 160.00, 13% tax adds 20.80,
        /// and the total is 180.80.
        /// </summary>
        static TableOrderPretreatmentMt Pending(string fpqqlsh, string orderNo, string buyer)
        {
            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var user = ModelDataParameter.ModelUser;
            return new TableOrderPretreatmentMt
            {
                Fpqqlsh = fpqqlsh, Fplxdm = "026", FpType = "电子普通发票", Ghdwmch = buyer, BusinessId = "C003", Amount = 160, Tax = 20.8m, TaxAmount = 180.8m,
                Status = 1, OrderType = "F01", AddTime = now, Lastmodifytime = now, UserId = user.UserId, EntId = user.EntId,
                OrderDt = new List<TableOrderPretreatmentDt> { new TableOrderPretreatmentDt { Fpqqlsh = fpqqlsh, SortId = 1, GoodsId = "SP0000004", GoodsName = "医用外科口罩", Num = 20, Price = 8, TaxPrice = 9.04m, Amount = 160, Tax = 20.8m, TaxAmount = 180.8m, Rate = 0.13m, EntId = user.EntId } },
                OrderRt = new List<TableOrderRelationship> { new TableOrderRelationship { Fpqqlsh = fpqqlsh, OrderNo = orderNo, Status = 1, AddTime = now, Lastmodifytime = now, EntId = user.EntId } },
                OrderOldData = new List<TableOldOrder> { new TableOldOrder { Fpqqlsh = fpqqlsh, OrderNo = orderNo, OrderSn = 1, SortId = 1, GoodsId = "SP0000004", Num = 20, Price = 8, Amount = 160, Tax = 20.8m, TaxAmount = 180.8m, Entid = user.EntId } },
            };
        }

        [Fact]
        public void MaxCodeHandsOutConsecutiveNumbers()
        {
            var dal = new BaseConfigDal();
            // The count argument moves the counter on by that many, so a draw of 3 after first
            // returns first + 3.
            int first = dal.GetMaxCodeDal("LSH").DataModel;
            var next = dal.GetMaxCodeDal("LSH", 3);
            Assert.True(next.Success, next.Message);
            Assert.Equal(first + 3, next.DataModel);
            // An unknown counter name fails instead of creating a new counter.
            Assert.False(dal.GetMaxCodeDal("NOSUCHCODE").Success);

            // Callers at the same time, as two workstations, each get a number of their own.
            var numbers = new System.Collections.Concurrent.ConcurrentBag<int>();
            // 40 draws on up to 8 threads, each with its own DAL. A single duplicate would bring
            // the distinct count below 40.
            System.Threading.Tasks.Parallel.For(0, 40, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 8 }, _ =>
            {
                var code = new BaseConfigDal().GetMaxCodeDal("LSH");
                Assert.True(code.Success, code.Message);
                numbers.Add(code.DataModel);
            });
            Assert.Equal(40, numbers.Distinct().Count());
        }

        [Fact]
        public void SaveQueryPageAndVoidInsideTransactions()
        {
            var dal = new OrderPretreatmentDal();
            // Both serials go on the same sale-out order, so the lookup by order number further
            // down would find both unless one is voided.
            string a = NewSerial(), b = NewSerial();
            Assert.True(dal.SaveOrderPretreatment(new List<TableOrderPretreatmentMt> { Pending(a, "XSA0000007", "温州安康诊所") }).Success);
            Assert.True(dal.SaveOrderPretreatment(new List<TableOrderPretreatmentMt> { Pending(b, "XSA0000007", "另一家诊所") }).Success);

            // A second save of the same serial fails on the header key and leaves no extra rows behind.
            var again = dal.SaveOrderPretreatment(new List<TableOrderPretreatmentMt> { Pending(a, "XSA0000007", "温州安康诊所") });
            Assert.False(again.Success);
            Assert.Single(dal.GetTableOrderRelationship(a).DataList);

            // Where with Between, && and ||-joined string Contains; one row per page, total of both.
            var user = ModelDataParameter.ModelUser.UserId;
            // The window runs from yesterday's midnight to tomorrow's, so rows added today fall
            // inside it at any time of day.
            string from = TestEnv.Today(-1) + " 00:00:00", to = TestEnv.Today(1) + " 00:00:00";
            // Page 1 with size 1 and keyword T, which every NewSerial serial contains. RecordCount
            // counts every match, not only the page, and it may include rows from earlier runs,
            // hence >= 2.
            var page = dal.GetOrderPretreatmentListDal(user, 1, 1, from, to, "T");
            Assert.True(page.Success, page.Message);
            Assert.Single(page.DataList);
            Assert.True(page.RecordCount >= 2);
            // 安康 appears only in a's buyer name, so a match here shows that the keyword also
            // searches buyer names.
            var byBuyer = dal.GetOrderPretreatmentListDal(user, 1, 10, from, to, "安康");
            Assert.Contains(byBuyer.DataList, x => x.Fpqqlsh == a);
            Assert.DoesNotContain(byBuyer.DataList, x => x.Fpqqlsh == b);

            // List Contains inside UseTran: both tables are voided together.
            Assert.True(dal.DltOrderPretreatmentDal(new List<string> { b }).Success);
            // An empty keyword lists everything, and the voided b is no longer among the results.
            Assert.DoesNotContain(dal.GetOrderPretreatmentListDal(user, 1, 10, from, to, "").DataList, x => x.Fpqqlsh == b);
            Assert.DoesNotContain(dal.GetTableOrderRelationshipToOrderNoDal("", new List<string> { "XSA0000007" }).DataList, x => x.Fpqqlsh == b);
            // An empty order-number list matches nothing rather than everything.
            Assert.Empty(dal.GetTableOrderRelationshipToOrderNoDal("", new List<string>()).DataList);

            // The second update finds no relationship rows, so the first one is rolled back.
            string lone = NewSerial();
            var mt = Pending(lone, "XSA0000007", "温州安康诊所");
            // With no relationship rows, the void's second update has nothing to touch.
            mt.OrderRt.Clear();
            Assert.True(dal.SaveOrderPretreatment(new List<TableOrderPretreatmentMt> { mt }).Success);
            Assert.False(dal.DltOrderPretreatmentDal(new List<string> { lone }).Success);
            // Status is still 1, so the header update was undone together with the failed one.
            Assert.Equal(1, dal.GetTableOrderPretreatmentMtDal(lone).DataModel.Status);
        }

        [Fact]
        public void StoredProcedureReadWithParametersLeftOut()
        {
            string serial = NewSerial();
            Assert.True(new OrderPretreatmentDal().SaveOrderPretreatment(new List<TableOrderPretreatmentMt> { Pending(serial, "XSA0000007", "温州安康诊所") }).Success);
            // The stored procedure is keyed by the serial just saved. Pending sets no email, so
            // the expected value comes from data the database already holds for this order.
            var email = new OrderInvoiceDal().GetEmail(serial);
            Assert.True(email.Success, email.Message);
            Assert.Equal("ankang@example.com", email.DataModel);
        }
    }
}
