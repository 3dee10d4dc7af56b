/*
 * Builds, loads and reshapes order pretreatment records: a paged header list, a single order with
 * its detail lines, and a cached order with its relationship and old-line data, each read through
 * OrderPretreatmentDal. Detail lines can be merged three ways: by identical goods and price with
 * absorption of leftover lines flagged Fphxz 1, into one line, or into one line per tax rate. Each
 * merge runs only when its switch in ModelDataParameter.BaseDataSetup.InvoiceSetup is on. CheckDt
 * derives a line's net amount and tax from its tax-inclusive amount and rate, and CheckMt applies
 * it to every line, then pushes any gap from the header total onto the largest line. The merge
 * overloads that return a header call CheckMt without saving when CheckTax is "Y".
 */
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using static System.Net.WebRequestMethods;

namespace ElsaVik
{
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// 根据传入的条件获取编码列表数据
        /// </summary>
        /// <param name="valStr">传入的查询条件</param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> GetOrderPretreatmentListBll(int pageIndex, int pageSize, string startDate, string enddDate, string valStr)
        {
            // The current user's UserId is passed to the data layer as the first filter argument.
            var fgLbid = ModelDataParameter.ModelUser.UserId;  //分公司id

            var orderPretreatmentDal = new OrderPretreatmentDal();
            var res = orderPretreatmentDal.GetOrderPretreatmentListDal(fgLbid, pageIndex, pageSize, startDate, enddDate, valStr);
            // A failed query is only logged. The result is still returned, so callers must check
            // Success.
            if (!res.Success)
            {
               FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentListBll", res.Message);
            }
            // PageCount is the record count divided by the page size, rounded up. For example, 45
            // records at 20 per page give 2.25, which becomes 3. With no records, PageCount is
            // left as the data layer set it.
            if (res.RecordCount > 0)
            {
                res.PageCount = (int)Math.Ceiling((double)res.RecordCount / pageSize / 1.0);
            }
            return res;
        }

 

        /// <summary>
        /// Merges detail lines that share goods, price and flag fields, then folds each unpaired
        /// Fphxz 1 line into another same-goods Fphxz 1 line. The comparisons and sums are on
        /// TaxAmount.
        /// </summary>
        public List<TableOrderPretreatmentDt> LotNumberMerging(List<TableOrderPretreatmentDt> data)
        {

            // Any value other than exactly "Y" returns the input list untouched.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsPiHaoHeBing != "Y")
            {
                return data;
            }


            // GroupBy keeps the order in which each key first appears. Tax, TaxAmount, Amount and
            // Num are summed per group, and every merged line gets KpType 2.
            var NewData = data.GroupBy(a => new { a.Fphxz ,a.Fpqqlsh, a.Spflbm, a.GoodsId, a.GoodsCode, a.GoodsName, a.GoodsSpec ,a.Unit,a.Rate, a.Price, a.TaxPrice, a.ZeroRateFlag }).Select(a => new TableOrderPretreatmentDt()
            {
                Fphxz = a.Key.Fphxz,
                Fpqqlsh = a.Key.Fpqqlsh,
                Spflbm = a.Key.Spflbm,
                GoodsId = a.Key.GoodsId,
                GoodsCode = a.Key.GoodsCode,
                GoodsName = a.Key.GoodsName,
                GoodsSpec = a.Key.GoodsSpec,
                ZeroRateFlag = a.Key.ZeroRateFlag,
                Unit = a.Key.Unit,
                Rate = a.Key.Rate,
                Price = a.Key.Price,
                TaxPrice = a.Key.TaxPrice,
                Tax = a.Sum(b => b.Tax),
                TaxAmount = a.Sum(b => b.TaxAmount),
                Amount = a.Sum(b => b.Amount),
                Num = a.Sum(b => b.Num),
                KpType = 2
            }).ToList();

            var index = 1;

            // SortId is renumbered from 1 because the steps below find lines by SortId and need it
            // to be unique.
            NewData.ForEach(a => { a.SortId = index++; });

            // An Fphxz 2 line directly followed by an Fphxz 1 line forms a pair, and neither line
            // is collected. For example, flags [2,1,1,2] collect only the third line (its
            // predecessor is 1) and the fourth line (nothing follows it).
            List<TableOrderPretreatmentDt> firstData = new List<TableOrderPretreatmentDt>();

            //发现单据有存在单条红字明细数据的情况   将其他负数为0
            for (int i = 0; i < NewData.Count; i++)
            {
                if (NewData[i].Fphxz == 2)
                {
                    if (i + 1 >= NewData.Count || NewData[i + 1].Fphxz != 1)
                    {
                        firstData.Add(NewData[i]);
                    }
                }
                if (NewData[i].Fphxz == 1)
                {
                    if (i - 1 < 0 || NewData[i - 1].Fphxz != 2)
                    {
                        firstData.Add(NewData[i]);
                    }

                }

            }

            // Reassigned for each collected line, so it always holds the current same-goods lines
            // of NewData.
            List<TableOrderPretreatmentDt> itemdata = new List<TableOrderPretreatmentDt>();
            //判断是否有蓝字熊数据   将蓝字数据的红字单据明细合并到蓝字中

            firstData.ForEach(x =>
            {
                if (x.Fphxz == 1)
                {
                    // Same-goods lines in list order. The first Fphxz 1 line other than x whose
                    // TaxAmount, plus x's and the preceding same-goods line's (if any), stays above
                    // zero absorbs x.
                    itemdata = NewData.Where(a => a.GoodsId == x.GoodsId).ToList();
                    for (int i = 0; i < itemdata.Count; i++)
                    {
                        if (itemdata[i].Fphxz == 1 && itemdata[i] != x)
                        {
                            // The preceding line counts only when i > 0. For example, with
                            // same-goods lines [P flag 2 at 100, Q flag 1 at -10, x at -30], Q is
                            // checked with -10 + -30 + 100 = 60, which is above 0, so Q absorbs x.
                            if ((itemdata[i].TaxAmount + x.TaxAmount + (i > 0 ? itemdata[i - 1].TaxAmount : 0)) > 0)
                            {
                                // itemdata holds the same objects as NewData, and SortId is still
                                // unique here, so this finds the line at itemdata[i].
                                var ss = NewData.Where(aa => aa.SortId == itemdata[i].SortId).FirstOrDefault();
                                ss.TaxAmount += x.TaxAmount;
                                ss.Amount += x.Amount;
                                ss.Tax += x.Tax;
                                // Price and TaxPrice are recomputed from the merged totals over
                                // the unchanged Num, to 8 decimal places.
                                ss.Price = Math.Round(ss.Amount / ss.Num, 8);
                                ss.TaxPrice = Math.Round(ss.TaxAmount / ss.Num, 8);

                                // Only NewData loses x. firstData is still being iterated and
                                // keeps it, and later itemdata queries no longer see x.
                                NewData.Remove(x);
                                break;
                            }
                        }
                    }
                }
                if (x.Fphxz == 2)
                {
                    // An unpaired Fphxz 2 line stays in the list with its flag reset to 0.
                    NewData.Where(a => a.SortId == x.SortId).FirstOrDefault().Fphxz = 0;
                }
            });

            // Renumbering closes the SortId gaps left by removed lines.
            index = 1;
            NewData.ForEach(a => { a.SortId = index++; });

            // When neither grouping nor absorption reduced the count, the original list is
            // returned. The flag resets and KpType values set on the merged copies are then not
            // returned.
            if (NewData.Count() == data.Count)
            {
                return data;
            }
            return NewData;
        }

        /// <summary>
        /// 传入的model修正
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public TableOrderPretreatmentMt CheckMt(TableOrderPretreatmentMt Model, bool IsSave = true)
        {
            // 明细合计
            try
            {
                // Totals are accumulated from every line while only lines with an absolute
                // TaxAmount of at least 1 pass through CheckDt. These sums are then compared with
                // the header's TaxAmount.
                var Tax = new Decimal();
                var Amount = new Decimal();
                var TaxAmount = new Decimal();

                int index = 0;

                //明细矫正
                for (int i = 0; i < Model.OrderDt.Count; i++)
                {
                    // Only lines with an absolute TaxAmount of at least 1 are corrected. Every
                    // line is summed.
                    if (Math.Abs(Model.OrderDt[i].TaxAmount) >= 1)
                    {
                        Model.OrderDt[i] = CheckDt(Model.OrderDt[i]);
                        // index ends on the corrected line with the largest absolute TaxAmount. On
                        // ties, the earlier line wins because the comparison is strict.
                        if (Math.Abs(Model.OrderDt[i].TaxAmount) > Math.Abs(Model.OrderDt[index].TaxAmount))
                        {
                            index = i;
                        }
                    }
                    Tax += Model.OrderDt[i].Tax;
                    Amount += Model.OrderDt[i].Amount;
                    TaxAmount += Model.OrderDt[i].TaxAmount;
                }

                // For example, a header at 1000.10 and line sums of 1000.00 give 0.10. The largest
                // line gains 0.10, and its Amount and Tax are re-derived. CheckDt leaves TaxAmount
                // as set, so the remainder after one pass is at most 0.005 and the loop exits.
                var old = Model.TaxAmount - TaxAmount;
                while (Math.Abs(old) >= 0.06m)
                {
                    TaxAmount -= Model.OrderDt[index].TaxAmount;
                    Tax -= Model.OrderDt[index].Tax;
                    Amount -= Model.OrderDt[index].Amount;
                    // The line's old values were taken out of the sums above so that its corrected
                    // values can be added back without double counting.
                    Model.OrderDt[index].TaxAmount = Model.OrderDt[index].TaxAmount + Math.Round(old, 2);
                    Model.OrderDt[index] = CheckDt(Model.OrderDt[index]);
                    Tax += Model.OrderDt[index].Tax;
                    Amount += Model.OrderDt[index].Amount;
                    TaxAmount += Model.OrderDt[index].TaxAmount;
                    old = Model.TaxAmount - TaxAmount;
                }

                //  修正单据

                Model.Amount = Math.Round(Amount, 2);
                // The header's TaxAmount is kept as given. Only Amount and Tax are replaced by the
                // rounded line sums.
                Model.Tax = Math.Round(Tax, 2);

                // A failed save is logged, and the corrected model is still returned.
                if (IsSave)
                {
                    var SaveRes = new BllOrderPretreatment().EditOrderPretreatmentBll(Model);
                    if (!SaveRes.Success)
                    {
                        //保存单据失败
                        FunLog.Error("BllOrderPretreatment/SaveOrderPretreatment", Model.Fpqqlsh + "  " + SaveRes.Message);
                    }
                }
                return Model;
            }
            catch (Exception e)
            {
                // The model, possibly half corrected, is handed to the log before the error is
                // written, and it is returned as it stands.
                FunLog.TData = Model;
                FunLog.Error("CheckMt", e.Message);
                return Model;
 
            }
        }

        /// <summary>
        /// 传入的Dt修正
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public TableOrderPretreatmentDt CheckDt(TableOrderPretreatmentDt Model)
        {
            // Splits the tax-inclusive TaxAmount by the rate. For example, 113 at a rate of 0.13
            // gives Amount 100.00 and Tax 13.00, and with Num 4, Price becomes 25. TaxAmount and
            // TaxPrice are left unchanged.
            try
            {
                // Price is derived only when there is a quantity to divide by.
                if (Model.Num != 0)
                {
                    Model.Amount = Math.Round(Model.TaxAmount / (1 + Model.Rate), 2);
                    Model.Tax = Math.Round(Model.TaxAmount - Model.Amount, 2);
                    Model.Price = Math.Round(Model.Amount / Model.Num, 8);
                }
                else
                {
                    // With Num 0, Price keeps its old value.
                    Model.Amount = Math.Round(Model.TaxAmount / (1 + Model.Rate), 2);
                    Model.Tax = Math.Round(Model.TaxAmount - Model.Amount, 2);
                }

                return Model;
            }
            catch (Exception e)
            {
                FunLog.TData = Model;
                FunLog.Error("CheckDt", e.Message);
                return Model;
            }
        }

        /// <summary>
        /// 合并订单明细  accounting_method  1 正数    2  负数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<TableOrderPretreatmentDt> MergeDetails(List<TableOrderPretreatmentDt> data)
        {
            // When the switch is off, the input list is returned unchanged.
            if (!ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
            {
                return data;
            }

            List<TableOrderPretreatmentDt> NewData = new List<TableOrderPretreatmentDt> { };

            TableOrderPretreatmentDt item = new TableOrderPretreatmentDt();


            // The summed Amount and Tax are overwritten below. Only the summed TaxAmount survives
            // into the merged line.
            foreach (var x in data)
            {
                item.Amount += x.Amount;
                item.Tax += x.Tax;
                item.TaxAmount += x.TaxAmount;
            }


            item.Unit = "份";    // 单位 
            // Rate and Spflbm come from the first line with a nonzero rate and a non-null Spflbm.
            // First throws if no line qualifies.
            item.Rate = data.Where(x => x.Rate != 0 && x.Spflbm != null).First().Rate;

            // For example, a TaxAmount of 226 at a rate of 0.13 gives Amount 200.00 and Tax 26.00.
            item.Amount = Math.Round(item.TaxAmount / (1 + item.Rate), 2);
            item.Tax = Math.Round(item.TaxAmount - item.Amount, 2);
            item.Spflbm = data.Where(x => x.Rate != 0 && x.Spflbm != null).First().Spflbm;
            item.Fphxz = 0;





            // If the classification name lookup fails, the unmerged input list is returned.
            var flbm = new BllOrderPretreatment().GetflbmName(item.Spflbm);
            if (!flbm.Success)
            {


                return data;
            }

            // The name is the classification name wrapped in asterisks and then repeated. Num
            // stays at its default.
            item.GoodsName = "*" + flbm.DataModel.Spflmc + "*" + flbm.DataModel.Spflmc;


            NewData.Add(item);
            return NewData;
        }

        /// <summary>
        ///   重构合并订单明细
        /// </summary>
        /// <param name="spflbm"></param>
        /// <param name="Rate"></param>
        /// <param name="Amount"></param>
        /// <param name="Tax"></param>
        /// <param name="taxAmount"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> MergeDetails(string spflbm, decimal Rate, decimal Amount, decimal Tax, decimal taxAmount)
        {
            // Unlike the list overload, this overload reports the switch being off as a failed
            // result instead of passing data through.
            if (!ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
            {
                return new ResultData<TableOrderPretreatmentMt>()
                {
                    Success = false,
                    Message = "合并没开"
                };
            }

            List<TableOrderPretreatmentDt> NewData = new List<TableOrderPretreatmentDt> { };

            TableOrderPretreatmentDt item = new TableOrderPretreatmentDt();

            item.Unit = "份";    // 单位 
            item.Rate = Rate;

            // The given amounts are stored as they are. Only the CheckTax branch below re-derives
            // them.
            item.Amount = Amount;
            item.TaxAmount = taxAmount;
            item.Tax = Tax;

            item.Spflbm = spflbm;
            item.Fphxz = 0;

            var flbm = new BllOrderPretreatment().GetflbmName(spflbm);
            if (!flbm.Success)
            {
                return new ResultData<TableOrderPretreatmentMt>()
                {
                    Success = false,
                    Message = flbm.Message
                };
            }

            // A nonblank Mergename replaces the repeated classification name after the
            // asterisk-wrapped prefix.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsMerge == "Y" && ModelDataParameter.BaseDataSetup.InvoiceSetup.Mergename.Trim() != "")
            {
                item.GoodsName = "*" + flbm.DataModel.Spflmc + "*" + ModelDataParameter.BaseDataSetup.InvoiceSetup.Mergename.Trim();

            }
            else
            {
                item.GoodsName = "*" + flbm.DataModel.Spflmc + "*" + flbm.DataModel.Spflmc;
            }



            NewData.Add(item);

            // The header carries the same totals as its single line, so CheckMt finds no gap to
            // redistribute.
            var ty = new TableOrderPretreatmentMt()
            {
                OrderDt = NewData,
                Tax = Tax,
                TaxAmount = taxAmount,
                Amount = Amount
            };

            // CheckMt only corrects lines whose absolute TaxAmount is at least 1.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.CheckTax == "Y")
            {
                var da = CheckMt(ty, false);
                return new ResultData<TableOrderPretreatmentMt>()
                {
                    Success = true,
                    DataModel = da
                };

            }

            return new ResultData<TableOrderPretreatmentMt>()
            {
                Success = true,
                DataModel = ty
            };


        }

        /// <summary>
        /// Produces one line per distinct tax rate, plus a header whose totals are the unrounded
        /// sums of all input lines. Each rate line's totals are the sums of its own input lines.
        /// </summary>
        public ResultData<TableOrderPretreatmentMt> MergeRateDetails(List<TableOrderPretreatmentDt> tableOrderPretreatmentDts)
        {

            if (!ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
            {
                return new ResultData<TableOrderPretreatmentMt>()
                {
                    Success = false,
                    Message = "合并没开"
                };
            }

            List<TableOrderPretreatmentDt> NewData = new List<TableOrderPretreatmentDt> { };

            // Distinct keeps first-appearance order. For example, rates [0.13, 0.06, 0.13] give
            // two lines, 0.13 first, then 0.06. An empty input gives a successful result with no
            // lines.
            List<decimal> RateArr = tableOrderPretreatmentDts.Select(p => p.Rate).Distinct().ToList();
            decimal tax = 0;
            decimal taxAmount = 0;
            decimal amount = 0;

            foreach (var orderRate in RateArr)
            {
                decimal Amount = 0;
                decimal TaxAmount = 0;
                decimal Tax = 0;
                decimal Num = 0;
                string Spflbm = "";
                TableOrderPretreatmentDt item = new TableOrderPretreatmentDt();
                List<TableOrderPretreatmentDt> filterData = tableOrderPretreatmentDts.FindAll(o => o.Rate == orderRate);
                // Each rate line takes its Spflbm from the first input line with that rate.
                Spflbm = filterData[0].Spflbm;
                foreach (var Data in filterData)
                {
                   
                    Amount += Data.Amount;
                    TaxAmount += Data.TaxAmount;
                    Tax += Data.Tax;
                    Num += Data.Num;


                    // Running totals across all rates, which later become the header figures.
                    amount  += Data.Amount;
                    taxAmount   += Data.TaxAmount;
                    tax       += Data.Tax;
                }

                item.Unit = "份";    // 单位 
                item.Rate = orderRate;

                item.Amount = Amount;
                item.TaxAmount = TaxAmount;
                item.Tax = Tax;

                item.Spflbm = Spflbm;
                item.Fphxz = 0;
                item.Num = Num;
                // Every merged line gets HH 1.
                item.HH = 1;
                // One failed classification lookup fails the whole merge, and the lines built so
                // far are discarded.
                var flbm = new BllOrderPretreatment().GetflbmName(Spflbm);
                if (!flbm.Success)
                {
                    return new ResultData<TableOrderPretreatmentMt>()
                    {
                        Success = false,
                        Message = flbm.Message
                    };
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsMerge == "Y" && ModelDataParameter.BaseDataSetup.InvoiceSetup.Mergename.Trim() != "")
                {
                    item.GoodsName = "*" + flbm.DataModel.Spflmc + "*" + ModelDataParameter.BaseDataSetup.InvoiceSetup.Mergename.Trim();

                }
                else
                {
                    item.GoodsName = "*" + flbm.DataModel.Spflmc + "*" + flbm.DataModel.Spflmc;
                }

                NewData.Add(item);

            }

            var ty = new TableOrderPretreatmentMt()
            {
                OrderDt = NewData,
                Tax = tax,
                TaxAmount = taxAmount,
                Amount = amount
            };

            // The header is logged as JSON before correction. CheckMt runs without saving, and its
            // Tax and Amount rounding replace the raw header sums.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.CheckTax == "Y")
            {
                FunLog.Info("合并明细", "数据：" + JsonConvert.SerializeObject(ty));
                var da = CheckMt(ty, false);
                return new ResultData<TableOrderPretreatmentMt>()
                {
                    Success = true,
                    DataModel = da
                };

            }

            return new ResultData<TableOrderPretreatmentMt>()
            {
                Success = true,
                DataModel = ty
            };
        }

        /// <summary>
        /// 检查单订单是否存在
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public ResultData<string> CheckAutoOrder(string OrderNo)
        {
            // Passes the order number straight to the data layer and returns its result unchanged.
            var orderPretreatmentDal = new OrderPretreatmentDal();
            //查询销售单已经处理了的数据
            return orderPretreatmentDal.CheckAutoOrder(OrderNo);

        }


        /// <summary>
        /// 根据传入的条件获取编码列表数据
        /// </summary>
        /// <param name="fpqqlsh">传入的查询条件</param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> GetOrderPretreatmentDetailBll(string fpqqlsh)
        {
            try
            {
                // The header is read first. A failed read or a missing header both return the same
                // failure message, but only a failed read is logged.
                var orderPretreatmentDal = new OrderPretreatmentDal();
                //获取单据订单汇总数据
                var ysdh_mt = orderPretreatmentDal.GetTableOrderPretreatmentMtDal(fpqqlsh);
                if (!ysdh_mt.Success)
                {
                    FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentDetailBll", fpqqlsh + ysdh_mt.Message);
                    //单据汇总信息读取失败
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "单据汇总信息读取失败" };
                }
                if (ysdh_mt.DataModel == null)
                {
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "单据汇总信息读取失败" };
                }

                // Maps the header's Fplxdm code to InvoiceType before the lines are attached.
                ysdh_mt.DataModel.InvoiceType = GetInvoiceType(ysdh_mt.DataModel.Fplxdm);
                //获取单据订单明细数据
                var ysdh_dt = orderPretreatmentDal.GetTableOrderPretreatmentDtDal(fpqqlsh);
                if (!ysdh_dt.Success)
                {
                    FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentDetailBll", fpqqlsh + ysdh_dt.Message);
                    //单据明细商品信息读取失败
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "单据明细商品信息读取失败" };
                }
                if (ysdh_dt.DataList == null || ysdh_dt.DataList.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "单据明细商品信息合并读取失败" };
                }

                // Zero-TaxAmount lines are dropped after the emptiness check, so an order whose
                // lines are all zero succeeds with an empty OrderDt.
                ysdh_dt.DataList = ysdh_dt.DataList.Where(x => x.TaxAmount != 0).ToList();
                ysdh_mt.DataModel.OrderDt = ysdh_dt.DataList;
                //成功
                return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = ysdh_mt.DataModel };
            }
            catch (Exception e)
            {
                // Any exception becomes a failed result carrying the exception message.
                FunLog.Error("BllOrderPretreatment/GetOrderPretreatmentDetailBll", e.Message);
                return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = e.Message };
            }
        }

        private string GetInvoiceType(string fplxdm)
        {
            FunLog.Info("纸票红冲记录", fplxdm);
            var InvoiceType = fplxdm;
            // Logs the code, then maps "002" to "bs" and both "026" and "005" to "pc". Any other
            // code is returned as it is.
            switch (fplxdm)
            {
                case "002":
                    InvoiceType = "bs";///::百望
                    break;
                case "026":
                    InvoiceType = "pc";///::票采
                    break;
                case "005":
                    InvoiceType = "pc";
                    break;
            }

            return InvoiceType;
        }


        /// <summary>
        /// 根据传进的订单号读取订单信息
        /// kptype 1蓝字  2 红字
        /// </summary>
        /// <param name="fpqqlsh">传进的订单号</param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> CacheOrderPretreatmentDetail(string fpqqlsh)
        {
            // xh records the SortId of the detail line being visited, so the exception message can
            // point at it.
            int xh=0;

            try
            {
                var model = new TableOrderPretreatmentMt();

                var orderPretreatmentDal = new OrderPretreatmentDal();
                //获取单据订单汇总数据
                var ysdh_mt = orderPretreatmentDal.GetTableOrderPretreatmentMtDal(fpqqlsh);
                if (!ysdh_mt.Success)
                {
                    //单据汇总信息读取失败
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = ysdh_mt.Message
                    };
                }
                if (ysdh_mt.DataModel == null)
                {
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "单据读取失败" };
                }

                model = ysdh_mt.DataModel;
                //获取单据订单明细数据
                var ysdh_dt = orderPretreatmentDal.GetTableOrderPretreatmentDtDal(fpqqlsh);
                if (!ysdh_dt.Success)
                {
                    //单据明细商品信息读取失败
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = ysdh_dt.Message
                    };
                }
                if (ysdh_dt.DataList == null || ysdh_dt.DataList.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "单据明细读取失败" };
                }







                //获取单据订单关联单据数据
                var ysdh_rt = orderPretreatmentDal.GetTableOrderRelationship(fpqqlsh);
                // Each of the header, lines, relationships and relationship details must load. Any
                // failure returns that call's own message.
                if (!ysdh_rt.Success)
                {
                    //单据关联明细信息读取失败
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = ysdh_rt.Message
                    };
                }

                var ysdh_rt_detail = orderPretreatmentDal.GetTableOrderRelationshipDetail(fpqqlsh);
                if (!ysdh_rt_detail.Success)
                {
                    //单据关联明细信息读取失败
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = ysdh_rt_detail.Message
                    };
                }


                // Its Success flag is not consulted. Only its DataList is used.
                var ysdh_MxOld = orderPretreatmentDal.GetOldTable(fpqqlsh);
                if (ysdh_MxOld.DataList.Count>0&& ysdh_dt.DataList.Count>0)
                {
                  
                    ysdh_dt.DataList.ForEach(x =>
                    {
                        xh=x.SortId;
                        // A line takes OrderNo from the first old line with the same SortId and
                        // GoodsId. Lines without a match keep their own OrderNo.
                        var olda = ysdh_MxOld.DataList.Where(a => a.SortId == x.SortId && a.GoodsId == x.GoodsId).FirstOrDefault();
                        if (olda != null)
                        {
                            x.OrderNo = olda.OrderNo;
                        }
                    });
                
                }


              

                // Unlike GetOrderPretreatmentDetailBll, zero-TaxAmount lines are kept here and
                // InvoiceType is not set.
                model.OrderDt = ysdh_dt.DataList;
                model.OrderRt = ysdh_rt.DataList;
                model.OrderRtDetail = ysdh_rt_detail.DataList;
                model.OrderOldData = ysdh_MxOld.DataList;

                //成功
                return new ResultData<TableOrderPretreatmentMt> { Success = true,DataModel= model };
            }
            catch (Exception e)
            {
                // A failure returns an empty model, with the message followed by the last SortId
                // visited.
                return new ResultData<TableOrderPretreatmentMt> { Success = false, DataModel = new TableOrderPretreatmentMt(), Message = e.Message +" " +xh.ToString() };
            }
        }
    }
}
