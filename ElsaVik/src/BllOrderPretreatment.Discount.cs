/*
 * Edits an invoice pretreatment order in memory by inserting or removing discount lines. It also
 * checks tax classification codes and passes single lookups and updates to the data layer. A
 * discounted item is set to Fphxz 2 and followed directly by a new line with Fphxz 1, KpType 6 and
 * negative amounts, and the lines are renumbered by position from 1. Each new discount line also
 * gets a row in OrderOldData. Where FollowSortId is used, it is taken from the lists before
 * renumbering and invoked after OrderDt is replaced. The methods return the edited model, and
 * SaveOrderPretreatmentToGoodsZk hands it to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZalleTorModel;
using TelriNix;
using ApiZyInvoice;

namespace ElsaVik
{
    /// <summary>
    /// 订单预处理
    /// </summary>
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// 设置商品折扣行
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="sortId"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> SetOrderPretreatmentToGoodsZk(TableOrderPretreatmentMt dataModel, int sortId, decimal amount)
        {
            // Each call reloads OrderOldData from the store by Fpqqlsh and replaces whatever the
            // model held, so old-table rows added by earlier unsaved calls are dropped; the
            // four-argument overload keeps an existing list instead.
            dataModel.OrderOldData = new OrderPretreatmentDal().GetOldTable(dataModel.Fpqqlsh).DataList; //商品折扣金额同步修改old表
            List<TableOrderPretreatmentDt> goodsList = new List<TableOrderPretreatmentDt>();
            // index is the next SortId to hand out and counts positions in the rebuilt list, so
            // SortIds come out as 1..n with no gaps, whatever they were on entry.
            int index = 1;
            dataModel.OrderDt.ForEach(a =>
            {
                // The match is on the SortId the row had on entry. If no row matches, the lines
                // are only renumbered; if several rows share that SortId, each one gets its own
                // discount line.
                if (a.SortId == sortId)
                {
                    // The item takes the next number and its discount line the one after it. For
                    // example, discounting the second of three lines gives item 2, discount 3, and
                    // the old third line becomes 4.
                    a.SortId = index;
                    a.Fphxz = 2;
                    goodsList.Add(a);
                    index++;
                    //添加折扣行
                    var zk = new TableOrderPretreatmentDt()
                    {
                        Fpqqlsh = a.Fpqqlsh,
                        SortId = index,
                        Fphxz = 1,
                        Spflbm = a.Spflbm,
                        GoodsCode = a.GoodsCode,
                        GoodsName = a.GoodsName,
                        GoodsSpec = a.GoodsSpec,
                        Unit = a.Unit,
                        Num = a.Num,
                        Price = 0,
                        TaxPrice = 0,
                        Amount = 0,
                        TaxAmount = -amount,
                        Rate = a.Rate,
                        Tax = 0,
                        Hsbz = a.Hsbz,
                        GoodsId = a.GoodsId,
                        Pihao = a.Pihao,
                        ZeroRateFlag = a.ZeroRateFlag,
                        EntId = a.EntId,
                        KpType = 6
                    };
                    // Worked example with amount 100, Num 2, Rate 0.13: TaxPrice is -50, and Price
                    // is -(50/1.13 rounded to 8 places) = -44.24778761. Amount is -(2 ×
                    // 44.24778761 = 88.49557522, rounded to 2 places) = -88.50, and Tax is -(100 -
                    // 88.50) = -11.50. Abs-then-negate makes these four values negative whatever
                    // the sign of amount, while TaxAmount is simply -amount. A Num of zero makes
                    // the division throw DivideByZeroException.
                    zk.TaxPrice = -Math.Abs(Math.Round(amount / a.Num, 8, MidpointRounding.AwayFromZero));
                    zk.Price = -Math.Abs(Math.Round(zk.TaxPrice / (1 + zk.Rate), 8, MidpointRounding.AwayFromZero));
                    zk.Amount = -Math.Abs(Math.Round(zk.Num * zk.Price, 2, MidpointRounding.AwayFromZero));
                    // Tax is what remains of the gross TaxAmount after the rounded net Amount, so
                    // for a positive amount, Amount plus Tax equals TaxAmount exactly and the tax
                    // is never rounded separately.
                    zk.Tax = -(Math.Abs(zk.TaxAmount) - Math.Abs(zk.Amount));
                    //追加商品折扣金额同步修改old表
                    var OldOrder = new TableOldOrder()
                    {
                        Fpqqlsh = dataModel.Fpqqlsh,
                        AddTime = "",
                        Amount = zk.Amount,
                        TaxAmount = zk.TaxAmount,
                        GoodsId = zk.GoodsId,
                        Num = zk.Num,
                        Pihao = zk.Pihao,
                        Price = zk.Price,
                        Rate = zk.Rate,
                        Tax = zk.Tax,
                        TaxPrice = zk.TaxPrice,
                        SortId = zk.SortId,
                        OrderNo = "0",
                        OrderSn = 0,
                    };
                    // The old-table row copies the discount line's final amounts and its SortId,
                    // which is why it is built only after the four assignments above.
                    dataModel.OrderOldData.Add(OldOrder);
                    //追加折扣行
                    goodsList.Add(zk);
                    // index advances once for the item and once for its discount line, which keeps
                    // the numbering gap-free.
                    index++;
                }
                else
                {
                    a.SortId = index;
                    goodsList.Add(a);
                    index++;
                }
            });
            // Rows that were already in OrderOldData keep their SortIds here, because this
            // overload does not call FollowSortId.
            dataModel.OrderDt = goodsList;
            return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
        }


        /// <summary>
        /// 设置商品折扣行--多订单
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="sortId"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> SetOrderPretreatmentToGoodsZk(TableOrderPretreatmentMt dataModel, int sortId, decimal amount, List<ModelTask> ZkOrderlist = null)
        {
            // The stored rows are read only when the model holds none, so the rows of discount
            // lines set earlier in this edit stay; they follow their lines' new SortIds below.
            dataModel.OrderOldData = dataModel.OrderOldData ?? new OrderPretreatmentDal().GetOldTable(dataModel.Fpqqlsh).DataList; //商品折扣金额同步修改old表
            // A call with exactly three arguments binds to the overload above, because C# prefers
            // the candidate that needs no default argument. This body therefore runs only when
            // ZkOrderlist is passed explicitly, even as null. The FollowSortId action is taken
            // here, before any SortId changes, and run once after both branches.
            var follow = FollowSortId(dataModel.OrderDt, dataModel.OrderOldData);
            // Both branches insert the discount line the same way. They differ in the sale-out
            // lookup done first and in how the old-table row is added.
            if (ZkOrderlist != null && ZkOrderlist.Count > 0)
            {
                // Order numbers are de-duplicated, so each one is requested only once.
                List<string> OrderList = ZkOrderlist.Select(a => a.OrderNo).Distinct().ToList();
                ResultData<ModelSaleOutDt> order = new BllOrderSaleOut().GetModelSaleOutDtListBll(OrderList);
                if (order.Success)
                {
                    order.DataList.ForEach(a =>
                    {
                        // When several ModelTask entries share an OrderNo, only the first entry's
                        // Amount is applied to that sale-out row.
                        var zk = ZkOrderlist.FirstOrDefault(x => x.OrderNo == a.OrderNo);
                        if (zk != null)
                        {
                            // Here the unit price is not rounded, and Price and Amount are made
                            // positive while TaxAmount and Tax keep the sign of zk.Amount. For
                            // example, Amount 113, Num 1 and Rate 0.13 give TaxPrice 113, Price
                            // 100, Amount 100, TaxAmount 113 and Tax 13.
                            a.TaxPrice = zk.Amount / a.Num;
                            a.Price = Math.Abs(Math.Round(a.TaxPrice / (1 + a.Rate), 8, MidpointRounding.AwayFromZero));
                            a.Amount = Math.Abs(Math.Round(a.Num * a.Price, 2, MidpointRounding.AwayFromZero));
                            a.TaxAmount = zk.Amount;
                            a.Tax = a.TaxAmount - a.Amount;
                        }
                    });
                }
                List<TableOldOrder> NewOldData = Copy(dataModel.OrderOldData) as List<TableOldOrder>;
                List<TableOrderPretreatmentDt> goodsList = new List<TableOrderPretreatmentDt>();
                int index = 1;
                dataModel.OrderDt.ForEach(a =>
                {
                    if (a.SortId == sortId)
                    {
                        a.SortId = index;
                        a.Fphxz = 2;
                        goodsList.Add(a);
                        index++;
                        //添加折扣行
                        var zk = new TableOrderPretreatmentDt()
                        {
                            Fpqqlsh = a.Fpqqlsh,
                            SortId = index,
                            Fphxz = 1,
                            Spflbm = a.Spflbm,
                            GoodsCode = a.GoodsCode,
                            GoodsName = a.GoodsName,
                            GoodsSpec = a.GoodsSpec,
                            Unit = a.Unit,
                            Num = a.Num,
                            Price = 0,
                            TaxPrice = 0,
                            Amount = 0,
                            TaxAmount = -amount,
                            Rate = a.Rate,
                            Tax = 0,
                            Hsbz = a.Hsbz,
                            GoodsId = a.GoodsId,
                            Pihao = a.Pihao,
                            ZeroRateFlag = a.ZeroRateFlag,
                            EntId = a.EntId,
                            KpType = 6
                        };
                        zk.TaxPrice = -Math.Abs(Math.Round(amount / a.Num, 8, MidpointRounding.AwayFromZero));
                        zk.Price = -Math.Abs(Math.Round(zk.TaxPrice / (1 + zk.Rate), 8, MidpointRounding.AwayFromZero));
                        zk.Amount = -Math.Abs(Math.Round(zk.Num * zk.Price, 2, MidpointRounding.AwayFromZero));
                        zk.Tax = -(Math.Abs(zk.TaxAmount) - Math.Abs(zk.Amount));
                        //追加商品折扣金额同步修改old表
                        var OldOrder = new TableOldOrder()
                        {
                            Fpqqlsh = dataModel.Fpqqlsh,
                            AddTime = "",
                            Amount = zk.Amount,
                            TaxAmount = zk.TaxAmount,
                            GoodsId = zk.GoodsId,
                            Num = zk.Num,
                            Pihao = zk.Pihao,
                            Price = zk.Price,
                            Rate = zk.Rate,
                            Tax = zk.Tax,
                            TaxPrice = zk.TaxPrice,
                            SortId = zk.SortId,
                            OrderNo = "0",
                            OrderSn = 0,
                        };
                        // This branch builds the row with the header's Fpqqlsh, while the other
                        // branch uses SetOld, which takes the line's own Fpqqlsh.
                        dataModel.OrderOldData.Add(OldOrder);
                        //追加折扣行
                        goodsList.Add(zk);
                        index++;
                    }
                    else
                    {
                        a.SortId = index;
                        goodsList.Add(a);
                        index++;
                    }
                });
                dataModel.OrderDt = goodsList;
            }
            else
            {
                List<TableOrderPretreatmentDt> goodsList1 = new List<TableOrderPretreatmentDt>();
                int index1 = 1;
                List<TableOldOrder> NewOldData = Copy(dataModel.OrderOldData) as List<TableOldOrder>;
                dataModel.OrderDt.ForEach(a =>
                {
                    if (a.SortId == sortId)
                    {
                        a.SortId = index1;
                        a.Fphxz = 2;
                        goodsList1.Add(a);
                        index1++;
                        //添加折扣行
                        var zk = new TableOrderPretreatmentDt()
                        {
                            Fpqqlsh = a.Fpqqlsh,
                            SortId = index1,
                            Fphxz = 1,
                            Spflbm = a.Spflbm,
                            GoodsCode = a.GoodsCode,
                            GoodsName = a.GoodsName,
                            GoodsSpec = a.GoodsSpec,
                            Unit = a.Unit,
                            Num = a.Num,
                            Price = 0,
                            TaxPrice = 0,
                            Amount = 0,
                            TaxAmount = -amount,
                            Rate = a.Rate,
                            Tax = 0,
                            Hsbz = a.Hsbz,
                            GoodsId = a.GoodsId,
                            Pihao = a.Pihao,
                            ZeroRateFlag = a.ZeroRateFlag,
                            EntId = a.EntId,
                            KpType = 6
                        };
                        zk.TaxPrice = -Math.Abs(Math.Round(amount / a.Num, 8, MidpointRounding.AwayFromZero));
                        zk.Price = -Math.Abs(Math.Round(zk.TaxPrice / (1 + zk.Rate), 8, MidpointRounding.AwayFromZero));
                        zk.Amount = -Math.Abs(Math.Round(zk.Num * zk.Price, 2, MidpointRounding.AwayFromZero));
                        zk.Tax = -(Math.Abs(zk.TaxAmount) - Math.Abs(zk.Amount));
                        // SetOld copies the amounts and SortId at the moment of the call, so it
                        // must come after the four assignments above.
                        SetOld(zk, dataModel.OrderOldData);
                        //追加折扣行
                        goodsList1.Add(zk);
                        index1++;
                    }
                    else
                    {
                        a.SortId = index1;
                        goodsList1.Add(a);
                        index1++;
                    }
                });
                dataModel.OrderDt = goodsList1;
            }
            // Runs once, after either branch has assigned the new SortIds and replaced OrderDt.
            follow();
            return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
        }

        /// <summary>
        /// 折扣行同步写入old表，与选择折扣单据时的折扣行一样记为无来源订单(OrderNo "0"、OrderSn 0)
        /// </summary>
        public void SetOld(TableOrderPretreatmentDt zk, List<TableOldOrder> old)
        {
            // The row copies the discount line's current amounts and SortId, so callers add it
            // only once those values are final for the pass.
            old.Add(new TableOldOrder()
            {
                Fpqqlsh = zk.Fpqqlsh,
                AddTime = "",
                Amount = zk.Amount,
                TaxAmount = zk.TaxAmount,
                GoodsId = zk.GoodsId,
                Num = zk.Num,
                Pihao = zk.Pihao,
                Price = zk.Price,
                Rate = zk.Rate,
                Tax = zk.Tax,
                TaxPrice = zk.TaxPrice,
                SortId = zk.SortId,
                OrderNo = "0",
                OrderSn = 0,
            });
        }


        /// <summary>
        /// 设置整单折扣行
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="taxAmount"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> SetOrderPretreatmentToOrderZk(TableOrderPretreatmentMt dataModel, decimal taxAmount)
        {
            // The base is the gross TaxAmount of every plain line (Fphxz 0). This includes plain
            // lines of 1 or less, which get no discount line below, so each share is item / total
            // × taxAmount over that whole base. Lines already discounted (Fphxz 2) and discount
            // lines are left out.
            var totalAmount = dataModel.OrderDt.Where(a => a.Fphxz == 0).Sum(a => a.TaxAmount);
            // A zero base would make the share division throw, so a base of zero or less fails
            // before any line or old row is changed.
            if (totalAmount <= 0)
            {
                return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "无可折扣的商品条目" };
            }
            decimal sumZkTaxAmount = 0;
            // OrderOldData must already hold a list here, because this method does not load it and
            // SetOld adds to it directly.
            var follow = FollowSortId(dataModel.OrderDt, dataModel.OrderOldData);
            int orderSn = 1;
            List<TableOrderPretreatmentDt> goodsList = new List<TableOrderPretreatmentDt>();
            // The rounding remainder goes to this line. It is the last plain line above 1, matched
            // by reference, which is also the last line that actually gets a share.
            var lastZkItem = dataModel.OrderDt.LastOrDefault(a => a.Fphxz == 0 && a.TaxAmount > 1);
            dataModel.OrderDt.ForEach(item =>
            {
                item.SortId = orderSn;
                // Lines already discounted, discount lines and plain lines of 1 or less keep their
                // place and only get a new SortId.
                if (item.Fphxz != 0 || item.TaxAmount <= 1)
                {
                    goodsList.Add(item);
                    orderSn++;
                    return;
                }
                item.Fphxz = 2;
                goodsList.Add(item);
                orderSn++;
                var zkModel = new TableOrderPretreatmentDt()
                {
                    Fpqqlsh = item.Fpqqlsh,
                    SortId = orderSn,
                    Fphxz = 1,
                    Spflbm = item.Spflbm,
                    GoodsCode = item.GoodsCode,
                    GoodsName = item.GoodsName,
                    GoodsSpec = item.GoodsSpec,
                    Unit = item.Unit,
                    Num = item.Num,
                    Price = 0,
                    TaxPrice = 0,
                    Amount = 0,
                    TaxAmount = 0,
                    Rate = item.Rate,
                    Tax = 0,
                    Hsbz = item.Hsbz,
                    GoodsId = item.GoodsId,
                    Pihao = item.Pihao,
                    ZeroRateFlag = item.ZeroRateFlag,
                    EntId = item.EntId,
                    KpType = 6,
                };
                // Math.Round with two places uses the default banker's rounding (midpoint to
                // even), not the AwayFromZero used for the prices below. Example: item 40 of a
                // base 120 with a discount of 10 gives 3.333… and a share of -3.33.
                zkModel.TaxAmount = -Math.Round(item.TaxAmount / totalAmount * taxAmount, 2);
                sumZkTaxAmount+= Math.Abs(zkModel.TaxAmount);
                // The rounding remainder is added to the last line that is being discounted. Example:
                // items 50, 50, 50 with a discount of 10 give shares of 3.33 each and a running sum of
                // 9.99, so the third share becomes 3.34.
                if (item == lastZkItem && (taxAmount - sumZkTaxAmount) != 0)
                {
                    zkModel.TaxAmount = -(Math.Abs(zkModel.TaxAmount) + (taxAmount - sumZkTaxAmount));
                }
                // A share that rounds to 0.00 adds no discount line, e.g. item 2 of a base 10000
                // with a discount of 1 gives 0.0002. The item goes back to Fphxz 0 and orderSn is
                // not advanced, so the next line takes the number that was held for the discount
                // line.
                if (zkModel.TaxAmount == 0)
                {
                    goodsList[goodsList.Count - 1].Fphxz = 0;
                    return;
                }
                // The unit prices come from the share as in the sort-line methods. For example, a
                // share of -3.33 on Num 1 at Rate 0.13 gives TaxPrice -3.33, Price -2.94690265,
                // Amount -2.95 and Tax -0.38.
                zkModel.TaxPrice = -Math.Abs(Math.Round(zkModel.TaxAmount / zkModel.Num, 8, MidpointRounding.AwayFromZero));
                zkModel.Price = -Math.Abs(Math.Round(zkModel.TaxPrice / (1 + zkModel.Rate), 8, MidpointRounding.AwayFromZero));
                zkModel.Amount = -Math.Abs(Math.Round(zkModel.Num * zkModel.Price, 2, MidpointRounding.AwayFromZero));
                zkModel.Tax = -(Math.Abs(zkModel.TaxAmount) - Math.Abs(zkModel.Amount));
                goodsList.Add(zkModel);
                // SetOld copies the final amounts and this line's SortId, so it comes after the
                // four assignments and before orderSn moves on.
                SetOld(zkModel, dataModel.OrderOldData);
                orderSn++;
            });
            dataModel.OrderDt = goodsList;
            follow();
            // The amount check runs only when the CheckTax setting is "Y", against the total of the
            // discounted lines. Otherwise the rounded shares are returned as they are.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.CheckTax == "Y")
            {
                dataModel.TaxAmount = dataModel.OrderDt.Sum(a => a.TaxAmount);
                // CheckMt's return value replaces dataModel, so the model returned is whatever
                // CheckMt hands back.
                dataModel = CheckMt(dataModel, false); //检查金额，避免误差
            }
            return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
        }


        /// <summary>
        /// 清除商品折扣行 或 订单折扣行
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> ClearOrderPretreatmentToGoodsZk(TableOrderPretreatmentMt dataModel, int sortId)
        {
            // sortId must be a discount line whose item sits directly before it. That line is
            // dropped, its item goes back to Fphxz 0, and the rest are renumbered from 1. A
            // whole-order discount needs one call per discount line. The dropped line's old-table
            // rows go with it, and the others follow their lines' new SortIds.
            dataModel.OrderOldData.RemoveAll(x => x.SortId == sortId);
            // The removal comes before FollowSortId is taken, so the action is built from
            // old-table rows that no longer include the dropped line.
            var follow = FollowSortId(dataModel.OrderDt, dataModel.OrderOldData);
            List<TableOrderPretreatmentDt> goodsList = new List<TableOrderPretreatmentDt>();
            int index = 1;
            dataModel.OrderDt.ForEach(a =>
            {
                if (a.SortId == sortId)
                {
                    return;
                }
                else if (a.SortId == sortId - 1)
                {
                    a.SortId = index;
                    a.Fphxz = 0;
                    goodsList.Add(a);
                    index++;
                }
                else
                {
                    a.SortId = index;
                    goodsList.Add(a);
                    index++;
                }
            });
            dataModel.OrderDt = goodsList;
            follow();
            return new ResultData<TableOrderPretreatmentMt> { Success = true, DataModel = dataModel };
        }


        /// <summary>
        /// 保存订单预处理
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public ResultData<string> SaveOrderPretreatmentToGoodsZk(TableOrderPretreatmentMt dataModel)
        {
            // The discount methods above return the edited model without calling this, and this
            // passes the whole model to the data layer in one call.
            return new OrderPretreatmentDal().SaveOrderPretreatmentToGoodsZk(dataModel);
        }



        /// <summary>
        /// 校验是否存在分类编码
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentDt> CheckOrderPretreatmentDtSpflbm(List<TableOrderPretreatmentDt> dataList)
        {
            try
            {
                // SpflbmList comes from shared static parameters, and a null or empty list fails
                // before any item is changed.
                var list = ModelDataParameter.SpflbmList;
                if (list == null || list.Count <= 0)
                {
                    return new ResultData<TableOrderPretreatmentDt> { Success = false, Message = "商品分类编码读取错误" };
                }
                string sb = "";
                // Items are checked and rewritten in list order, and the first failure breaks the
                // loop. The message therefore names at most one item, and the items before it have
                // already been rewritten in place.
                foreach (var item in dataList)
                {
                    string code = item.Spflbm?.Trim();
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        sb += item.GoodsName + "(" + item.GoodsCode + ")分类编码不能为空";
                        break;
                    }
                    // Codes of any other length are padded on the right with '0' and cut to 19
                    // characters. For example, "1010101" becomes "1010101000000000000", and a
                    // 21-character code keeps its first 19.
                    if (code.Length != 19)
                    {
                        code = code.PadRight(19, '0').Substring(0, 19);
                    }
                    var model = list.FirstOrDefault(a => a.Spflbm == code);
                    if (model == null)
                    {
                        sb += item.GoodsName + "(" + item.GoodsCode + ")分类编码错误(" + code + ")";
                        break;
                    }
                    // Entries marked IsHz "是" are rejected as item codes; GetflbmName below looks
                    // for exactly these entries.
                    if (model.IsHz == "是")
                    {
                        sb += item.GoodsName + "(" + item.GoodsCode + ")不能使用一级分类编码(" + code + ")";
                        break;
                    }
                    // The rate is turned into a whole percentage, e.g. Rate 0.13 gives "13", which
                    // must appear in the code's Sl text as a whole number. The lookarounds reject
                    // a digit or '.' on either side, so "13" does not match inside "113" or
                    // "0.13". A zero rate skips this check, as does any sljy setting other than
                    // "Y".
                    var sl = (item.Rate * 100).ToString("0");
                    if (item.Rate > 0 && !Regex.IsMatch(model.Sl ?? "", @"(?<![\d.])" + sl + @"(?![\d.])") && ModelDataParameter.BaseDataSetup.InvoiceSetup.sljy == "Y")
                    {
                        sb += item.GoodsName + "(" + item.GoodsCode + ")商品税率(" + sl + ")与商品分类编码税率(" + model.Sl + ")不符";
                        break;
                    }
                    // Each successful check prefixes the name with the category name between
                    // asterisks, so a second call on the same list prefixes it again.
                    item.Spflbm = code;
                    item.GoodsName = "*" + model.Spflmc + "*" + item.GoodsName;
                }
                if (!string.IsNullOrWhiteSpace(sb))
                {
                    return new ResultData<TableOrderPretreatmentDt> { Success = false, Message = sb };
                }
                return new ResultData<TableOrderPretreatmentDt> { Success = true, DataList = dataList };
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a failure result that carries its
                // message.
                FunLog.Error("BllOrderPretreatment/CheckOrderPretreatmentDtSpflbm", ex.Message);
                return new ResultData<TableOrderPretreatmentDt> { Success = false, Message = "分类编码校验错误" + ex.Message };
            }
        }



        /// <summary>
        /// 通过分类编码查找名称
        /// </summary>
        /// <param name="spflbm"></param>
        /// <returns></returns>
        public ResultData<ModelSpflbm> GetflbmName(string spflbm)
        {
            try
            {
                var list = ModelDataParameter.SpflbmList;
                if (list == null || list.Count <= 0)
                {
                    return new ResultData<ModelSpflbm> { Success = false, Message = "商品分类编码读取错误" };
                }
                // The code is normalised to 19 characters the same way as in the check above.
                string code = spflbm.Trim();
                if (code.Length != 19)
                {
                    code = code.PadRight(19, '0').Substring(0, 19);
                }
                var model = list.FirstOrDefault(a => a.Spflbm == code);
                // The answer is the first IsHz "是" entry with the same Spflmc as the code's own
                // entry, not the entry for the code itself. An unknown code leaves model null, and
                // an empty match makes result[0] throw; both end in the catch below as a failure
                // result.
                List<ModelSpflbm> result = list.Where(x => x.IsHz == "是" && x.Spflmc == model.Spflmc).ToList();
                return new ResultData<ModelSpflbm> { Success = true, DataModel = result[0] };
            }
            catch (Exception ex)
            {
                FunLog.Error("BllOrderPretreatment/CheckOrderPretreatmentDtSpflbm", ex.Message);
                return new ResultData<ModelSpflbm> { Success = false, Message = "分类编码查找失败" + ex.Message };
            }
        }


        #region 邮箱助手
        public ResultData<string> EmailHelper(string type, string Fpqqlsh, string Email)
        {
            ResultData<string> resultData = new ResultData<string>();
            // Only the exact, case-sensitive "Get" reads. Every other type value, null included,
            // writes Email for the trimmed Fpqqlsh.
            if (type == "Get")
            {
                resultData = new OrderInvoiceDal().GetEmail(Fpqqlsh.NullToString().Trim());
                return resultData;
            }
            else
            {
                resultData = (new OrderInvoiceDal().SetEmail(Fpqqlsh.NullToString().Trim(), Email));
                return resultData;
            }
        }
        #endregion

        #region 手机助手
        public ResultData<string> PhoneHelper(string type, string Fpqqlsh, string Email)
        {
            ResultData<string> resultData = new ResultData<string>();
            // This splits the same way as EmailHelper, and the value in the parameter named Email
            // is what SetPhone receives.
            if (type == "Get")
            {
                resultData = new OrderInvoiceDal().GetPhone(Fpqqlsh.NullToString().Trim());
                return resultData;
            }
            else
            {
                resultData = (new OrderInvoiceDal().SetPhone(Fpqqlsh.NullToString().Trim(), Email));
                return resultData;
            }
        }
        #endregion

        #region 收款助手
        public ResultData<ModelFjxx> fjxxHelper(string Fpqqlsh)
        {
            ResultData<ModelFjxx> resultData = new ResultData<ModelFjxx>();
            resultData = (new OrderInvoiceDal().Getfjxx(Fpqqlsh.NullToString().Trim()));
            return resultData;
        }
        #endregion


        #region 打印助手
        public ResultData<string> ProcGetPrint(string Fpqqlsh)
        {
            ResultData<string> resultData = new ResultData<string>();
            resultData = (new OrderInvoiceDal().GetPrint(Fpqqlsh.NullToString().Trim()));
            return resultData;
        }
        #endregion


        #region 分类编码检索
        public ResultData<string> ReplaceSpflbm(string Fpqqlsh, string Sortid, string NewSpflbm)
        {
            // Convert.ToInt32 throws FormatException for non-numeric Sortid text and turns null
            // into 0. Unlike the other helpers, this one passes Fpqqlsh without trimming.
            return (new OrderInvoiceDal().ReplaceSpflbm(Fpqqlsh, Convert.ToInt32(Sortid), NewSpflbm));
        }
        #endregion


        #region 全电助手
        public ResultData<string> DelDj(string djbh)
        {
            ResultData<string> resultData = new ResultData<string>();
            // The document number is trimmed before the delete is passed to the data layer, and
            // the result is returned as the data layer gives it.
            resultData = (new OrderInvoiceDal().DelDj(djbh.NullToString().Trim()));
            return resultData;

        }
        #endregion


        #region 二维码助手
        public ResultData<string> EWMHelper(string Fpqqlsh)
        {
            ResultData<string> resultData = new ResultData<string>();
            resultData = (new OrderInvoiceDal().GetEWM(Fpqqlsh.NullToString().Trim()));
            return resultData;
        }
        #endregion

        #region 用户助手
        public ResultData<TableUsers> UserHelper(string Type, TableUsers table)
        {
            ResultData<TableUsers> resultData = new ResultData<TableUsers>();
            // Type is matched exactly and case-sensitively. "Get" uses only UserName, "Drop" only
            // UserId and "Add" the whole table, while "GetUserId" ignores table, so table may be
            // null only for that case and the default.
            switch (Type)
            {
                case "Get":
                    resultData = new OrderInvoiceDal().GetUserList(table.UserName);
                    break;
                case "Add":
                    resultData = new OrderInvoiceDal().AddUserList(table);
                    break;
                case "Drop":
                    resultData = new OrderInvoiceDal().DropUserList(table.UserId);
                    break;
                case "GetUserId":
                    resultData = new OrderInvoiceDal().GetUserId();
                    break;
                // Any other Type returns a failure without calling the data layer.
                default:
                    resultData.Success = false;
                    resultData.Message = "操作类型未匹配";
                    break;
            }
            return resultData;
        }

        #endregion
    }
}
