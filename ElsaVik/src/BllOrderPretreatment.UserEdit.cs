/*
 * Turns a set of not-yet-invoiced tasks and their sale-out detail lines into one pending invoice
 * order, saves batches of such orders, and merges chosen detail lines of an order into a single
 * line. The conversion pulls header fields from the first task. It derives each line's amount and
 * tax from the remaining quantity, then joins the lines back to their tasks and numbers them. At
 * the same time it records a snapshot row per line in OrderOldData. Snapshot rows stay tied to
 * their detail line through a shared SortId, and the merge method renumbers both lists together to
 * keep that tie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalleTorModel;
using TelriNix;
using System.Windows.Forms;


namespace ElsaVik
{
    public partial class BllOrderPretreatment
    {
        List<TableOldOrder> olddata = new List<TableOldOrder>();
        List<TableOldOrder> olddata2 = new List<TableOldOrder>();
        /// <summary>
        /// 将未开票的任务转换成待处理订单实体类
        /// </summary>
        /// <param name="taskList">未开票的任务</param>
        /// <param name="orderDt">最新未开票明细单 (合并前的)</param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> 未开模型转换成待处理模型(List<ModelTask> taskList, List<ModelSaleOutDt> orderDt)
        {
            // Every failure, including any exception thrown below, comes back as a ResultData with
            // Success false rather than as an exception.
            try
            {
                List<TableOldOrder> tableOldOrders = new List<TableOldOrder>();

                // Keeps lines that still have quantity left to invoice, plus zero-quantity lines.
                // For example, Num 10 with YkNum 4 is kept and later yields 6; Num 10 with YkNum
                // 10 is dropped.
                orderDt = orderDt.Where(a => Math.Abs(a.Num) > Math.Abs(a.YkNum) || a.Num == 0).ToList();
                if (orderDt.Count <= 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>()
                    { Success = false, Message = "方法:ProcessOrderPretreatment     单据合并   拦截信息:单据无可开发票商品" };
                }

                // Tasks of mixed order types may only be combined when at least one of them is of
                // type XSA.
                int orderCount = taskList.Select(a => a.OrderType).Distinct().Count();
                if (orderCount > 1)
                {
                    //有多种类型
                    if (taskList.Any(a => a.OrderType == "XSA") == false)
                    {
                        return new ResultData<TableOrderPretreatmentMt>()
                        { Success = false, Message = "方法:ProcessOrderPretreatment     单据合并   拦截信息:错误,多类型单据合并必须存在销售出库单" };
                    }
                }
                // The code returned here becomes Fpqqlsh, the key shared by the master, the
                // relationship rows, the detail lines and the snapshot rows built below.
                ResultData<string> tempData = (new FunBaseData()).GetMaxCodeFun("LSH", 20, "L");
                if (tempData.Success == false)
                {
                    return new ResultData<TableOrderPretreatmentMt>()
                    { Success = false, Message = "方法:ProcessOrderPretreatment     单据合并   错误信息:" + tempData.Message };
                }
                string fpqqlsh = tempData.DataModel;
                string Now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int sortid = 1;
                // Header data comes only from the first task, so taskList must not be empty; an
                // empty list throws here and is returned as a failure.
                var m = taskList[0];
                TableOrderPretreatmentMt model = new TableOrderPretreatmentMt
                {
                    Fpqqlsh = fpqqlsh,
                    Fplxdm = m.SaleOutMt.Fplxdm,
                    FpType = m.SaleOutMt.FpType,
                    KpType = GetKpType(m.SaleOutMt.OrderType),
                    Ghdwsbh = m.SaleOutMt.TaxNum,
                    Ghdwmch = m.SaleOutMt.BusinessName,
                    GhdzAndDh = m.SaleOutMt.GhdzAndDh,
                    GhNumber = m.SaleOutMt.GhNumber,
                    BusinessCode = m.SaleOutMt.BusinessCode,
                    BusinessId = m.SaleOutMt.BusinessId,
                    Remark = "",
                    Tax = 0,
                    Amount = 0,
                    TaxAmount = 0,
                    Status = 1,
                    Fphm = "",
                    AddTime = Now,
                    Lastmodifytime = Now,
                    OrderType = "F01",
                    UserId = ModelDataParameter.ModelUser.UserId,
                    EntId = ModelDataParameter.ModelUser.EntId,
                    ywy = m.SaleOutMt.SalesMan  //业务员
                };
                model.OrderRt = new List<TableOrderRelationship>();
                // One relationship-detail row per remaining source line, keyed by order number,
                // source line number and batch.
                model.OrderRtDetail = orderDt.Select(a => new TableOrderRelationshipDt
                {
                    Fpqqlsh = fpqqlsh,
                    OrderNo = a.OrderNo,
                    GoodsId = a.GoodsId,
                    SortId = a.OrderSn,
                    Pihao = a.Pihao,
                    AddTime = Now,
                    Entid = ModelDataParameter.ModelUser.EntId
                }).ToList();

                decimal SumAmount = 0;
                decimal SumYkAmount = 0;
                decimal SumTax = 0;
                taskList.ForEach(a =>
                {
                    SumAmount += a.SaleOutMt.Amount;
                    SumYkAmount += a.SaleOutMt.YkAmount;
                    SumTax += a.SaleOutMt.Tax;
                    model.OrderRt.Add(new TableOrderRelationship
                    {
                        Fpqqlsh = fpqqlsh,
                        OrderNo = a.OrderNo,
                        AddTime = Now,
                        KpType = model.KpType,
                        Lastmodifytime = Now,
                        Status = 1,
                        EntId = a.EntId
                    });
                    // A task remark is appended only if the accumulated remark does not already
                    // contain it. An empty remark is always contained, so it adds nothing.
                    if (FunBaseData.NullToString(model.Remark).Trim().Contains(FunBaseData.NullToString(a.SaleOutMt.Remark).Trim()) == false)
                    {
                        model.Remark += FunBaseData.NullToString(a.SaleOutMt.Remark) + " ";//备注
                    }
                    // With IsRemarkAddCode set to Y, each task's order number is also appended
                    // once.
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsRemarkAddCode == "Y")
                    {
                        if (model.Remark.Contains(a.OrderNo) == false)
                        {
                            model.Remark += a.OrderNo + " ";
                        }
                    }
                });
                // Several tasks make a combined invoice (F03). Their accumulated remark is
                // discarded unless IsHbRemark is Y, but line remarks added further down still go
                // in.
                if (taskList.Count > 1)
                {
                    model.OrderType = "F03";//合并开票
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsHbRemark != "Y")
                    {
                        model.Remark = "";
                    }
                }

                List<TableOrderPretreatmentDt> orderDtList = new List<TableOrderPretreatmentDt>();
                orderDt.ForEach(a =>
                {
                    TableOrderPretreatmentDt Dt = new TableOrderPretreatmentDt
                    {
                        Fpqqlsh = fpqqlsh,
                        SortId = sortid,
                        Fphxz = 0,
                        Spflbm = a.Spflbm,
                        GoodsCode = a.GoodsCode,
                        GoodsName = a.GoodsName,
                        GoodsSpec = a.GoodsSpec,
                        Unit = a.Unit,
                        Num = a.Num - a.YkNum,
                        Price = a.Price,
                        TaxPrice = a.TaxPrice,
                        TaxAmount = a.TaxAmount,
                        Rate = a.Rate,
                        Hsbz = 0,//和税标志肯定为0
                        GoodsId = a.GoodsId,
                        EntId = a.EntId,
                        Pihao = a.Pihao,
                        ZeroRateFlag = a.ZeroRateFlag,
                        OrderNo = a.OrderNo,
                        OrderSn = a.OrderSn,
                        OrderType = a.OrderType,
                        zr = a.zr
                    };
                    // The amount is the remaining quantity times the untaxed price, rounded to 2
                    // places away from zero. For example, 6 × 1.235 gives 7.41. TaxAmount is taken
                    // unchanged from the source line.
                    Dt.Amount = Math.Round(Dt.Num * Dt.Price, 2, MidpointRounding.AwayFromZero);
                    if (Dt.TaxAmount > 0)
                    {
                        // For a positive total, tax is TaxAmount minus Amount, e.g. 113 − 100 =
                        // 13.
                        Dt.Tax = Dt.TaxAmount - Dt.Amount;
                    }
                    else
                    {
                        // For zero or negative totals, the difference of absolute values is
                        // negated. For example, TaxAmount −113 and Amount −100 give −(113 − 100) =
                        // −13.
                        Dt.Tax = -(Math.Abs(Dt.TaxAmount) - Math.Abs(Dt.Amount));
                    }
                    if (string.IsNullOrWhiteSpace(a.Remark) == false)
                    {
                        model.Remark += " " + a.Remark;
                    }
                    orderDtList.Add(Dt);
                });
                if (orderDtList.Count != orderDt.Count)
                {
                    return new ResultData<TableOrderPretreatmentMt>()
                    { Success = false, Message = "方法:ProcessOrderPretreatment     单据合并   错误信息:" + string.Format("orderDtList.Count{0} != orderDt.Count{1}", orderDtList.Count, orderDt.Count) };
                }
                model.OrderDt = orderDtList;
                // With the goods tax-rate policy on, the recalculated lines replace orderDtList.
                // model.OrderDt is emptied because the joined list built below becomes the final
                // detail list.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsGoodsRatePolicy == "Y")
                {
                    var tmpData = RecalculationOrderRate(model, orderCount);  //Y-税率策略
                    if (tmpData.Success == false)
                    {
                        return new ResultData<TableOrderPretreatmentMt>()
                        { Success = false, Message = tmpData.Message };
                    }
                    model = tmpData.DataModel;
                    orderDtList = model.OrderDt;
                    model.OrderDt = new List<TableOrderPretreatmentDt>();//特意清空明细
                }
                orderDtList = CheckZr(orderDtList);  //处理零税领用部分的数据

                // An inner join on the trimmed order number. Lines whose order number matches no
                // task are dropped, and a task listed twice would duplicate its lines. Only an
                // empty OrderType on the line falls back to the task's type.
                List<TableOrderPretreatmentDt> dtt = orderDtList.Join(taskList, a => a.OrderNo.Trim(), b => b.OrderNo.Trim(), (a, b) => new TableOrderPretreatmentDt
                {
                    Fpqqlsh = a.Fpqqlsh,
                    OrderNo = b.OrderNo,
                    OrderSn = a.OrderSn,
                    OrderType = a.OrderType != "" ? a.OrderType : b.OrderType,
                    Spflbm = a.Spflbm,
                    GoodsId = a.GoodsId,
                    GoodsCode = a.GoodsCode,
                    GoodsName = a.GoodsName,
                    GoodsSpec = a.GoodsSpec,
                    Unit = a.Unit,
                    Price = a.Price,
                    TaxPrice = a.TaxPrice,
                    Rate = a.Rate,
                    Num = a.Num,
                    Tax = a.Tax,
                    TaxAmount = a.TaxAmount,
                    Amount = a.Amount,
                    Pihao = a.Pihao?.Trim(),
                    ZeroRateFlag = a.ZeroRateFlag,
                    zr = a.zr,
                    EntId = a.EntId,
                    KpType = 2
                }).ToList();

                // Numbers the joined lines from 1 and adds their tax and amounts onto the master
                // totals, which started at zero. GX joins type and number, e.g. "XSA3". Each
                // line's snapshot row gets the same SortId, which is how 合并明细 later finds it.
                int sortid2 = 1;
                dtt.ForEach(a =>
                {
                    model.Tax += a.Tax;
                    model.Amount += a.Amount;
                    model.TaxAmount += a.TaxAmount;
                    a.GX = a.OrderType + sortid2.ToString();
                    a.SortId = sortid2;
                    var so = new TableOldOrder
                    {
                        GX = a.OrderType + sortid2.ToString(),
                        Fpqqlsh = a.Fpqqlsh,
                        OrderNo = a.OrderNo,
                        OrderSn = a.OrderSn,
                        SortId = sortid2,
                        GoodsId = a.GoodsId,
                        Pihao = a.Pihao,
                        Num = a.Num,
                        Price = a.Price,
                        TaxPrice = a.TaxPrice,
                        Rate = a.Rate,
                        Tax = a.Tax,
                        TaxAmount = a.TaxAmount,
                        Amount = a.Amount,
                        Entid = a.EntId
                    };
                    sortid2++;
                    tableOldOrders.Add(so);
                });



                // The master's detail list and snapshot list are set together, so their SortIds
                // match one for one at this point.
                model.OrderDt = dtt;
                model.OrderOldData = tableOldOrders;
                return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = model };
            }
            catch (Exception ex)
            {
                return new ResultData<TableOrderPretreatmentMt>()
                { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 合并最终保存的出库单
        /// </summary>
        /// <param name="mts"></param>
        /// <returns></returns>
        public ResultData<string> 保存单据(List<TableOrderPretreatmentMt> mts)
        {

            // Saves the whole batch in "Add" mode. On failure the batch is attached to the log
            // before the error is written.
            var tempData = new OrderPretreatmentDal().SaveOrderPretreatment(mts, "Add", "", "", "");
            if (tempData.Success == false)
            {
                FunLog.TData = mts;
                FunLog.Error("BllOrderPretreatment/SaveOrderPretreatment", tempData.Message);
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:单据保存失败" + tempData.Message
                };
            }
            return new ResultData<string>() { Success = true };
        }
        /// <summary>
        /// Replaces the detail lines whose SortIds are listed with one combined line. It then
        /// renumbers the remaining lines and their snapshot rows. It changes and returns the same
        /// mt instance.
        /// </summary>
        public ResultData<TableOrderPretreatmentMt> 合并明细(TableOrderPretreatmentMt mt, List<int> SortIdList)
        {
            try
            {
                // An unknown SortId is simply ignored. If none match, list[0] throws and the catch
                // reports the failure.
                List<TableOrderPretreatmentDt> list = mt.OrderDt.Where(x => SortIdList.Contains(x.SortId)).ToList();
                // The first selected line supplies the descriptive fields. Quantities, prices and
                // totals are reset and rebuilt from the selection.
                TableOrderPretreatmentDt NewDt = Copy(list[0]);

                NewDt.Tax = 0;
                NewDt.Amount = 0;
                NewDt.TaxAmount = 0;
                NewDt.Num = 0;
                NewDt.Price = 0;
                NewDt.TaxPrice = 0;
                // The temporary SortId −9999 lets the renumbering below move the merged line's
                // snapshot rows along with it.
                NewDt.SortId = -9999;
                list.ForEach(a =>
                {
                    NewDt.TaxAmount += a.TaxAmount;
                    NewDt.Tax += a.Tax;
                    NewDt.Amount += a.Amount;
                });

                // If the selected lines' tax-inclusive totals cancel to zero, the lines are
                // removed without adding a merged line. Their snapshot rows are marked −999 and
                // keep that value. The other lines keep their numbers unchanged.
                if (NewDt.TaxAmount == 0)
                {
                    mt.OrderOldData.Where(x => SortIdList.Contains(x.SortId)).ToList().ForEach(x =>
                    {
                        x.SortId = -999;
                    });
                    foreach (var item in list)
                    {
                        mt.OrderDt.Remove(item);
                    }
                    return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = mt };
                }


                // When every selected line has the same tax-inclusive price, quantities add up.
                // For example, 3 + 5 at 11.3 gives 8 at 11.3.
                if (list.GroupBy(x => x.TaxPrice).Count() == 1)
                {
                    list.ForEach(x =>
                    {
                        NewDt.Num += x.Num;
                    });
                    NewDt.Price = list[0].Price;
                    NewDt.TaxPrice = list[0].TaxPrice;
                }
                else
                {
                    // With differing prices, the largest single quantity is used and unit prices
                    // are derived from the totals. For example, TaxAmount 130 over Num 5 gives
                    // TaxPrice 26. A largest quantity of zero throws, and the catch reports it.
                    NewDt.Num = list.OrderByDescending(x => x.Num).First().Num;
                    NewDt.TaxPrice = Math.Round(NewDt.TaxAmount / NewDt.Num, 8);
                    NewDt.Price = Math.Round(NewDt.Amount / NewDt.Num, 8);
                }

                // The snapshot rows of the merged lines take −9999 to match NewDt's temporary
                // SortId.
                mt.OrderOldData.Where(x => SortIdList.Contains(x.SortId)).ToList().ForEach(x =>
                {
                    x.SortId = -9999;
                });

                foreach (var item in list)
                {
                    mt.OrderDt.Remove(item);
                }
                // The merged line is appended, so after renumbering it gets the last number.
                mt.OrderDt.Add(NewDt);

                // Lines are renumbered 1..n in list order. Matching snapshot rows are set to the
                // negative new number, so later lines cannot match them by their old number. For
                // example, a line moving from 3 to 2 would otherwise collide with the line whose
                // old number is 2.
                int sortid = 1;
                mt.OrderDt.ForEach(x =>
                {
                    mt.OrderOldData.Where(a => a.SortId == x.SortId).ToList().ForEach(a =>
                    {
                        a.SortId = -sortid;
                    });
                    x.SortId = sortid;
                    sortid++;
                });

                mt.OrderDt.ForEach(x =>
                {
                    x.SortId = Math.Abs(x.SortId);
                });
                // Turns the negative marks back into positive numbers, including the −9999 of any
                // snapshot row not matched during renumbering.
                mt.OrderOldData.ForEach(x =>
                {
                    x.SortId = Math.Abs(x.SortId);
                });
                return new ResultData<TableOrderPretreatmentMt>()
                { Success = true, DataModel = mt };
            }
            catch (Exception ex)
            {
                return new ResultData<TableOrderPretreatmentMt>()
                { Success = false, Message = ("合并明细的时候出错了!") + ex.Message };
            }
        }
    }
}
