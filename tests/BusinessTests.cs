/*
 * Tests the business jobs against the prepared database. They cover settings, login, sale-out
 * listing, merging into pending orders, splitting, deleting, rate splits, lot merging, amount
 * checks and discounts. The static helpers chain: Tasks picks sale-out rows, MakePending saves
 * them as one pending order and returns its serial, and PendingOf finds the pending orders behind
 * a sale-out order. Settings in ModelDataParameter.BaseDataSetup are global, so a test that
 * changes one restores it afterwards. The "OrderPretreatmentDetail" cache is cleared before
 * rereading a pending order that was just changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElsaVik;
using TelriNix;
using Xunit;
using ZalleTorModel;

namespace ZalleTor.Tests
{
    /// <summary>The business jobs the screens call, with the MariaDB stand-in behind them.</summary>
    public class BusinessTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Init runs before every test in this class.
        /// </summary>
        public BusinessTests() { TestEnv.Init(); }

        /// <summary>
        /// Builds the same ModelTask shape that OrderDal.GetWaitOrderListByOrderIds builds, with
        /// the full sale-out row kept in SaleOutMt.
        /// </summary>
        static ModelTask Task(ModelSaleOutMt a) =>
            new ModelTask { OrderNo = a.OrderNo, OrderType = a.OrderType, BusinessId = a.BusinessId, Fplxdm = a.Fplxdm, EntId = a.EntId, SaleOutMt = a };

        /// <summary>Selects sale-out orders as FrmOrderUninvoiced does, from a page of 100 that holds all the sample orders.</summary>
        public static List<ModelTask> Tasks(params string[] orderNos)
        {
            // Init runs here too because other test classes, such as AfterInvoiceTests, call
            // MakePending without this constructor running.
            TestEnv.Init();
            // Reads only page 1 with 100 rows, from 31 days back to today, with no filter. An
            // order outside that window, or past the first 100 rows, would be missing from the
            // result.
            var list = new BllOrderSaleOut().GetOrderSaleOutListBll(1, 100, TestEnv.Today(-31), TestEnv.Today(), new Dictionary<string, string>());
            Assert.True(list.Success, list.Message);
            // Order numbers that are not found are dropped without failing, and the tasks follow
            // the list's order, not the order of the arguments.
            return list.DataList.Where(a => orderNos.Contains(a.OrderNo)).Select(Task).ToList();
        }

        /// <summary>Turns selected sale-out orders into one pending order.</summary>
        public static string MakePending(params string[] orderNos)
        {
            var saved = new BllOrderPretreatment().SaveOrderPretreatmentBll(Tasks(orderNos));
            Assert.True(saved.Success, saved.Message);
            // On success DataModel holds the new pending order's serial, which the tests pass to
            // CacheOrderPretreatmentDetail and DltOrderPretreatmentBll.
            return saved.DataModel;
        }

        /// <summary>The pending orders that hold the lines of a sale-out order.</summary>
        public static List<TableOrderPretreatmentMt> PendingOf(string orderNo)
        {
            // Clearing the cache first makes the detail reads below reflect the database after
            // earlier changes in the same test.
            FunCache.RemoveAllCache("OrderPretreatmentDetail");
            var rt = new OrderPretreatmentDal().GetTableOrderRelationshipToOrderNoDal("E001", new List<string> { orderNo }, 1).DataList;
            // Several relationship rows can name the same serial, so Distinct keeps one detail
            // read for each pending order.
            return rt.Select(x => x.Fpqqlsh).Distinct().Select(x => new BllOrderPretreatment().CacheOrderPretreatmentDetail(x).DataModel).ToList();
        }

        /// <summary>Each line of the pending orders, discount lines too, keeps the old-order records that add up to it.</summary>
        public static void RecordsAddUp(IEnumerable<TableOrderPretreatmentMt> parts) =>
            Assert.All(parts.SelectMany(p => p.OrderDt.Select(d => (d, p.OrderOldData.Where(x => x.SortId == d.SortId).ToList()))),
                a => Assert.Equal((a.d.TaxAmount, a.d.Amount), (a.Item2.Sum(x => x.TaxAmount), a.Item2.Sum(x => x.Amount))));

        /// <summary>
        /// Raises the interval by 7, writes and reloads the settings, and checks that the reloaded
        /// value kept the change. It then puts the old interval back and saves again, so later
        /// tests see the original value.
        /// </summary>
        [Fact]
        public void SettingsLoadSaveAndReadBack()
        {
            var invoice = ModelDataParameter.BaseDataSetup.InvoiceSetup;
            int interval = invoice.AutomaticTaskInterval;
            invoice.AutomaticTaskInterval = interval + 7;
            Assert.True(new FunBaseData().SetAutomaticSetup().Success);
            Assert.True(new FunBaseData().SetDataParameter().Success);
            TestEnv.Grant();
            Assert.Equal(interval + 7, ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticTaskInterval);
            // These values come from the loaded settings. The first procedure setup must be
            // SaleOutMt, the entry OrderDal.GetWaitOrderListByOrderIds looks up.
            Assert.Equal("http://127.0.0.1:8800", ModelDataParameter.ZyApiParmt.WebUrl);
            Assert.Equal("SaleOutMt", ModelDataParameter.BaseDataSetup.ProcedureSetupList[0].DataType);
            ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticTaskInterval = interval;
            new FunBaseData().SetAutomaticSetup();
        }

        [Fact]
        public void LoginChecksThePassword()
        {
            var users = new BllUsers();
            // A wrong password and an empty user name give different messages, and neither login
            // succeeds.
            Assert.Equal("用户名或密码错误", users.UserLoginBll("admin", "wrong").Message);
            Assert.Equal("用户不存在", users.UserLoginBll("", "admin123").Message);
            var ok = users.UserLoginBll("admin", "admin123");
            Assert.True(ok.Success);
            // A successful login fills ModelDataParameter.ModelUser. Its enterprise E001 is the
            // one the sale-out rows and PendingOf use.
            Assert.Equal("E001", ModelDataParameter.ModelUser.EntId);
        }

        [Fact]
        public void SaleOutOrdersListByPageAndFilter()
        {
            var bll = new BllOrderSaleOut();
            var none = new Dictionary<string, string>();
            var count = bll.GetOrderSaleOutListCount(1, 3, TestEnv.Today(-31), TestEnv.Today(), none);
            // More than 3 records must exist, so that page 2 is not empty and the overlap check
            // below means something.
            Assert.True(count.RecordCount > 3);
            var first = bll.GetOrderSaleOutListBll(1, 3, TestEnv.Today(-31), TestEnv.Today(), none).DataList;
            var second = bll.GetOrderSaleOutListBll(2, 3, TestEnv.Today(-31), TestEnv.Today(), none).DataList;
            Assert.Equal(3, first.Count);
            // Pages do not overlap: no order number appears on both page 1 and page 2.
            Assert.Empty(first.Select(a => a.OrderNo).Intersect(second.Select(a => a.OrderNo)));
            Assert.All(first, a => Assert.Equal("E001", a.EntId));

            // The filter maps a field name to a value. Every returned business name must contain
            // the value.
            var filtered = bll.GetOrderSaleOutListBll(1, 50, TestEnv.Today(-31), TestEnv.Today(), new Dictionary<string, string> { { "BusinessName", "安康" } });
            Assert.All(filtered.DataList, a => Assert.Contains("安康", a.BusinessName));
            Assert.Equal("销售出库", filtered.DataList.Single(a => a.OrderNo == "XSA0000004").OrderTypeName);
            var lines = bll.GetModelSaleOutDtListBll(new List<string> { "XSA0000004" });
            Assert.True(lines.DataList.Count > 0);
            // A key that is not a plain field name gives a failed result instead of rows.
            Assert.False(bll.GetOrderSaleOutListBll(1, 10, TestEnv.Today(-31), TestEnv.Today(), new Dictionary<string, string> { { "1=1 or x", "a" } }).Success);
        }

        [Fact]
        public void SaleAndReturnBecomeOnePendingOrder()
        {
            // A sale order and a return order are merged into one pending order. The header total
            // of 275.72 must equal both the sum of its lines and the sum of its old-order records.
            string fpqqlsh = MakePending("XSA0000001", "XSC0000001");
            var order = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh).DataModel;
            Assert.Equal(275.72m, order.TaxAmount);
            Assert.Equal(order.TaxAmount, order.OrderDt.Sum(x => x.TaxAmount));
            Assert.Equal(order.TaxAmount, order.OrderOldData.Sum(x => x.TaxAmount));
            Assert.Equal(8, order.OrderDt.Single(x => x.GoodsName == "阿莫西林胶囊").Num);
            Assert.Equal(new[] { "XSA0000001", "XSC0000001" }, order.OrderRt.Select(x => x.OrderNo).OrderBy(x => x));
            Assert.Equal(2, order.OrderRtDetail.Count(x => x.OrderNo == "XSA0000001"));

            // The same orders can't go into a second pending order while this one is open.
            var again = new BllOrderPretreatment().SaveOrderPretreatmentBll(new List<ModelTask> { new ModelTask { OrderNo = "XSA0000001", BusinessId = "C001", SaleOutMt = new ModelSaleOutMt { TaxNum = "x" } } });
            // The refusal comes from the open pending order made above, which already holds
            // XSA0000001.
            Assert.Contains("不能重复选择", again.Message);
        }

        [Fact]
        public void EarlierMergeJoinsEachLineToItsOrder()
        {
            // ProcessOrderPretreatment1, the earlier merge that no screen calls, on one sale-out order's lines.
            var tasks = Tasks("XSA0000002");
            var lines = new BllOrderSaleOut().GetModelSaleOutDtListBll(new List<string> { "XSA0000002" }).DataList;
            // The method is private, so reflection reaches it through NonPublic and Instance.
            var earlier = typeof(BllOrderPretreatment).GetMethod("ProcessOrderPretreatment1", BindingFlags.NonPublic | BindingFlags.Instance);
            var merged = (ResultData<TableOrderPretreatmentMt>)earlier.Invoke(new BllOrderPretreatment(), new object[] { tasks, lines });
            Assert.True(merged.Success, merged.Message);
            Assert.Equal(tasks[0].SaleOutMt.TaxAmount, merged.DataModel.TaxAmount);
            Assert.Equal(lines.Count, merged.DataModel.OrderDt.Count);
        }

        [Fact]
        public void PendingOrderSplitsByQuantityAndByLines()
        {
            var bll = new BllOrderPretreatment();
            string fpqqlsh = MakePending("XSA0000002");
            var order = bll.CacheOrderPretreatmentDetail(fpqqlsh).DataModel;
            var line = order.OrderDt.First();
            // Two units of the first line are split off. split.DataModel is the serial of the new
            // pending order that holds them.
            var split = bll.OrderPretreatmentSplittingBll(new List<ModelTask> { new ModelTask { OrderSn = line.SortId, Num = 2 } }, order);
            Assert.True(split.Success, split.Message);
            FunCache.RemoveAllCache("OrderPretreatmentDetail");
            var rest = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh).DataModel;
            var part = new BllOrderPretreatment().CacheOrderPretreatmentDetail(split.DataModel).DataModel;
            Assert.Equal(line.Num - 2, rest.OrderDt.Single(x => x.GoodsId == line.GoodsId).Num);
            Assert.Equal(2, part.OrderDt.Single().Num);
            // Splitting moves amounts without changing them: the remainder plus the split-off part
            // equals the original total.
            Assert.Equal(order.TaxAmount, rest.TaxAmount + part.TaxAmount);
            Assert.Equal(part.TaxAmount, part.OrderOldData.Sum(x => x.TaxAmount));
            Assert.Equal(line.GoodsId, part.OrderRtDetail.Single().GoodsId);

            // One line per order: the rest (two lines) becomes two orders with new numbers.
            FunCache.RemoveAllCache("OrderPretreatmentDetail");
            Assert.True(new BllOrderPretreatment().ReloadMt(fpqqlsh, 1).Success);
            // After ReloadMt the remainder is reissued under new serials, so the old serial no
            // longer reads back.
            Assert.False(new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).Success);

            // A discount of 4.00 on the split-off 2 units, its record held as 1.00 and 3.00: one unit takes the 1.00 whole and 1.00 of the 3.00.
            var zk = bll.SetOrderPretreatmentToGoodsZk(part, part.OrderDt[0].SortId, 4m, new List<ModelTask>()).DataModel;
            var whole = zk.OrderOldData.Single(x => x.OrderNo == "0");
            // Splits the single -4.00 record into a copy of -1.00 (0.5 units, -0.88 amount, -0.12
            // tax) and a remainder of -3.00 (1.5 units). The total stays -4.00, since -0.88 +
            // -0.12 = -1.00.
            var one = bll.Copy(whole);
            (one.Num, one.Amount, one.Tax, one.TaxAmount) = (0.5m, -0.88m, -0.12m, -1m);
            (whole.Num, whole.Amount, whole.Tax, whole.TaxAmount) = (1.5m, whole.Amount + 0.88m, whole.Tax + 0.12m, -3m);
            zk.OrderOldData.Add(one);
            (zk.Amount, zk.TaxAmount) = (zk.OrderDt.Sum(x => x.Amount), zk.OrderDt.Sum(x => x.TaxAmount));
            // Splitting off one unit has to take the whole -1.00 record and part of the -3.00 one.
            // RecordsAddUp then checks that each line still equals its records.
            split = new BllOrderPretreatment().OrderPretreatmentSplittingBll(new List<ModelTask> { new ModelTask { OrderSn = zk.OrderDt[0].SortId, Num = 1 } }, zk);
            Assert.True(split.Success, split.Message);
            FunCache.RemoveAllCache("OrderPretreatmentDetail");
            RecordsAddUp(new[] { zk.Fpqqlsh, split.DataModel }.Select(x => new BllOrderPretreatment().CacheOrderPretreatmentDetail(x).DataModel));
        }

        [Fact]
        public void DeletedPendingOrderFreesItsSaleOutOrders()
        {
            string fpqqlsh = MakePending("XSA0000003");
            var deleted = new BllOrderPretreatment().DltOrderPretreatmentBll(new List<ModelTask> { new ModelTask { OrderNo = fpqqlsh } });
            Assert.True(deleted.Success, deleted.Message);
            // Deleting keeps the header row with Status 0. A new MakePending on the same order
            // then gets a different serial.
            Assert.Equal(0, new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(fpqqlsh).DataModel.Status);
            Assert.NotEqual(fpqqlsh, MakePending("XSA0000003"));
        }

        [Fact]
        public void RateSplitMakesOnePendingOrderPerRate()
        {
            // XSA0000003 holds two 13% lines and one 9% line; its pending orders are deleted first.
            var bll = new BllOrderPretreatment();
            // Pending orders already holding XSA0000003 are deleted first, or MakePending would be
            // refused as a repeat choice.
            bll.DltOrderPretreatmentBll(PendingOf("XSA0000003").Select(x => new ModelTask { OrderNo = x.Fpqqlsh }).ToList());
            ModelDataParameter.BaseDataSetup.InvoiceSetup.IsDifferentRateCd = "Y";
            try { MakePending("XSA0000003"); }
            finally { ModelDataParameter.BaseDataSetup.InvoiceSetup.IsDifferentRateCd = "N"; }
            var parts = PendingOf("XSA0000003");
            // The two 13% lines go into one pending order and the 9% line into another, giving
            // line counts of 1 and 2.
            Assert.Equal(new[] { 1, 2 }, parts.Select(x => x.OrderDt.Count).OrderBy(x => x));
            Assert.All(parts, p =>
            {
                Assert.Single(p.OrderDt.Select(x => x.Rate).Distinct());
                Assert.Equal(p.TaxAmount, p.OrderDt.Sum(x => x.TaxAmount));
                Assert.All(p.OrderDt, d => Assert.Equal(d.TaxAmount, p.OrderOldData.Where(x => x.SortId == d.SortId).Sum(x => x.TaxAmount)));
                Assert.Equal("XSA0000003", p.OrderRt.Single().OrderNo);
                Assert.NotEmpty(p.OrderRtDetail);
            });
            bll.DltOrderPretreatmentBll(parts.Select(x => new ModelTask { OrderNo = x.Fpqqlsh }).ToList());
        }

        [Fact]
        public void LotMergingAndTheClassificationRateCheck()
        {
            var bll = new BllOrderPretreatment();
            var invoice = ModelDataParameter.BaseDataSetup.InvoiceSetup;
            TableOrderPretreatmentDt Line(string goods, int fphxz, decimal taxAmount) =>
                new TableOrderPretreatmentDt { GoodsId = goods, GoodsName = goods, GoodsCode = goods, Fphxz = fphxz, Num = 10, Price = taxAmount / 10, TaxPrice = taxAmount / 10, Amount = taxAmount, TaxAmount = taxAmount, Spflbm = "1070301010000000000", Rate = 0.13m };
            // The two global switches are saved here and put back in finally, whatever the
            // assertions do.
            string merge = invoice.IsPiHaoHeBing, check = invoice.sljy;
            invoice.IsPiHaoHeBing = "Y";
            invoice.sljy = "Y";
            try
            {
                // A discount line without its discounted line keeps its amount, first in the list or not.
                Assert.Equal(95m, bll.LotNumberMerging(new List<TableOrderPretreatmentDt> { Line("g", 0, 100), Line("g", 1, -5) }).Sum(x => x.TaxAmount));
                Assert.Equal(95m, bll.LotNumberMerging(new List<TableOrderPretreatmentDt> { Line("g", 1, -5), Line("h", 0, 100) }).Sum(x => x.TaxAmount));

                // The classification allows 13%: a 3% line is refused, a 13% line passes.
                var three = Line("g", 0, 100);
                three.Rate = 0.03m;
                // The message is checked by substring only, so its wording around that substring
                // may change.
                Assert.Contains("不符", bll.CheckOrderPretreatmentDtSpflbm(new List<TableOrderPretreatmentDt> { three }).Message);
                Assert.True(bll.CheckOrderPretreatmentDtSpflbm(new List<TableOrderPretreatmentDt> { Line("g", 0, 100) }).Success);
            }
            finally
            {
                invoice.IsPiHaoHeBing = merge;
                invoice.sljy = check;
            }
        }

        [Fact]
        public void AmountCheckCountsLinesUnderOne()
        {
            // A line of 0.50 before the others: the lines already add up to the header, so none changes.
            TableOrderPretreatmentDt Line(decimal taxAmount) => new TableOrderPretreatmentDt { Num = 1, Rate = 0.13m, TaxAmount = taxAmount, Amount = taxAmount / 1.13m, Tax = taxAmount - taxAmount / 1.13m };
            // The lines add to 0.50 + 113 + 56.50 = 170, which equals the header, so CheckMt
            // leaves every line as it is.
            var mt = new TableOrderPretreatmentMt { TaxAmount = 170m, OrderDt = new List<TableOrderPretreatmentDt> { Line(0.50m), Line(113m), Line(56.50m) } };
            Assert.Equal(new[] { 0.50m, 113m, 56.50m }, new BllOrderPretreatment().CheckMt(mt, false).OrderDt.Select(x => x.TaxAmount));
        }

        [Fact]
        public void EachSalesAllowancePairsWithItsOwnSaleLine()
        {
            // Two sale lines of 100 and two allowances of 5 that either line covers.
            TableOrderPretreatmentDt Line(string goods, string type, decimal taxAmount) =>
                new TableOrderPretreatmentDt { GoodsId = goods, GoodsName = goods, OrderType = type, Num = 1, Amount = taxAmount, TaxAmount = taxAmount };
            var paired = new BllOrderPretreatment().CheckZr(new List<TableOrderPretreatmentDt> { Line("A", "XSA", 100), Line("B", "XSA", 100), Line("销售折让", "XSB", -5), Line("销售折让", "XSB", -5) });
            // After CheckZr, the lines with Fphxz 1 carry goods A and B, one each. So the two
            // allowances went to different sale lines, not both to A.
            Assert.Equal(new[] { "A", "B" }, paired.Where(x => x.Fphxz == 1).Select(x => x.GoodsId));
        }

        [Fact]
        public void EachTypedDiscountLineKeepsItsOldOrderRecord()
        {
            // As 单据编辑 calls it: two line discounts, the first taken off again, then the rest over the order.
            var bll = new BllOrderPretreatment();
            var m = bll.CacheOrderPretreatmentDetail(MakePending("XSA0000126")).DataModel;
            m = bll.SetOrderPretreatmentToGoodsZk(m, m.OrderDt[0].SortId, 10m, new List<ModelTask>()).DataModel;
            m = bll.SetOrderPretreatmentToGoodsZk(m, m.OrderDt[2].SortId, 5m, new List<ModelTask>()).DataModel;
            m = bll.ClearOrderPretreatmentToGoodsZk(m, m.OrderDt[1].SortId).DataModel;
            m = bll.SetOrderPretreatmentToOrderZk(m, 7m).DataModel;
            // Each goods line (Fphxz 2) is followed by its discount line (Fphxz 1). The cleared
            // 10.00 discount is replaced by a share of the order-wide discount.
            Assert.Equal(new[] { 2, 1, 2, 1, 2, 1 }, m.OrderDt.Select(x => x.Fphxz));
            Assert.Equal(m.OrderDt.Count(x => x.Fphxz == 1), m.OrderOldData.Count(x => x.OrderNo == "0"));
            Assert.All(m.OrderDt, d => Assert.Equal(d.TaxAmount, m.OrderOldData.Where(x => x.SortId == d.SortId).Sum(x => x.TaxAmount)));
            // 135.60 + 113.00 + 90.40 = 339.00. The discounts left are 5 on the line and 7 on the
            // order, 12 in all, which gives 327.00.
            Assert.Equal(135.60m + 113.00m + 90.40m - 12m, m.OrderOldData.Sum(x => x.TaxAmount));

            // With 校验税额 (CheckTax) on, the order discount stays off the lines' total too.
            var c = new List<ModelTask> { new ModelTask { OrderNo = MakePending("XSA000000047") } };
            ModelDataParameter.BaseDataSetup.InvoiceSetup.CheckTax = "Y";
            try
            {
                m = bll.SetOrderPretreatmentToOrderZk(bll.CacheOrderPretreatmentDetail(c[0].OrderNo).DataModel, 7m).DataModel;
                // 47 units at 5.65 give 265.55, and the order discount of 7 brings the lines to
                // 258.55.
                Assert.Equal(47 * 5.65m - 7m, m.OrderDt.Sum(x => x.TaxAmount));
            }
            finally
            {
                ModelDataParameter.BaseDataSetup.InvoiceSetup.CheckTax = "N";
                // Deleting in finally frees XSA000000047, so a later run can pick it again.
                bll.DltOrderPretreatmentBll(c);
            }
        }
    }
}
