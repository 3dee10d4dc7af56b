/*
 * Splits a pre-invoicing order into two orders and, by repeating that split, brings an order's
 * tax-inclusive total under a per-invoice limit. OrderSplitMt loops while the loaded order is over
 * the limit. Each round, OrderPretreatmentSplittingMtBll fills a task list greedily up to the
 * limit and passes it to OrderPretreatmentSplittingBll. That method moves the task quantities onto
 * a second order under a new number and leaves the rest under the original number. It then
 * rechecks the totals and saves both orders in one call. Source records are gathered in the
 * instance lists olddata and olddata2 during a split, and the shown callers create a new
 * BllOrderPretreatment for each split.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TelriNix;
using ZalleTorModel;
using static ZalleTorModel.StaticEnum;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using System.Web.Security;
using System.Net.Http;

namespace ElsaVik
{
    //预开票拆分
    public partial class BllOrderPretreatment
    {
        //预开票拆分逻辑
        // saveType "Add" saves an order that is not stored yet (the user-defined editor holds its
        // order in memory until its save); "Edit" replaces the stored order.
        public ResultData<string> OrderPretreatmentSplittingBll(List<ModelTask> taskList, TableOrderPretreatmentMt Ymt, string saveType = "Edit")
        {
            // Works on what Copy returns for Ymt, and Ymt itself is not read again. mt is assigned
            // outside the try so that the catch can log its number.
            TableOrderPretreatmentMt mt = Copy(Ymt);
            try
            {
                // Three checks run before any change: the header total equals the line total, the
                // line total equals the source records' total, and for every line the source
                // records with the same line nature and tax-inclusive unit price add up to its
                // TaxAmount. The per-line rule is checked again after the split, so both parts
                // must keep it. A source record's line nature is that of its line (same SortId).
                SetLineNature(mt);
                // Each check returns a message carrying both compared sums, and nothing is split,
                // numbered or saved when one fails.
                if (mt.TaxAmount != mt.OrderDt.Sum(x => x.TaxAmount))
                {
                    return new ResultData<string>() { Success = false, Message = $"方法:OrderPretreatmentSplittingBll 订单拆分逻辑处理 拦截信息:mt.TaxAmount:{mt.TaxAmount}!=mt.OrderDt.Sum(x=>x.TaxAmount):{mt.OrderDt.Sum(x => x.TaxAmount)}" };
                }
                else if (mt.OrderDt.Sum(x => x.TaxAmount) != mt.OrderOldData.Sum(x => x.TaxAmount))
                {
                    return new ResultData<string>() { Success = false, Message = $"方法:OrderPretreatmentSplittingBll 订单拆分逻辑处理 拦截信息:mt.OrderDt.Sum(x=>x.TaxAmount):{mt.OrderDt.Sum(x => x.TaxAmount)}!=mt.OrderOldData.Sum(x=>x.TaxAmount):{mt.OrderOldData.Sum(x => x.TaxAmount)}" };
                }
                else
                {
                    foreach (var item in mt.OrderDt)
                    {
                        // Two lines that share the same nature and TaxPrice draw from one pool of
                        // source records. Each of them is compared with that pool's combined
                        // total, so such a pair passes only when the pool's sum equals each line's
                        // TaxAmount.
                        var oldlist = mt.OrderOldData.Where(x => x.InvoiceLineNature == item.Fphxz && x.TaxPrice == item.TaxPrice).ToList();
                        if (oldlist.Sum(x => x.TaxAmount) != item.TaxAmount)
                        {
                            return new ResultData<string>() { Success = false, Message = $"方法:OrderPretreatmentSplittingBll 订单拆分逻辑处理前 拦截信息:oldlist.Sum(x=>x.TaxAmount){oldlist.Sum(x => x.TaxAmount)}!=item.TaxAmount{item.TaxAmount}dt表sortid:{item.SortId}" };
                        }
                    }
                }
                // olddata is instance state that becomes the first order's source records at the
                // end. olddata2 becomes the second order's.
                olddata.AddRange(mt.OrderOldData);
                // The second order's number is drawn before any line moves, so a failure here
                // returns with every line still in place.
                var f = new FunBaseData().GetMaxCodeFun("LSH", 20, "L");
                if (!f.Success)
                {
                    return new ResultData<string>() { Success = false, Message = "错误，" + f.Message };
                }
                var fpqqlsh = f.DataModel;
                // list ends up holding the first order and then the second, and both are saved
                // together.
                var list = new List<TableOrderPretreatmentMt>();
                // One timestamp string is shared by the second order's AddTime, both
                // Lastmodifytime values and the copied relationship rows.
                var dateTime = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}";
                // The first order keeps the original number and AddTime. Its totals start at zero
                // and are recomputed from its lines after the split.
                var orderMt1 = new TableOrderPretreatmentMt()
                {
                    Fpqqlsh = mt.Fpqqlsh,
                    Fplxdm = mt.Fplxdm,
                    FpType = mt.FpType,
                    KpType = mt.KpType,
                    Ghdwsbh = mt.Ghdwsbh,
                    Ghdwmch = mt.Ghdwmch,
                    GhdzAndDh = mt.GhdzAndDh,
                    GhNumber = mt.GhNumber,
                    BusinessCode = mt.BusinessCode,
                    BusinessId = mt.BusinessId,
                    Tax = 0,
                    Amount = 0,
                    TaxAmount = 0,
                    Status = 1,
                    Fphm = "",
                    AddTime = mt.AddTime,
                    Lastmodifytime = dateTime,
                    OrderType = "F02",
                    UserId = ModelDataParameter.ModelUser.UserId,
                    EntId = ModelDataParameter.ModelUser.EntId,
                    Remark = mt.Remark,
                    ywy = mt.ywy,
                    fhr = mt.fhr,
                    skr = mt.skr,
                    OrderDt = new List<TableOrderPretreatmentDt>()
                };
                // The second order differs only in its new number and its AddTime of now. Both
                // orders take the current user's UserId and EntId.
                var orderMt2 = new TableOrderPretreatmentMt()
                {
                    Fpqqlsh = fpqqlsh,
                    Fplxdm = mt.Fplxdm,
                    FpType = mt.FpType,
                    KpType = mt.KpType,
                    Ghdwsbh = mt.Ghdwsbh,
                    Ghdwmch = mt.Ghdwmch,
                    GhdzAndDh = mt.GhdzAndDh,
                    GhNumber = mt.GhNumber,
                    BusinessCode = mt.BusinessCode,
                    BusinessId = mt.BusinessId,
                    Tax = 0,
                    Amount = 0,
                    TaxAmount = 0,
                    Status = 1,
                    Fphm = "",
                    AddTime = dateTime,
                    Lastmodifytime = dateTime,
                    OrderType = "F02",
                    UserId = ModelDataParameter.ModelUser.UserId,
                    EntId = ModelDataParameter.ModelUser.EntId,
                    Remark = mt.Remark,
                    ywy = mt.ywy,
                    fhr = mt.fhr,
                    skr = mt.skr,
                    OrderDt = new List<TableOrderPretreatmentDt>()
                };
                // Walks the lines by index because a line with a partner brings the line at i + 1
                // along. That partner must exist, or the indexing throws and the catch reports a
                // failed save.
                for (int i = 0; i < mt.OrderDt.Count; i++)
                {
                    var ods = olddata.Where(x => x.InvoiceLineNature == mt.OrderDt[i].Fphxz && x.TaxPrice == mt.OrderDt[i].TaxPrice).ToList();
                    var item = mt.OrderDt[i];
                    // Lines with Fphxz 1 are skipped here. They are placed only together with the
                    // line before them.
                    if (item.Fphxz != 1)
                    {
                        //满足第一张的
                        var ok = taskList.FirstOrDefault(x => x.OrderSn == item.SortId);
                        // A task is matched by OrderSn against SortId alone. A line with no task
                        // stays whole on the first order, with its partner only when its Fphxz is
                        // 2.
                        if (ok == null)
                        {
                            orderMt1.OrderDt.Add(item);
                            if (item.Fphxz == 2)
                            {
                                orderMt1.OrderDt.Add(mt.OrderDt[i + 1]);
                            }
                        }
                        else if (ok.Num == item.Num)
                        {
                            //不用拆分了 直接添加到第二张单据的
                            oldToOld2(item.SortId);
                            // A task for the full quantity moves the line unchanged to the second
                            // order, along with its partner for Fphxz 2. The line objects
                            // themselves are reused, and only Fpqqlsh is rewritten.
                            item.Fpqqlsh = fpqqlsh;
                            orderMt2.OrderDt.Add(item);
                            if (item.Fphxz == 2)
                            {
                                oldToOld2(mt.OrderDt[i + 1].SortId);
                                mt.OrderDt[i + 1].Fpqqlsh = fpqqlsh;
                                orderMt2.OrderDt.Add(mt.OrderDt[i + 1]);
                            }
                        }
                        else
                        {
                            // Any other task quantity splits the line. The second part prices
                            // ok.Num units, rounded half away from zero to two places, and the
                            // first part takes the difference, so the parts add up to the
                            // original. Example: Num 10, Price 1.234, Amount 12.34, TaxPrice 1.39
                            // and TaxAmount 13.90 with ok.Num 3 give the second part 3.70 and
                            // 4.17, and the first part Num 7 with 8.64 and 9.73.
                            orderMt1.OrderDt.Add(new TableOrderPretreatmentDt()
                            {
                                Fpqqlsh = item.Fpqqlsh,
                                SortId = item.SortId,
                                Fphxz = item.Fphxz,
                                Spflbm = item.Spflbm,
                                GoodsCode = item.GoodsCode,
                                GoodsName = item.GoodsName,
                                GoodsSpec = item.GoodsSpec,
                                Unit = item.Unit,
                                Num = item.Num - ok.Num,
                                Price = item.Price,
                                TaxPrice = item.TaxPrice,
                                Amount = item.Amount - Math.Round(ok.Num * item.Price, 2, MidpointRounding.AwayFromZero),
                                TaxAmount = item.TaxAmount - Math.Round(ok.Num * item.TaxPrice, 2, MidpointRounding.AwayFromZero),
                                Rate = item.Rate,
                                Hsbz = 0,
                                GoodsId = item.GoodsId,
                                EntId = item.EntId,
                                Pihao = item.Pihao,
                                ZeroRateFlag = item.ZeroRateFlag,
                            });
                            // Num, Amount and TaxAmount here come from the task quantity, and
                            // every other field copies the source line, with Hsbz set to 0.
                            orderMt2.OrderDt.Add(new TableOrderPretreatmentDt()
                            {
                                Fpqqlsh = fpqqlsh,
                                SortId = item.SortId,
                                Fphxz = item.Fphxz,
                                Spflbm = item.Spflbm,
                                GoodsCode = item.GoodsCode,
                                GoodsName = item.GoodsName,
                                GoodsSpec = item.GoodsSpec,
                                Unit = item.Unit,
                                Num = ok.Num,
                                Price = item.Price,
                                TaxPrice = item.TaxPrice,
                                Amount = Math.Round(ok.Num * item.Price, 2, MidpointRounding.AwayFromZero),
                                TaxAmount = Math.Round(ok.Num * item.TaxPrice, 2, MidpointRounding.AwayFromZero),
                                Rate = item.Rate,
                                Hsbz = 0,
                                GoodsId = item.GoodsId,
                                EntId = item.EntId,
                                Pihao = item.Pihao,
                                ZeroRateFlag = item.ZeroRateFlag,
                            });
                            //获取本条数据的原始数据信息，拆分到新订单和原订当中去。
                            Splitold(item.SortId, ok.Num, item.TaxPrice, fpqqlsh);
                            //拆分折扣行和销项行
                            if (item.Fphxz != 0)
                            {
                                // In this branch the partner at i + 1 is split for any nonzero
                                // Fphxz. The unsplit branches above bring it along only for Fphxz
                                // 2.
                                var f1 = mt.OrderDt[i + 1];
                                // The partner's quantity follows the main line's split as an
                                // absolute value, for example 7 here and 3 on the second order.
                                // Its amounts are filled in after the second part is known.
                                orderMt1.OrderDt.Add(new TableOrderPretreatmentDt()
                                {
                                    Fpqqlsh = f1.Fpqqlsh,
                                    SortId = f1.SortId,
                                    Fphxz = f1.Fphxz,
                                    Spflbm = f1.Spflbm,
                                    GoodsCode = f1.GoodsCode,
                                    GoodsName = f1.GoodsName,
                                    GoodsSpec = f1.GoodsSpec,
                                    Unit = f1.Unit,
                                    Num = Math.Abs(item.Num - ok.Num),
                                    Price = f1.Price,
                                    TaxPrice = f1.TaxPrice,
                                    Rate = f1.Rate,
                                    Hsbz = 0,
                                    GoodsId = f1.GoodsId,
                                    EntId = f1.EntId,
                                    Pihao = f1.Pihao,
                                    ZeroRateFlag = f1.ZeroRateFlag,
                                });
                                var t = new TableOrderPretreatmentDt()
                                {
                                    Fpqqlsh = fpqqlsh,
                                    SortId = f1.SortId,
                                    Fphxz = f1.Fphxz,
                                    Spflbm = f1.Spflbm,
                                    GoodsCode = f1.GoodsCode,
                                    GoodsName = f1.GoodsName,
                                    GoodsSpec = f1.GoodsSpec,
                                    Unit = f1.Unit,
                                    Num = Math.Abs(ok.Num),
                                    Price = f1.Price,
                                    TaxPrice = f1.TaxPrice,
                                    Rate = f1.Rate,
                                    Hsbz = 0,
                                    GoodsId = f1.GoodsId,
                                    EntId = f1.EntId,
                                    Pihao = f1.Pihao,
                                    ZeroRateFlag = f1.ZeroRateFlag,
                                };
                                orderMt2.OrderDt.Add(t);
                                // t is handed to Splitold with the partner's SortId and original
                                // number, and its Amount and TaxAmount are read only after that
                                // call.
                                Splitold(f1.SortId, f1.Fpqqlsh, t);
                                // The discount line left on the first order keeps what the split-off
                                // part does not take.
                                var rest = orderMt1.OrderDt.Last();
                                // Example: an f1.TaxAmount of -10.00 and a t.TaxAmount of -3.00
                                // leave -7.00 on the first order, so the two partner parts add up
                                // to f1 exactly.
                                rest.Amount = f1.Amount - t.Amount;
                                rest.TaxAmount = f1.TaxAmount - t.TaxAmount;
                            }
                        }
                    }
                }
                // Both orders must end up with lines. A task list that takes every line whole
                // empties the first order, and one that matches no SortId empties the second.
                if (orderMt1.OrderDt == null || orderMt1.OrderDt.Count <= 0)
                {
                    return new ResultData<string>() { Success = false, Message = "订单商品拆分失败" };
                }
                if (orderMt2.OrderDt == null || orderMt2.OrderDt.Count <= 0)
                {
                    return new ResultData<string>() { Success = false, Message = "订单商品拆分失败" };
                }
                // Each order keeps the relationship rows of the goods on its lines; the second order gets copies under its number.
                orderMt1.OrderRtDetail = mt.OrderRtDetail.Where(x => orderMt1.OrderDt.Any(d => d.GoodsId == x.GoodsId)).ToList();
                // A relationship header stays when any kept detail row has its OrderNo, so a
                // header whose goods fall on both orders appears on both.
                orderMt1.OrderRt = mt.OrderRt.Where(x => orderMt1.OrderRtDetail.Any(d => d.OrderNo == x.OrderNo)).ToList();
                // Renumber receives the first order's lines together with olddata before that list
                // is attached to the order.
                Renumber(orderMt1.OrderDt, olddata);
                olddata.ForEach(x => x.HSBZ = 0);
                // The list object olddata itself becomes the first order's source records, as
                // assignment of a List shares the reference.
                orderMt1.OrderOldData = olddata;
                list.Add(orderMt1);
                // The second order's relationship rows are new objects that take the new number
                // and the current time, so the first order's rows are left as they were.
                orderMt2.OrderRtDetail = mt.OrderRtDetail.Where(x => orderMt2.OrderDt.Any(d => d.GoodsId == x.GoodsId)).Select(x => new TableOrderRelationshipDt
                {
                    Fpqqlsh = fpqqlsh, OrderNo = x.OrderNo, SortId = x.SortId, GoodsId = x.GoodsId, Pihao = x.Pihao, AddTime = dateTime, Entid = x.Entid
                }).ToList();
                orderMt2.OrderRt = mt.OrderRt.Where(x => orderMt2.OrderRtDetail.Any(d => d.OrderNo == x.OrderNo)).Select(x => new TableOrderRelationship
                {
                    Fpqqlsh = fpqqlsh, OrderNo = x.OrderNo, Status = x.Status, KpType = x.KpType, AddTime = dateTime, Lastmodifytime = dateTime, EntId = x.EntId
                }).ToList();
                Renumber(orderMt2.OrderDt, olddata2);
                // Every source record of the second order has HSBZ cleared and is stamped with the
                // new number.
                olddata2.ForEach(x => { x.HSBZ = 0; x.Fpqqlsh = fpqqlsh; });
                orderMt2.OrderOldData = olddata2;
                list.Add(orderMt2);
                list.ForEach(m =>
                {
                    // Line tax is derived as TaxAmount minus Amount, for example 9.73 minus 8.64
                    // gives 1.09. The header totals are then summed from the lines, replacing the
                    // zeros set at creation.
                    m.OrderDt.ForEach(x => x.Tax = x.TaxAmount - x.Amount);
                    m.Amount = m.OrderDt.Sum(x => x.Amount);
                    m.Tax = m.OrderDt.Sum(x => x.Tax);
                    m.TaxAmount = m.OrderDt.Sum(x => x.TaxAmount);
                });
                //验证金额是否有问题
                var sum1 = list.Sum(x => x.Amount);
                // The two orders' Amount together may differ from the original by less than 0.06,
                // which allows for rounding on split lines. For example, an original of 100.00
                // against 99.95 passes, and against 99.94 fails.
                if (Math.Abs(mt.Amount - sum1) >= 0.06m)
                {
                    return new ResultData<string>() { Success = false, Message = $"单据商品拆分失败，与原单金额不等" };
                }
                //验证原始数据sumtaxamount是否相等
                foreach (var m in list)
                {
                    // Natures are reassigned per order, since each source record now takes its
                    // nature from that order's line with the same SortId, or 0 without one.
                    SetLineNature(m);
                    foreach (var item in m.OrderDt)
                    {
                        var oldlist = m.OrderOldData.Where(x => x.InvoiceLineNature == item.Fphxz && x.TaxPrice == item.TaxPrice).ToList();
                        if (oldlist.Sum(x => x.TaxAmount) != item.TaxAmount)
                        {
                            return new ResultData<string>()
                            {
                                Success = false,
                                Message = $"方法:SaveOrderPretreatmentBll 订单拆分逻辑处理后  拦截信息:oldlist.Sum(x=>x.TaxAmount){oldlist.Sum(x => x.TaxAmount)}!=item.TaxAmount{item.TaxAmount}发票流水号;{m.Fpqqlsh} dt表sortid:{item.SortId}"
                            };
                        }
                    }
                }
                // Both orders are saved in one call, as an edit of the original number, or as new
                // orders when the original is not stored yet.
                var res = new OrderPretreatmentDal().SaveOrderPretreatment(list, saveType, mt.Fpqqlsh, "", "");
                // On success the new number of the split-off order is returned, and
                // OrderPretreatmentSplittingMtBll passes it on.
                if (res.Success)
                {
                    return new ResultData<string>() { Success = true, DataModel = fpqqlsh };
                }
                else
                {
                    // On a failed save, olddata points back at mt's source records and olddata2 is
                    // emptied before the attempted orders are logged.
                    olddata = mt.OrderOldData;
                    olddata2.Clear();
                    FunLog.TData = list;
                    FunLog.Error("BllOrderPretreatment/OrderPretreatmentSplittingBll", mt.Fpqqlsh + res.Message);
                    return new ResultData<string>() { Success = false, Message = "单据保存失败" + res.Message };
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an index past the end when a partner line is missing,
                // is logged with the original number and returned as a failed save.
                FunLog.Error("BllOrderPretreatment/OrderPretreatmentSplittingBll", mt.Fpqqlsh + ex.Message);
                return new ResultData<string>() { Success = false, Message = "单据保存失败" + ex.Message };
            }
        }

        /// <summary>
        /// 原单数据的发票行性质取其所属明细(同SortId)的发票行性质
        /// </summary>
        private static void SetLineNature(TableOrderPretreatmentMt m)
        {
            // Example: a record with SortId 3 takes Fphxz 2 from the line with SortId 3. With
            // duplicate SortIds the first matching line wins, and a record with no matching line
            // gets 0.
            m.OrderOldData.ForEach(x => x.InvoiceLineNature = m.OrderDt.FirstOrDefault(d => d.SortId == x.SortId)?.Fphxz ?? 0);
        }

        //订单按照票面限额拆分成多张纸票。
        public ResultData<bool> OrderSplitMt(string fpqqlsh, decimal sumAmount)
        {
            try
            {
                // ishand records whether at least one split ran and is returned as DataModel. The
                // message is the same either way.
                var ishand = false;
                decimal mtAmount = default(decimal);
                var resmodel = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh);
                if (!resmodel.Success)
                {
                    return new ResultData<bool>() { Success = false, Message = resmodel.Message };
                }
                mtAmount = resmodel.DataModel.TaxAmount;
                // Each round moves up to sumAmount onto a new order, leaves the rest under fpqqlsh
                // and reloads it. The loop ends once the remainder is at most sumAmount, or
                // returns on the first failed round. Example: 2500 with a limit of 1000 takes two
                // rounds when each round fills exactly 1000, leaving 500.
                while (mtAmount > sumAmount)
                {
                    var res = OrderPretreatmentSplittingMtBll(fpqqlsh, sumAmount);
                    if (res.Success)
                    {
                        // The reload reads the saved remainder, because
                        // OrderPretreatmentSplittingMtBll clears the cache entry for this number
                        // after its save.
                        resmodel = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh);
                        if (!resmodel.Success)
                        {
                            return new ResultData<bool>() { Success = false, Message = resmodel.Message };
                        }
                        mtAmount = resmodel.DataModel.TaxAmount;
                        ishand = true;
                    }
                    else
                    {
                        return new ResultData<bool>() { Success = false, Message = res.Message };
                    }
                }
                if (ishand)
                {
                    return new ResultData<bool>() { Success = true, DataModel = true, Message = $"纸票已根据票面限额:{sumAmount}进行拆分,请去待处理中查看" };
                }
                return new ResultData<bool>() { Success = true, DataModel = false, Message = $"纸票已根据票面限额:{sumAmount}进行拆分,请去待处理中查看" };
            }
            catch (System.Exception ex)
            {
                FunLog.Error("BllOrderPretreatment/OrderSplitMt", fpqqlsh + ex.Message);
                return new ResultData<bool>() { Success = false, Message = "系统错误" + ex.Message };
            }
        }

        /// <summary>
        /// Loads the cached order and returns success with no data, or the load's message on
        /// failure. Exceptions come back prefixed with the method's name.
        /// </summary>
        public ResultData<string> XSB和XSC合并(string fpqqlsh)
        {
            try
            {
                var resmodel = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh);
                if (!resmodel.Success)
                {
                    return new ResultData<string>() { Success = false, Message = resmodel.Message };
                }
                return new ResultData<string>() { Success = true };
            }
            catch (System.Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = "XSB和XSC合并:" + ex.Message };
            }

        }
        //销售订单按照限额拆分操作
        public ResultData<string> OrderPretreatmentSplittingMtBll(string fpqqlsh, decimal sumAmount)
        {
            try
            {
                var resmodel = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh);
                if (!resmodel.Success)
                {
                    return new ResultData<string>() { Success = false, Message = resmodel.Message };
                }
                var count = resmodel.DataModel.OrderDt.Count;
                var newList = new List<TableOrderPretreatmentDt>();//用于排序的集合
                // When any line has Fphxz 2, the lines are rebuilt into newList as copies. Lines
                // with Fphxz 1 are dropped, lines with 0 are copied as they are, and any other
                // line is merged with the next one by adding its Price, TaxPrice, Amount, Tax and
                // TaxAmount, so that a line and its discount count as one net line against the
                // limit.
                if (resmodel.DataModel.OrderDt.Any(a => a.Fphxz == 2))  //开始重排序
                {
                    for (int i = 0; i < count; i++)
                    {
                        var item = resmodel.DataModel.OrderDt[i];
                        if (item.Fphxz == 1)
                        {
                            continue;
                        }
                        var newItem = new TableOrderPretreatmentDt()
                        {
                            Fpqqlsh = item.Fpqqlsh,
                            SortId = item.SortId,
                            Fphxz = item.Fphxz,
                            Spflbm = item.Spflbm,
                            GoodsCode = item.GoodsCode,
                            GoodsName = item.GoodsName,
                            GoodsSpec = item.GoodsSpec,
                            Unit = item.Unit,
                            Num = item.Num,
                            Price = item.Price,
                            TaxPrice = item.TaxPrice,
                            Rate = item.Rate,
                            Hsbz = 0,
                            GoodsId = item.GoodsId,
                            EntId = item.EntId,
                            Pihao = item.Pihao,
                            Tax = item.Tax,
                            TaxAmount = item.TaxAmount,
                            Amount = item.Amount,
                            ZeroRateFlag = item.ZeroRateFlag,
                        };

                        if (item.Fphxz == 0)
                        {
                            newList.Add(newItem);
                            continue;
                        }
                        if (item.Fphxz == 2 && (i + 1 > count))
                        {
                            break;
                        }
                        // Example: a line with TaxPrice 10 and TaxAmount 100, followed by one with
                        // TaxPrice -1 and TaxAmount -10, becomes TaxPrice 9 and TaxAmount 90 under
                        // the main line's SortId. When such a line is last, this index throws and
                        // the catch returns a system error.
                        var nextItem = resmodel.DataModel.OrderDt[i + 1];
                        newItem.Price += nextItem.Price;
                        newItem.TaxPrice += nextItem.TaxPrice;
                        newItem.Amount += nextItem.Amount;
                        newItem.Tax += nextItem.Tax;
                        newItem.TaxAmount += nextItem.TaxAmount;
                        newList.Add(newItem);

                    }
                }
                else
                {
                    // Without Fphxz 2 lines, the loaded lines are used directly, and they are only
                    // read below.
                    newList = resmodel.DataModel.OrderDt;
                }
                var taskList = new List<ModelTask>();
                // amount is the tax-inclusive total already assigned to the new order.
                decimal amount = 0;
                foreach (var item in newList)
                {
                    // Filling stops at the first line whose single unit no longer fits, even if
                    // later lines would fit. A first unit above sumAmount leaves the task list
                    // empty.
                    if (amount + item.TaxPrice > sumAmount)
                    {
                        break;
                    }
                    var t = new ModelTask()
                    {
                        OrderNo = item.Fpqqlsh,
                        OrderSn = item.SortId,
                        Num = 0,
                    };
                    // A line that fits whole is taken for its full Num, which later moves it
                    // unchanged; otherwise units are added one at a time. Example: with a limit of
                    // 1000 and 600 already taken, a line with TaxPrice 150 and Num 5 fits at 750
                    // and 900 but not at 1050, so it gets Num 2 and amount becomes 900.
                    if (amount + item.TaxAmount <= sumAmount)
                    {
                        t.Num = item.Num;
                        taskList.Add(t);
                        amount += item.TaxAmount;
                    }
                    else
                    {
                        for (int i = 1; i <= item.Num; i++)
                        {
                            if (amount + item.TaxPrice > sumAmount)
                            {
                                break;
                            }
                            t.Num += 1;
                            amount += item.TaxPrice;
                        }
                        if (t.Num > 0)
                        {
                            taskList.Add(t);
                        }
                    }
                }
                // An empty task list means not even one unit fit under sumAmount, and the split is
                // refused.
                if (taskList == null || taskList.Count <= 0)
                {
                    return new ResultData<string>() { Success = false, Message = "订单商品拆分失败" };
                }
                // The split runs on a new instance with the default saveType Edit, so the original
                // number is saved again holding the remainder.
                var resPsot = new BllOrderPretreatment().OrderPretreatmentSplittingBll(taskList, resmodel.DataModel);
                if (!resPsot.Success)
                {
                    return new ResultData<string>() { Success = false, Message = "单据保存失败" + resPsot.Message };
                }
                // The cache entry is cleared only after a successful save, under the trimmed order
                // number.
                FunCache.RemoveAllCache("OrderPretreatmentDetail" + fpqqlsh.Trim());
                return new ResultData<string>() { Success = true, DataModel = resPsot.DataModel, Message = "单据保存成功,请在待处理订单选择开票" };
            }
            catch (Exception ex)
            {
                FunLog.Error("BllOrderPretreatment/OrderPretreatmentSplittingMtBll", fpqqlsh + ex.Message);
                return new ResultData<string>() { Success = false, Message = "系统错误" + ex.Message };
            }
        }
    }
}
