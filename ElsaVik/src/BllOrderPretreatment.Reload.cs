/*
 * Prepares pending invoice orders and recalculates their line amounts. ReloadOrderPretreatment
 * either returns the order as it is or splits it into several orders, one per line (or line pair)
 * or one per distinct tax rate, depending on the processing type and two invoice settings. Split
 * orders are checked against the original for count and total amount before being returned. The
 * split reuses and relabels many of the original's line and relation objects in place, so the
 * input model is changed as a side effect. RecalculationOrderRate applies the active goods rate
 * policies to each line and checks that amount plus tax still equals the tax-inclusive total.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;


using TelriNix;
using ZalleTorModel;

namespace ElsaVik
{
    /// <summary>
    /// 待处理订单
    /// </summary>
    public partial class BllOrderPretreatment
    {

        /// <summary>
        /// 待处理订单 加载
        /// </summary>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> ReloadOrderPretreatment(TableOrderPretreatmentMt dataModel, string processingType, List<TableOldOrder> tableOlds)
        {

           

            // In automatic mode an order whose lines carry more than one distinct Rate is rejected
            // outright. Such an order never reaches the split branch below, because that branch
            // requires a non-automatic processing type.
            if (processingType == "Automatic")
            {

                List<decimal> rateList = dataModel.OrderDt.Select(a => a.Rate).Distinct().ToList();

                if (rateList.Count > 1)
                {
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "自动开票多税率拦截" };
                }
            }

            // Splitting happens only for a non-automatic order with more than one line and at
            // least one split setting equal to "Y". Every other case goes to the else branch,
            // which returns the single order unsplit.
            if (dataModel.OrderDt.Count > 1 && processingType != "Automatic" && (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsDifferentRateCd == "Y" || ModelDataParameter.BaseDataSetup.InvoiceSetup.IsOrderGoodsCd == "Y"))
            {
                string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                List<TableOrderPretreatmentMt> dataList = new List<TableOrderPretreatmentMt>();
                // The default result holds the original order alone. The by-rate branch returns
                // this list unchanged when all lines share one rate.
                dataList.Add(dataModel);

                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsOrderGoodsCd == "Y")
                {

                    // Per-line split. Each line whose Fphxz is not 1 starts a new order. A line
                    // with Fphxz 2 also takes the line that follows it, which is expected to be
                    // the Fphxz 1 line skipped by the check below.
                    dataList = new List<TableOrderPretreatmentMt>();

                    string date = DateTime.Now.ToString("yyyyMMdd");

                    // count is the number of orders the loop is expected to create. It is compared
                    // with dataList.Count after the loop, so a line with any other Fphxz value
                    // that is not 1 makes the split fail that check.
                    int count = dataModel.OrderDt.Where(a => a.Fphxz == 0 || a.Fphxz == 2).ToList().Count;



                    // num is the first sequence number for the new order numbers. It is
                    // incremented once per created order, giving consecutive numbers for the
                    // splits.
                    ResultData<int> msg = new FunBaseData().GetMaxNumFun("LSH", count);
                    if (!msg.Success)
                    {

                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:" + msg.Message };
                    }

                    int num = msg.DataModel;


                    for (int j = 0; j < dataModel.OrderDt.Count; j++)
                    {
                        TableOrderPretreatmentDt item = dataModel.OrderDt[j];

                        if (item.Fphxz != 1)
                        {
                            TableOrderPretreatmentMt dataModel1 = new TableOrderPretreatmentMt
                            {
                                Fpqqlsh = dataModel.Fpqqlsh,
                                Fplxdm = dataModel.Fplxdm,
                                FpType = dataModel.FpType,
                                KpType = dataModel.KpType,
                                Ghdwsbh = dataModel.Ghdwsbh,
                                Ghdwmch = dataModel.Ghdwmch,
                                Amount = 0,
                                Tax = 0,
                                TaxAmount = 0,
                                BusinessCode = dataModel.BusinessCode,
                                BusinessId = dataModel.BusinessId,
                                Status = 1,
                                Fphm = dataModel.Fphm,
                                Remark = dataModel.Remark,

                                OrderType = "F02",

                                AddTime = dataModel.AddTime,
                                Lastmodifytime = dataModel.Lastmodifytime,

                                YFpqqlsh = dataModel.YFpqqlsh,

                                RedConfirmOrder = dataModel.RedConfirmOrder,

                                UserId = dataModel.UserId,
                                EntId = dataModel.EntId,
                                InvoiceType = dataModel.InvoiceType,
                                ywy = dataModel.ywy,
                                HZYL1 = dataModel.HZYL1,
                                HZYL2 = dataModel.HZYL2,
                                HZYL3 = dataModel.HZYL3,
                                HZYL4 = dataModel.HZYL4,
                                HZYL5 = dataModel.HZYL5,
                            };

                            // The number is left-padded with zeros, and only its last 8 digits are
                            // kept. For example, on 20240105 with num 123 the code becomes
                            // LSHL2024010500000123. A num longer than 8 digits is truncated to its
                            // low 8 digits.
                            string count1 = "00000000000000000" + num;
                            dataModel1.Fpqqlsh = "LSHL" + date + count1.Substring(count1.Length - 8);
                            dataModel1.OrderDt = new List<TableOrderPretreatmentDt>();
                            dataModel1.OrderOldData = new List<TableOldOrder>();

                            // The line object is shared with dataModel.OrderDt, so the original
                            // order's line now also carries the new number and SortId 1.
                            item.Fpqqlsh = dataModel1.Fpqqlsh;
                            item.SortId = 1;

                            List<TableOldOrder> tableOlds1 = new List<TableOldOrder>();


                            dataModel1.OrderDt.Add(item);

                            // The relation detail is matched by GoodsId and Pihao. A missing match
                            // throws an exception instead of returning a failure result.
                            TableOrderRelationshipDt tableOrder = dataModel.OrderRtDetail.FirstOrDefault(a => a.GoodsId == item.GoodsId && a.Pihao == item.Pihao);

                            if (tableOrder == null)
                            {
                                throw new Exception("单据拆分：单据明细匹配失败,请检查[GoodsId,Pihao]是否匹配");
                            }

                            TableOldOrder tableOld = new TableOldOrder
                            {
                                Fpqqlsh = item.Fpqqlsh,
                                AddTime = "",
                                Amount = item.Amount,
                                TaxAmount = item.TaxAmount,
                                GoodsId = item.GoodsId,
                                Num = item.Num,
                                Pihao = item.Pihao,
                                Price = item.Price,
                                Rate = item.Rate,
                                Tax = item.Tax,
                                TaxPrice = item.TaxPrice,
                                SortId = item.SortId,

                                OrderNo = tableOrder.OrderNo,
                                OrderSn = item.OrderSn,
                            };

                            tableOlds1.Add(tableOld);

                            // The split's totals start from the first line. They are then
                            // increased by the paired line when Fphxz is 2.
                            dataModel1.Tax = item.Tax;
                            dataModel1.TaxAmount = item.TaxAmount;
                            dataModel1.Amount = item.Amount;
                            dataModel1.OrderOldData.AddRange(tableOlds1);

                            // The paired line is read by index j + 1. The loop still visits that
                            // index afterwards, and is expected to skip it through the Fphxz != 1
                            // check.
                            if (item.Fphxz == 2)
                            {
                                TableOrderPretreatmentDt item1 = dataModel.OrderDt[j + 1];
                                item1.Fpqqlsh = dataModel1.Fpqqlsh;
                                item1.SortId = 1;

                                List<TableOldOrder> tableOlds2 = new List<TableOldOrder>();


                                dataModel1.OrderDt.Add(item1);

                                TableOldOrder tableOld1 = new TableOldOrder
                                {
                                    Fpqqlsh = item1.Fpqqlsh,
                                    AddTime = "",
                                    Amount = item1.Amount,
                                    TaxAmount = item1.TaxAmount,
                                    GoodsId = item1.GoodsId,
                                    Num = item1.Num,
                                    Pihao = item1.Pihao,
                                    Price = item1.Price,
                                    Rate = item1.Rate,
                                    Tax = item1.Tax,
                                    TaxPrice = item1.TaxPrice,
                                    SortId = item1.SortId,

                                    OrderNo = dataModel.OrderRtDetail.Where(a => a.GoodsId == item1.GoodsId && a.Pihao == item1.Pihao).FirstOrDefault().OrderNo,
                                    OrderSn = item1.OrderSn,
                                };

                                tableOlds2.Add(tableOld1);


                                dataModel1.Tax += item1.Tax;
                                dataModel1.TaxAmount += item1.TaxAmount;
                                dataModel1.Amount += item1.Amount;
                                dataModel1.OrderOldData.AddRange(tableOlds2);

                            }

                            // The filter keeps only relation details still labelled with the
                            // original Fpqqlsh whose goods and batch match the first line. The
                            // Select relabels those same objects rather than copies, and this
                            // happens when ToList runs. As a result, a detail already taken by an
                            // earlier split no longer matches here.
                            dataModel1.OrderRtDetail = dataModel.OrderRtDetail.Where(a => a.Fpqqlsh == dataModel.Fpqqlsh && a.GoodsId == item.GoodsId && a.Pihao == item.Pihao).Select(relation =>
                            {
                                relation.Fpqqlsh = dataModel1.Fpqqlsh;

                                return relation;
                            }).ToList();


                            List<string> orderList = dataModel1.OrderRtDetail.Select(a => a.OrderNo).Distinct().ToList();

                            // Header relations are selected by the order numbers of this split's
                            // details and relabelled in place, as above. A header already claimed
                            // by an earlier split carries a new Fpqqlsh, so it is not selected
                            // again.
                            dataModel1.OrderRt = dataModel.OrderRt.Where(a => orderList.Contains(a.OrderNo) && a.Fpqqlsh == dataModel.Fpqqlsh).Select(relation =>
                            {
                                relation.Fpqqlsh = dataModel1.Fpqqlsh;
                                return relation;
                            }).ToList();


                            dataList.Add(dataModel1);

                            num += 1;

                        }



                    }

                    if (dataList == null)
                    {
                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:单据明细拆分失败dataList == null" };
                    }

                    // The number of split orders must equal the number of Fphxz 0 or 2 lines
                    // counted before the numbers were requested.
                    if (dataList.Count != count)
                    {

                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:" + string.Format("单据明细拆分失败dataList.Count{0} != count{1}", dataList.Count, count) };
                    }

                    // A rounding tolerance of 0.06 applies. For example, an original Amount of
                    // 100.00 against split sums of 99.95 passes (a difference of 0.05), while
                    // 99.93 fails (0.07).
                    if (Math.Abs(dataModel.Amount - dataList.Sum(a => a.Amount)) > 0.06M)
                    {

                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:" + string.Format("单据明细拆分失败,合计金额与原单不符dataModel.Amount{0} - dataList.Sum(a => a.Amount){1}> 0.06", dataModel.Amount, dataList.Sum(a => a.Amount)) };
                    }


                    return new ResultData<TableOrderPretreatmentMt> { Success = true, DataList = dataList };
                }

                // Split by rate: one order per distinct Rate, in the order the rates first appear
                // in OrderDt.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsDifferentRateCd == "Y")
                {
                    List<decimal> rateList = dataModel.OrderDt.Select(a => a.Rate).Distinct().ToList();

                    if (rateList.Count <= 1)
                    {
                        return new ResultData<TableOrderPretreatmentMt> { Success = true, DataList = dataList };
                    }

                    dataList = new List<TableOrderPretreatmentMt>();


                    // A failed number request stores its message here and stops the loop. The
                    // message is returned only later, after the optional automatic task step.
                    string errorMsg = "";

                    decimal rateAmount = 0;

                    decimal rateTax = 0;
                    decimal rateNum = 0;

                    int orderSn = 1;


                    // rn counts the groups already built. The first group keeps the original
                    // Fpqqlsh, and each later group gets a new code from GetMaxCodeFun.
                    int rn = 0;

                    foreach (decimal rate in rateList)
                    {
                        var mt = new TableOrderPretreatmentMt
                        {
                            Fpqqlsh = dataModel.Fpqqlsh,
                            Fplxdm = dataModel.Fplxdm,
                            FpType = dataModel.FpType,
                            KpType = dataModel.KpType,
                            Ghdwsbh = dataModel.Ghdwsbh,
                            Ghdwmch = dataModel.Ghdwmch,
                            GhdzAndDh = dataModel.GhdzAndDh,
                            GhNumber = dataModel.GhNumber,
                            Amount = 0,
                            Tax = 0,
                            TaxAmount = 0,
                            BusinessCode = dataModel.BusinessCode,
                            BusinessId = dataModel.BusinessId,
                            Status = 1,
                            Fphm = dataModel.Fphm,
                            Remark = dataModel.Remark,

                            OrderType = "F02",

                            AddTime = dataModel.AddTime,
                            Lastmodifytime = dataModel.Lastmodifytime,

                            YFpqqlsh = dataModel.YFpqqlsh,

                            RedConfirmOrder = dataModel.RedConfirmOrder,

                            UserId = dataModel.UserId,
                            EntId = dataModel.EntId,
                            InvoiceType = dataModel.InvoiceType,
                            ywy = dataModel.ywy,
                            HZYL1 = dataModel.HZYL1,
                            HZYL2 = dataModel.HZYL2,
                            HZYL3 = dataModel.HZYL3,
                            HZYL4 = dataModel.HZYL4,
                            HZYL5 = dataModel.HZYL5,
                        };

                        // For the zero-rate group, Fplxdm is set to "026" and 专 is replaced with 普
                        // in FpType. Groups with other rates keep the original values.
                        if (rate == 0)
                        {

                            mt.Fplxdm = "026";
                            mt.FpType = dataModel.FpType.Replace("专", "普");
                        }


                        if (rn > 0)
                        {
                            ResultData<string> msg = new FunBaseData().GetMaxCodeFun("LSH", 20, "L");
                            if (!msg.Success)
                            {
                                errorMsg = "单据明细拆分错误，" + msg.Message;
                                break;
                            }

                            mt.Fpqqlsh = msg.DataModel;
                        }

                        // Lines are grouped by exact equality with the current rate. These are the
                        // original line objects, which are relabelled below.
                        mt.OrderDt = dataModel.OrderDt.Where(a => a.Rate == rate).ToList();
                        // Relation details and old-order data belong to the group when some line
                        // of the group has the same Pihao and GoodsId. Both lists hold the
                        // original objects, so the relabelling also changes dataModel's lists.
                        mt.OrderRtDetail = dataModel.OrderRtDetail.Where(a => mt.OrderDt.Exists(b => b.Pihao == a.Pihao && b.GoodsId == a.GoodsId)).ToList();
                        mt.Amount = mt.OrderDt.Sum(a => a.Amount);
                        mt.Tax = mt.OrderDt.Sum(a => a.Tax);
                        mt.TaxAmount = mt.OrderDt.Sum(a => a.TaxAmount);
                        mt.OrderOldData = dataModel.OrderOldData.Where(a => mt.OrderDt.Exists(b => b.Pihao == a.Pihao && b.GoodsId == a.GoodsId)).ToList();
                        mt.OrderOldData.ForEach(item =>
                        {
                            item.Fpqqlsh = mt.Fpqqlsh;
                        });

                        // OrderSn restarts at 1 for each group, through the captured counter. A
                        // group of three lines gets 1, 2 and 3.
                        orderSn = 1;
                        mt.OrderDt.ForEach(item =>
                        {

                            item.Fpqqlsh = mt.Fpqqlsh;
                            item.OrderSn = orderSn++;
                        });
                        // Renumber is called only after OrderSn has been reassigned, with the
                        // group's lines and old-order data.
                        Renumber(mt.OrderDt, mt.OrderOldData);
                        mt.OrderRtDetail.ForEach(item =>
                        {

                            item.Fpqqlsh = mt.Fpqqlsh;

                        });

                        List<string> orderList = mt.OrderRtDetail.Select(a => a.OrderNo).Distinct().ToList();

                        // Unlike the detail relations, each header relation passes through Copy
                        // before its Fpqqlsh is set. A header shared by several rate groups can
                        // therefore carry a different Fpqqlsh in each group.
                        mt.OrderRt = dataModel.OrderRt.Where(a => orderList.Contains(a.OrderNo)).Select(item =>
                        {
                            item = Copy(item);
                            item.Fpqqlsh = mt.Fpqqlsh;
                            return item;
                        }).ToList();



                        mt.OrderRt.ForEach(item =>
                        {
                            item.Fpqqlsh = mt.Fpqqlsh;
                        });


                        dataList.Add(mt);


                        // The running totals feed the amount and line-count checks after the loop.
                        rateAmount += mt.Amount;
                        rateTax += mt.Tax;
                        rateNum += mt.OrderDt.Count;
                        rn += 1;


                    }

                    // In automatic mode with more than one group, each split order is serialized
                    // to JSON as an automatic task grouped under the original Fpqqlsh. The save
                    // result is logged whether it succeeds or fails.
                    if (processingType == "Automatic")
                    {
                        if (dataList.Count > 1)
                        {
                            List<TableAutomaticTask> taskList = new List<TableAutomaticTask>();

                            dataList.ForEach(item =>
                            {
                                string dataSources = JsonConvert.SerializeObject(item);
                                taskList.Add(new TableAutomaticTask
                                {
                                    FpqqlshGroup = dataModel.Fpqqlsh,

                                    Fpqqlsh = item.Fpqqlsh,
                                    UserId = item.Remark,
                                    EntId = item.EntId,
                                    DataSource = dataSources
                                });
                            });

                            if (taskList != null && taskList.Count > 0)
                            {
                                ResultData<string> msg = new AutomaticInvoiceDal().SaveAutomaticTask(taskList);
                                FunLog.Info("自动插入记录", msg.Message);


                                if (!msg.Success)
                                {
                                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment    待处理单据拆分   错误信息:自动任务插入失败" };
                                }
                            }

                        }
                    }


                    // The error from a failed number request is reported here, after the loop and
                    // the task step.
                    if (!string.IsNullOrWhiteSpace(errorMsg))
                    {
                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = errorMsg };
                    }

                    if (dataList == null)
                    {
                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:dataList == null" };
                    }

                    // A loop stopped early by a number error yields fewer orders than rates. That
                    // case is already returned above through errorMsg.
                    if (dataList.Count != rateList.Count)
                    {
                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:" + string.Format("单据明细拆分失败dataList.Count{0} !=  rateList.Count{1}", dataList.Count, rateList.Count) };
                    }

                    // The same 0.06 tolerance as the per-line split applies, but to the running
                    // rateAmount.
                    if (Math.Abs(dataModel.Amount - rateAmount) > 0.06M)
                    {

                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:" + string.Format("单据明细拆分失败,合计金额与原单不符dataModel.Amount{0} - rateAmount{1}>0.06", dataModel.Amount, rateAmount) };
                    }

                    // Every original line must land in exactly one rate group. rateNum is the sum
                    // of the group line counts.
                    if (dataModel.OrderDt.Count != rateNum)
                    {

                        return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:" + string.Format("单据明细拆分失败,商品数量与原单不符dataModel.OrderDt.Count{0} != rateNum{1}", dataModel.OrderDt.Count, rateNum) };
                    }

                    return new ResultData<TableOrderPretreatmentMt> { Success = true, DataList = dataList };
                }

            }
            else
            {
                // Without a split, a single zero-rate line is enough to change Fplxdm and FpType
                // for the whole order, which is still returned as its only element.
                if (dataModel.OrderDt.FirstOrDefault(a => a.Rate == 0) != null)
                {
                    dataModel.Fplxdm = "026";
                    dataModel.FpType = dataModel.FpType.Replace("专", "普");
                }

                List<TableOrderPretreatmentMt> dataList = new List<TableOrderPretreatmentMt>();
                dataList.Add(dataModel);

                return new ResultData<TableOrderPretreatmentMt> { Success = true, DataList = dataList };
            }


            // Reached only when the split branch was entered but neither setting check led to a
            // return.
            return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:ReloadOrderPretreatment   待处理单据拆分   拦截信息:请检查按税率拆单是否开启" };
        }

        /// <summary>
        /// Maps an order type code to a KpType value: "XSA" gives 0, "XSC" gives 1 and "XSB" gives
        /// 4. Any other code, including null, gives 0.
        /// </summary>
        int GetKpType(string orderType)
        {
            int kptype = 0;

            switch (orderType)
            {
                case "XSA":
                    kptype = 0;
                    break;
                case "XSC":
                    kptype = 1;
                    break;
                case "XSB":
                    kptype = 4;
                    break;
                default:
                    kptype = 0;
                    break;
            }



            return kptype;
        }


        /// <summary>
        /// 按订单重算订单金额税额
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="orderTypeNum"></param>
        /// <returns></returns>
        ResultData<TableOrderPretreatmentMt> RecalculationOrderRate(TableOrderPretreatmentMt dataModel, int orderTypeNum)
        {
            // Recomputes the amounts of lines whose goods have an active rate policy with a
            // different rate. When orderTypeNum is 1 and the order's TaxAmount is negative, the
            // order is returned untouched. An empty policy list, or no active policy for the
            // order's goods, also returns the order unchanged and counts as success.
            if (orderTypeNum == 1 && dataModel.TaxAmount < 0)
            {
                return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
            }

            ResultData<TableGoodsRatePolicy> msg = new BllGoods().CacheGoodsRatePolicyList(dataModel.EntId);

            if (!msg.Success)
            {
                return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:RecalculationOrderRate  订单商品加载优惠政策重算订单金额税额   拦截信息:" + msg.Message };
            }

            if (msg.DataList == null || msg.DataList.Count == 0)
            {

                return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
            }


            List<TableGoodsRatePolicy> ratePolicyListT = msg.DataList;


            string[] goodsArray = dataModel.OrderDt.Select(a => a.GoodsId).Distinct().ToArray();



            //获取有效优惠政策商品
            DateTime nowTime = System.DateTime.Now;

            // A policy is active when its Status is 2, its GoodsId appears in the order, and
            // StartDate ≤ now ≤ EndDate. The dates are parsed with DateTime.Parse, which throws on
            // text it cannot parse.
            List<TableGoodsRatePolicy> ratePolicyList = ratePolicyListT.Where(a => a.Status == 2 && goodsArray.Any(b => a.GoodsId == b) && DateTime.Compare(DateTime.Parse(a.StartDate), nowTime) <= 0 && DateTime.Compare(DateTime.Parse(a.EndDate), nowTime) >= 0)
                .ToList();


            if (ratePolicyList == null || ratePolicyList.Count == 0)
            {

                return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
            }


            decimal taxAmount = 0;
            decimal amount = 0;
            decimal tax = 0;


            // TaxAmount is the fixed tax-inclusive total of each line, and it is never changed.
            // Only Rate, Amount, Tax, Price and possibly ZeroRateFlag are rewritten. Lines without
            // a matching policy add their existing Amount and Tax to the sums unchanged.
            dataModel.OrderDt.ForEach(goods =>
            {

                taxAmount += goods.TaxAmount;

                // The first policy for the goods whose YhRate differs from the line's current Rate
                // is used. A line already at the policy rate counts as unmatched.
                TableGoodsRatePolicy ratePolicy = ratePolicyList.FirstOrDefault(a => a.GoodsId == goods.GoodsId && goods.Rate != a.YhRate);

                if (ratePolicy == null)
                {
                    tax += goods.Tax;
                    amount += goods.Amount;
                    return;
                }

                goods.Rate = ratePolicy.YhRate;
                if (ratePolicy.PolicyType == "免税")
                {
                    // A policy of type 免税 also sets ZeroRateFlag to "1" on top of the rate change.
                    goods.ZeroRateFlag = "1";
                }

                // Amount is backed out of the tax-inclusive total at the new rate, rounded to 2
                // places away from zero. For example, a TaxAmount of 113.00 at rate 0.13 gives an
                // Amount of 100.00.
                goods.Amount = Math.Round(goods.TaxAmount / (1 + goods.Rate), 2, MidpointRounding.AwayFromZero);

                // Tax is the remainder, so 113.00 − 100.00 = 13.00. For a negative TaxAmount the
                // magnitudes are subtracted and the sign is restored. For example, −113.00 and
                // −100.00 give a Tax of −13.00.
                if (goods.TaxAmount > 0)
                {
                    goods.Tax = Math.Round(goods.TaxAmount - goods.Amount, 2);
                }
                else
                {
                    goods.Tax = -Math.Round(Math.Abs(goods.TaxAmount) - Math.Abs(goods.Amount), 2);
                }

                // Unit price is Amount divided by Num, rounded to 8 places away from zero. A Num
                // of zero makes this decimal division throw DivideByZeroException.
                goods.Price = Math.Round(goods.Amount / goods.Num, 8, MidpointRounding.AwayFromZero);


                tax += goods.Tax;
                amount += goods.Amount;

            });

            // Exact equality is required between the unchanged tax-inclusive total and the
            // recomputed amount plus tax. The lines have already been rewritten when this fails,
            // so dataModel keeps the changed values even on a failure result.
            if (taxAmount != amount + tax)
            {
                return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "方法:RecalculationOrderRate  订单商品加载优惠政策重算订单金额税额   拦截信息:" + string.Format("商品优惠政策加载失败taxAmount{0} != amount{1} + tax{2}", taxAmount, amount, tax) };

            }

            return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };

        }
    }



}
