/*
 * Wraps OrderPretreatmentDal delete and update calls in ResultData results and logs each failure
 * through FunLog. It also reassigns original order rows to invoice lines. The Splitold overloads
 * and oldToOld2 work on two lists held by the class: rows matched to a detail SortId move from
 * olddata to olddata2. A row that only partly covers the requested quantity or amount is split;
 * its remainder stays in olddata and the matched part is added to olddata2. Renumber renumbers
 * detail lines from 1 and gives the new numbers to the original rows linked to them.
 */
using ApiBwInvoice;
using Newtonsoft.Json.Linq;
using ZalleTorModel;
using TelriNix;
using System;
using System.Collections.Generic;
using System.Linq;
using ThoughtWorks.QRCode.Codec;

namespace ElsaVik
{
    /// <summary>
    /// 数据层操作
    /// </summary>
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// 删除临时开票任务
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public ResultData<string> DltOrderPretreatmentBll(List<ModelTask> list)
        {
            // The DAL delete receives only the OrderNo values, so no other field of the tasks is
            // used.
            List<string> fpqqlshs = list.Select(a => a.OrderNo).ToList();
            var result = new OrderPretreatmentDal().DltOrderPretreatmentDal(fpqqlshs);
            // On success the DAL message is dropped and fixed text is returned. On failure the DAL
            // message is logged and appended to the returned text.
            if (result.Success)
            {
                return new ResultData<string>()
                {
                    Success = true,
                    Message = "删除成功"
                };
            }
            else
            {
                FunLog.Error("BllOrderPretreatment/DltOrderPretreatmentBll", "待处理订单删除失败" + result.Message);
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "删除失败" + result.Message
                };
            }
        }
        public ResultData<string> EditOrderPretreatmentClientBll(string fpqqlsh, string ghdwmch, string ghdwsbh, string dz, string zh,string fplxdm)
        {
            // The buyer fields and the invoice type code go to the DAL unchanged. The result
            // carries a message only on failure.
            var result = new OrderPretreatmentDal().EditOrderPretreatmentClientDal(fpqqlsh, ghdwmch, ghdwsbh, dz, zh,fplxdm);
            if (result.Success)
            {
                return new ResultData<string>()
                {
                    Success = true
                };
            }
            else
            {
                FunLog.Error("BllOrderPretreatment/EditOrderPretreatmentClientBll", "保存失败" + result.Message);
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "开票信息更新失败" + result.Message
                };
            }
        }
        /// <summary>
        /// 红字临时表更新红字任务编号
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="redConfirmOrder"></param>
        /// <returns></returns>
        public ResultData<string> EditPretreatmentRedConfirmOrderBll(string fpqqlsh, string redConfirmOrder)
        {
            // Stores redConfirmOrder against the row found by fpqqlsh. A failure is logged and its
            // DAL message is returned.
            var result = new OrderPretreatmentDal().EditPretreatmentRedConfirmOrderDal(fpqqlsh, redConfirmOrder);
            if (result.Success)
            {
                return new ResultData<string>()
                {
                    Success = true
                };
            }
            else
            {
                FunLog.Error("BllOrderPretreatment/EditPretreatmentRedConfirmOrderBll", "红字信息表编号保存失败" + result.Message);
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "红字信息表编号" + result.Message
                };
            }
        }
        public ResultData<string> RemovePretreatmentRedConfirmOrderBll(string redConfirmOrder)
        {
            // Keyed only by the red confirmation number, not by fpqqlsh.
            var result = new OrderPretreatmentDal().RemovePretreatmentRedConfirmOrderDal(redConfirmOrder);
            if (result.Success)
            {
                return new ResultData<string>()
                {
                    Success = true
                };
            }
            else
            {
                FunLog.Error("BllOrderPretreatment/EditPretreatmentRedConfirmOrderBll", "红字信息表编号保存失败" + result.Message);
                return new ResultData<string>()
                {
                    Success = false,
                    Message = "红字信息表编号" + result.Message
                };
            }
        }
        /// <summary>
        /// 编辑临时表基本信息
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public ResultData<string> EditOrderPretreatmentBll(TableOrderPretreatmentMt dataModel)
        {
            // Fplxdm picks the label stored in FpType. The ifs are independent but the codes
            // differ, so at most one matches. Any other code, including null, keeps the default
            // label. For example, "004" gives the paper special-invoice label and "999" gives the
            // default.
            string strfptype = "电子普票";
            if (dataModel.Fplxdm == "002")
            {
                strfptype = "电子专票";
            }
            if (dataModel.Fplxdm == "004")
            {
                strfptype = "纸质专票";
            }
            if (dataModel.Fplxdm == "005")
            {
                strfptype = "纸质普票五联";
            }
            if (dataModel.Fplxdm == "007")
            {
                strfptype = "纸质普票二联";
            }
            if (dataModel.Fplxdm == "85")
            {
                strfptype = "数电纸质发票(增值税专用发票)";
            }
            if (dataModel.Fplxdm == "86")
            {
                strfptype = "数电纸质发票(普通发票)";
            }
            dataModel.FpType = strfptype;
            // The timestamp is set on the model in memory before the save, so it stays set on
            // dataModel even when the save fails.
            dataModel.Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            var result = new OrderPretreatmentDal().EditOrderPretreatmentDal(dataModel);
            // The DAL result is returned as it is. On failure the whole model is assigned to
            // FunLog.TData just before the error is logged.
            if (!result.Success)
            {
                FunLog.TData = dataModel;
                FunLog.Error("BllOrderPretreatment/EditOrderPretreatmentBll", dataModel.Fpqqlsh + result.Message);
            }
            return result;
        }
        /// <summary>
        /// 旧数据拆分
        /// </summary>
        /// <param name="sortid"></param>
        /// <param name="num"></param>
        /// <param name="taxPrice"></param>
        /// <param name="fpqqlsh"></param>
        public void Splitold(int sortid, decimal num, decimal taxPrice, string fpqqlsh)
        {
            try
            {
                // Nothing happens while olddata is unset.
                if (olddata == null)
                {
                    return;
                }
                // Candidates share both the detail SortId and the exact tax-inclusive unit price,
                // largest quantity first. ToList gives a separate list, so removing rows from
                // olddata inside the loop does not disturb the iteration.
                List<TableOldOrder> tableOldOrder = olddata.Where(x => x.SortId == sortid && x.TaxPrice == taxPrice).OrderByDescending(x => x.Num).ToList();
                if (tableOldOrder.Count > 0)
                {   // 单价拆分
                    // dNum1 is the quantity still to be covered.
                    decimal dNum1 = num;
                    for (int i = 0; i < tableOldOrder.Count; i++)
                    {
                        if (dNum1 <= 0)
                        {
                            return;
                        }
                        TableOldOrder dataItem = tableOldOrder[i];
                        // An exact quantity match is stamped with fpqqlsh and moved whole, which
                        // ends the request.
                        if (dataItem.Num == dNum1)
                        {
                            dataItem.Fpqqlsh = fpqqlsh;
                            olddata2.Add(dataItem);
                            olddata.Remove(dataItem);
                            return;
                        }
                        // The matched part becomes a new row with Num set to the requested
                        // quantity and its share of the amounts; the original keeps the rest and
                        // is flagged GX = "Y".
                        if (dataItem.Num > dNum1)
                        {
                            dataItem.Num -= dNum1;
                            // For example, a row with Num 10, Price 2.5, TaxPrice 2.825, Amount 25
                            // and TaxAmount 28.25, asked for 4, keeps Num 6. The part gets Amount
                            // 10.00 and TaxAmount 11.30 (Tax 1.30), and the row keeps 15.00 and
                            // 16.95 (Tax 1.95). Only the part is rounded, so part and row still
                            // add up to the row's old totals.
                            decimal partAmount = Math.Round(dNum1 * dataItem.Price, 2, MidpointRounding.AwayFromZero), partTaxAmount = Math.Round(dNum1 * dataItem.TaxPrice, 2, MidpointRounding.AwayFromZero);
                            dataItem.GX = "Y";
                            var tt22 = new TableOldOrder()
                            {
                                Fpqqlsh = fpqqlsh,
                                OrderNo = dataItem.OrderNo,
                                OrderSn = dataItem.OrderSn,
                                SortId = dataItem.SortId,
                                GoodsId = dataItem.GoodsId,
                                Num = dNum1,
                                Price = dataItem.Price,
                                Amount = partAmount,
                                Rate = dataItem.Rate,
                                Tax = partTaxAmount - partAmount,
                                TaxPrice = dataItem.TaxPrice,
                                TaxAmount = partTaxAmount,
                                AddTime = dataItem.AddTime,
                                GX = "Y",
                                Entid = dataItem.Entid,
                                Pihao = dataItem.Pihao
                            };
                            dataItem.Amount -= partAmount;
                            dataItem.TaxAmount -= partTaxAmount;
                            dataItem.Tax = dataItem.TaxAmount - dataItem.Amount;
                            olddata2.Add(tt22);
                            return;
                        }
                        // A row smaller than what remains is moved whole, with its Fpqqlsh not
                        // changed here, and its quantity is subtracted. If the rows run out first,
                        // the loop ends with the rest uncovered and no error.
                        dNum1 -= dataItem.Num;
                        olddata2.Add(dataItem);
                        olddata.Remove(dataItem);
                    }
                }
                else
                {   //自动拆分单价
                    // Used when no row has the exact price. The rows of the detail are taken
                    // largest quantity first, and only the first whose tax-inclusive amount
                    // exceeds the requested amount is split. Rows at or below that amount are
                    // skipped, and if none exceeds it nothing moves.
                    List<TableOldOrder> tableOldOrderSort = olddata.Where(x => x.SortId == sortid).OrderByDescending(x => x.Num).ToList();
                    //商品数量*含税单价=含税金额
                    decimal dTaxAmount0 = num * taxPrice;
                    // The product is not rounded, so the request amount may carry more than two
                    // decimals into the new row's TaxAmount.
                    for (int i = 0; i < tableOldOrderSort.Count; i++)
                    {
                        if (dTaxAmount0 <= 0)
                        {
                            return;
                        }
                        TableOldOrder dataItem = tableOldOrderSort[i];
                        if (dataItem.TaxAmount > dTaxAmount0)
                        {
                            // The row keeps its Num while its amounts shrink, so its unit prices
                            // are recomputed from the new totals. For example, TaxAmount 113, Rate
                            // 0.13 and Num 10, with a request of 3 at 11.3, leaves the row with
                            // TaxAmount 79.10, Amount 70.00, TaxPrice 7.91, Price 7.00 and Tax
                            // 9.10.
                            dataItem.TaxAmount -= dTaxAmount0;
                            dataItem.Amount = Math.Round(dataItem.TaxAmount / (1 + dataItem.Rate), 2, MidpointRounding.AwayFromZero);
                            dataItem.TaxPrice = Math.Round(dataItem.TaxAmount / dataItem.Num, 8, MidpointRounding.AwayFromZero);
                            dataItem.Price = Math.Round(dataItem.Amount / dataItem.Num, 8, MidpointRounding.AwayFromZero);
                            dataItem.Tax = dataItem.TaxAmount - dataItem.Amount;
                            dataItem.GX = "Y";
                            var tt22 = new TableOldOrder()
                            {
                                Fpqqlsh = fpqqlsh,
                                OrderNo = dataItem.OrderNo,
                                OrderSn = dataItem.OrderSn,
                                SortId = dataItem.SortId,
                                GoodsId = dataItem.GoodsId,
                                Num = num,
                                Price = dataItem.Price,
                                Amount = dataItem.Amount,
                                Rate = dataItem.Rate,
                                Tax = dataItem.Tax,
                                TaxPrice = dataItem.TaxPrice,
                                TaxAmount = dTaxAmount0,
                                AddTime = dataItem.AddTime,
                                GX = "Y",
                                Entid = dataItem.Entid,
                                Pihao = dataItem.Pihao
                            };
                            // The Price, Amount and Tax copied from the reduced row are
                            // overwritten from the new row's own TaxAmount and Num. In the example
                            // it gets Amount 30.00, TaxPrice 11.3, Price 10.00 and Tax 3.90.
                            tt22.Amount = Math.Round(tt22.TaxAmount / (1 + tt22.Rate), 2, MidpointRounding.AwayFromZero);
                            tt22.TaxPrice = Math.Round(tt22.TaxAmount / tt22.Num, 8, MidpointRounding.AwayFromZero);
                            tt22.Price = Math.Round(tt22.Amount / tt22.Num, 8, MidpointRounding.AwayFromZero);
                            tt22.Tax = tt22.TaxAmount - tt22.Amount;
                            olddata2.Add(tt22);
                            dTaxAmount0 = 0;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so moves made before the failure stay in both
                // lists and the caller is not told.
                FunLog.Error("Splitold()", string.Format("sortid:{0},num:{1};", sortid, num) + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// 旧数据拆分
        /// </summary>
        /// <param name="sortid"></param>
        /// <param name="fpqqlsh"></param>
        /// <param name="dt2"></param>
        public void Splitold(int sortid, string fpqqlsh, TableOrderPretreatmentDt dt2)
        {
            try
            {
                if (olddata == null)
                {
                    return;
                }
                // Rows of this detail come highest tax-inclusive amount first. With the negative
                // amounts this loop handles, the smallest magnitudes are used up first.
                List<TableOldOrder> tableOldOrder = olddata.Where(x => x.SortId == sortid).OrderByDescending(x => x.TaxAmount).ToList();
                {   //自动拆分单价  旧数据拆分   数量*单价=金额     金额匹配
                    // dt2's own totals are recomputed from quantity and unit prices, rounded to
                    // cents, and written back to dt2 before matching.
                    dt2.Amount = Math.Round(dt2.Num * dt2.Price, 2, MidpointRounding.AwayFromZero);
                    dt2.TaxAmount = Math.Round(dt2.Num * dt2.TaxPrice, 2, MidpointRounding.AwayFromZero);
                    dt2.Tax = dt2.TaxAmount - dt2.Amount;
                    // When Fphxz is 1, Tax is the negated gap between the magnitudes, whatever the
                    // signs: TaxAmount 11.30 and Amount 10.00 give -1.30.
                    if (dt2.Fphxz == 1) dt2.Tax = -(Math.Abs(dt2.TaxAmount) - Math.Abs(dt2.Amount));
                    //商品数量*含税单价=含税金额
                    decimal taxAmountsum = dt2.TaxAmount, amountsum = dt2.Amount, taxsum = dt2.Tax, numsum = dt2.Num;
                    // Four running remainders start at dt2's totals, and each row moved whole is
                    // subtracted from all four. The final split row therefore takes exactly what
                    // is still owed.
                    for (int i = 0; i < tableOldOrder.Count; i++)
                    {
                        // Only negative remainders are matched. A dt2 with a non-negative
                        // TaxAmount moves nothing, and the loop stops once the remainder reaches
                        // zero or above.
                        if (taxAmountsum >= 0)
                        {
                            return;
                        }
                        TableOldOrder dataItem = tableOldOrder[i];
                        // An exact tax-inclusive amount match is stamped with fpqqlsh and moved
                        // whole.
                        if (dataItem.TaxAmount == taxAmountsum)
                        {
                            dataItem.Fpqqlsh = fpqqlsh;
                            olddata2.Add(dataItem);
                            olddata.Remove(dataItem);
                            return;
                        }
                        // A smaller value here means a larger negative magnitude, so this row
                        // covers the rest of the request and is split rather than moved: the new
                        // row takes what is still needed of dt2's quantity and amounts, the row
                        // keeps the rest.
                        if (dataItem.TaxAmount < taxAmountsum)
                        {
                            // For example, take dt2 with Num -3, Amount -30, TaxAmount -33.9 and
                            // Tax -3.9, against rows of -11.3 (Num -1) and -56.5 (Num -5). The
                            // first row moves whole, leaving -22.6 and Num -2. The second keeps
                            // -33.9 and Num -3, and a new row takes -22.6 and Num -2 with dt2's
                            // Rate.
                            dataItem.TaxAmount -= taxAmountsum;
                            dataItem.Amount -= amountsum;
                            dataItem.Tax -= taxsum;
                            dataItem.Num -= numsum;
                            dataItem.GX = "Y";
                            var tt22 = new TableOldOrder()
                            {
                                Fpqqlsh = fpqqlsh,
                                OrderNo = dataItem.OrderNo,
                                OrderSn = dataItem.OrderSn,
                                SortId = dataItem.SortId,
                                GoodsId = dataItem.GoodsId,
                                Num = numsum,
                                Price = dataItem.Price,
                                Amount = amountsum,
                                Rate = dt2.Rate,
                                Tax = taxsum,
                                TaxPrice = dataItem.TaxPrice,
                                TaxAmount = taxAmountsum,
                                AddTime = dataItem.AddTime,
                                GX = "Y",
                                Entid = dataItem.Entid,
                                Pihao = dataItem.Pihao
                            };
                            olddata2.Add(tt22);
                            return;
                        }
                        // A row of smaller magnitude than the remainder is moved whole with its
                        // Fpqqlsh unchanged.
                        taxAmountsum -= dataItem.TaxAmount;
                        amountsum -= dataItem.Amount;
                        taxsum -= dataItem.Tax;
                        numsum -= dataItem.Num;
                        olddata2.Add(dataItem);
                        olddata.Remove(dataItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the TaxAmount already recomputed on dt2, not the value the caller set.
                FunLog.Error("Splitold()", string.Format("sortid:{0},taxamount:{1};", sortid, dt2.TaxAmount) + ex.Message + ex.StackTrace);
            }
        }
        public void OldDtlist(TableOrderPretreatmentMt Mt)
        {

        }
        /// <summary>
        /// old原数据全部移到old2
        /// </summary>
        /// <param name="sortid"></param>
        public void oldToOld2(int sortid)
        {
            try
            {
                if (olddata == null)
                {
                    return;
                }
                // All rows of the detail move without splitting or stamping. olddata is then
                // replaced by a new filtered list rather than edited in place.
                List<TableOldOrder> tableOldOrder = olddata.Where(x => x.SortId == sortid).ToList();
                {
                    olddata2.AddRange(tableOldOrder);
                    olddata = olddata.Where(x => x.SortId != sortid).ToList();
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("oldToOld2()", string.Format("sortid:{0};", sortid) + ex.Message + ex.StackTrace);
                // Unlike Splitold, the exception is rethrown after logging.
                throw;
            }
        }

        /// <summary>
        /// 明细从1重新编号，原单数据跟随所属明细
        /// </summary>
        private void Renumber(List<TableOrderPretreatmentDt> dts, List<TableOldOrder> olds)
        {
            // The links must be taken before renumbering, since they match on the current SortId
            // values.
            var follow = FollowSortId(dts, olds);
            for (int i = 0; i < dts.Count; i++)
            {
                dts[i].SortId = i + 1;
            }
            // For example, details numbered 3 and 7 become 1 and 2, and an original row with
            // SortId 7 becomes 2. Original rows with no matching detail keep their number.
            follow();
        }

        /// <summary>
        /// 原单数据按当前序号关联所属明细，返回的动作在明细重新编号后把新序号带给原单数据
        /// </summary>
        private Action FollowSortId(List<TableOrderPretreatmentDt> dts, List<TableOldOrder> olds)
        {
            // ToList fixes each link now; left deferred, the match would run after renumbering and
            // pair rows with the wrong details. When several details share a SortId, the first one
            // is used.
            var links = olds.Select(o => new { o, dt = dts.FirstOrDefault(d => d.SortId == o.SortId) }).Where(x => x.dt != null).ToList();
            // The returned action only copies each linked detail's SortId to its row. It has
            // effect only when called after the details are renumbered.
            return () => links.ForEach(x => x.o.SortId = x.dt.SortId);
        }
    }
}
