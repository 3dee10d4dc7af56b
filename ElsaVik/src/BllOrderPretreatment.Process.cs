/*
 * Builds one invoice-pretreatment header from selected sales-document lines, with merged detail
 * rows and a list of source-line records that tie each invoice row back to its origin.
 * ProcessOrderPretreatment filters and numbers the lines, can regroup them through
 * RecalculationOrderRate, joins them to their task headers, then merges rows per order type (XSA,
 * XSC, XSB) through MergeOrder, which shares and rewrites the tableOldOrders list passed by ref.
 * With one order type, the first non-empty merged list becomes the invoice detail; with several,
 * XSC and XSB rows are folded into XSA rows by OrderId_checks, and the result can be reshaped into
 * discount-line form. Both paths reject the result unless its tax-inclusive total equals the
 * totals summed from the task headers, and only successful returns write the ref OldOrders
 * parameter.
 */
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElsaVik
{
    /// <summary>
    /// 订单预处理业务逻辑
    /// </summary>
    public partial class BllOrderPretreatment
    {

        /// <summary>
        /// 订单预处理业务，合并重排订单条目
        /// </summary>
        /// <param name="taskList">从业务系统提取出来的原单数据</param>
        /// <param name="orderDt">选中的原单明细集合</param>
        /// <param name="OldOrders">原单信息与生成发票代码和发票号码关系</param>
        public ResultData<TableOrderPretreatmentMt> ProcessOrderPretreatment(List<ModelTask> taskList
            , List<ModelSaleOutDt> orderDt, ref List<TableOldOrder> OldOrders)
        {
            // Source-line records gathered here are rewritten by each MergeOrder call and the
            // steps below, and become OldOrders and model.OrderOldData only on success paths;
            // failure returns leave the caller's OldOrders as it was passed in.
            List<TableOldOrder> tableOldOrders = new List<TableOldOrder>();
            //  推送过来的数据过滤
            orderDt = orderDt.Where(x => !x.Fphxz.Equals("3")).ToList();
            // Lines with Fphxz "3" are dropped first, so a selection made only of such lines ends
            // here before any serial number is drawn.
            if (orderDt.Count <= 0)
            {
                return new ResultData<TableOrderPretreatmentMt>
                {
                    Success = false,
                    Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:单据无可开发票商品"
                };
            }
            // taskCount here counts distinct Fplxdm values, so two tasks with the same Fplxdm
            // count once and the SOUT requirement applies only when the Fplxdm values differ.
            int taskCount = taskList.Select(x => x.SaleOutMt.Fplxdm).Distinct().Count();
            // 多订单的情况
            if (taskCount > 1)
            {
                //  多单类型必须有销货单
                if(!taskList.Any(x => x.SaleOutMt.OrderType.Equals("SOUT")))
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:错误,多类型单据合并必须存在销售出库单"
                    };
                }
            }
            // The serial number drawn here becomes Fpqqlsh on the header and on every
            // relationship, detail and source-line record built below; a failure returns the
            // generator's message unchanged.
            ResultData<string> resFPLSH = new FunBaseData().GetMaxCodeFun("LSH", 20, "L");
            if (!resFPLSH.Success)
            {
                return new ResultData<TableOrderPretreatmentMt>
                {
                    Success = false,
                    Message = $"方法:ProcessOrderPretreatment     单据合并   错误信息:{resFPLSH.Message}"
                };
            }
            string fpqqlsh = resFPLSH.DataModel;
            // One timestamp string is shared by all records made in this call, so AddTime and
            // Lastmodifytime agree across header, relationship and source-line rows.
            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // orderSn is post-incremented, so detail lines get SortId 1, 2, 3 … in filtered
            // orderDt order; the same counter is restarted later for other numbering passes.
            int orderSn = 1;
            // Buyer, invoice-type, salesman and HZYL fields on the header come from the first task
            // only; reading taskList[0] requires at least one task.
            ModelTask Mode = taskList[0];
            TableOrderPretreatmentMt model = new TableOrderPretreatmentMt
            {

                Fpqqlsh = fpqqlsh,
                Fplxdm = Mode.SaleOutMt.Fplxdm,
                FpType = Mode.SaleOutMt.FpType,
                KpType = GetKpType(Mode.SaleOutMt.OrderType),
                Ghdwsbh = Mode.SaleOutMt.TaxNum,
                Ghdwmch = Mode.SaleOutMt.BusinessName,
                GhdzAndDh = Mode.SaleOutMt.GhdzAndDh,
                GhNumber = Mode.SaleOutMt.GhNumber,
                BusinessCode = Mode.SaleOutMt.BusinessCode,
                BusinessId = Mode.SaleOutMt.BusinessId,
                Remark = "",
                Tax = decimal.Zero,
                Amount = decimal.Zero,
                TaxAmount = decimal.Zero,
                Status = 1,
                Fphm = Mode.SaleOutMt.YFPHM,
                AddTime = dateTime,
                Lastmodifytime = dateTime,
                OrderType = "F01", //默认一张，后续合并单据的时候会变
                UserId = ModelDataParameter.ModelUser.UserId,
                EntId = ModelDataParameter.ModelUser.EntId,
                ywy = Mode.SaleOutMt.SalesMan,
                zykpy = Mode.SaleOutMt.zykpy,
                HZYL1 = Mode.SaleOutMt.HZYL1,
                HZYL2 = Mode.SaleOutMt.HZYL2,
                HZYL3 = Mode.SaleOutMt.HZYL3,
                HZYL4 = Mode.SaleOutMt.HZYL4,
                HZYL5 = Mode.SaleOutMt.HZYL5,
            };
            // OrderRt gets one entry per task in the loop below, while OrderRtDetail gets one
            // entry per filtered detail line, both keyed by the new serial number.
            model.OrderRt = new List<TableOrderRelationship>();
            model.OrderRtDetail = orderDt.Select(x => new TableOrderRelationshipDt
            {
                Fphxz = x.Fphxz,
                SourceSN = x.SourceSN,
                SourceType = x.SourceType,
                SourceRowNum = x.SourceRowNum,
                OrderSN = model.Fpqqlsh,
                Fpqqlsh = model.Fpqqlsh,
                OrderNo = x.OrderNo,
                GoodsId = x.GoodsId,
                SortId = x.OrderSn,
                Pihao = x.Pihao,
                AddTime = dateTime,
                UserId = ModelDataParameter.ModelUser.UserId,
                Entid = ModelDataParameter.ModelUser.EntId,
            }).ToList();
            decimal SumAmount = decimal.Zero;
            decimal SumYkAmount = decimal.Zero;
            decimal SumTax = decimal.Zero;
            // Each task adds its tax, rounded to two places with midpoint away from zero, to
            // model.Tax; e.g. TaxAmount 113.005 and Amount 100 give 13.005, which becomes 13.01.
            // The unrounded Amount, YkAmount and Tax sums feed the reconciliation checks at the
            // end.
            taskList.ForEach(item =>
            {
                model.OrderType = DictPrefix.FirstOrder;
                model.Tax += Math.Round((item.SaleOutMt.TaxAmount - item.SaleOutMt.Amount), 2, MidpointRounding.AwayFromZero);
                SumAmount += item.SaleOutMt.Amount;
                SumYkAmount += item.SaleOutMt.YkAmount;
                SumTax += item.SaleOutMt.Tax;
                model.OrderRt.Add(new TableOrderRelationship { Fpqqlsh = fpqqlsh, OrderNo = item.OrderNo, AddTime = dateTime, KpType = model.KpType, Lastmodifytime = dateTime, Status = 1, EntId = item.EntId });
            });
            // With more than one task the header type becomes F03, replacing the value the loop
            // set.
            if (taskList.Count > 1)
            {
                model.OrderType = "F03";
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsHbRemark != "Y")
                {
                    model.Remark = "";
                }
            }
            List<TableOrderPretreatmentDt> orderDtList = new List<TableOrderPretreatmentDt>();
            orderDt.ForEach(item =>
            {
                // Tax is derived per line as TaxAmount minus Amount rather than taken from the
                // source, and KpType is -1 for every line when IsXjxh is "Y", otherwise 0.
                TableOrderPretreatmentDt dtModel = new TableOrderPretreatmentDt()
                {
                    Fpqqlsh = model.Fpqqlsh,
                    SortId = orderSn++,
                    GX = DictPrefix.Xsa,//设置先将信息分组
                    EntId = ModelDataParameter.ModelUser.EntId,
                    GoodsId = item.GoodsId,
                    GoodsCode = item.GoodsCode,
                    GoodsName = item.GoodsName,
                    GoodsSpec = item.GoodsSpec,
                    Unit = item.Unit,
                    Num = item.Num,
                    Price = item.Price,
                    TaxPrice = item.TaxPrice,
                    OrderNo = item.OrderNo,
                    OrderSn = item.OrderSn,
                    OrderType = item.OrderType,
                    Spflbm = item.Spflbm,
                    TaxAmount = item.TaxAmount,
                    //  这两个要重新计算税额和金额
                    Tax = item.TaxAmount - item.Amount,
                    Amount = item.Amount,
                    Rate = item.TaxRate,
                    Pihao = item.Pihao,
                    ZeroRateFlag = "",
                    KpType = ModelDataParameter.BaseDataSetup.InvoiceSetup.IsXjxh == "Y" ? -1 : 0,
                };
                orderDtList.Add(dtModel);
                // One source-line record per detail line: Gxh and GX copy the row's SortId and GX,
                // and OrderSourceType joins the line's Fphxz and FPHXZ with a dash. OrderNo is
                // left unset, so these records fall under the RemoveAll on null OrderNo further
                // down unless a merge step sets it.
                tableOldOrders.Add(new TableOldOrder
                {
                    Id = 0,
                    AddTime = dateTime,
                    Fpqqlsh = model.Fpqqlsh,
                    Entid = ModelDataParameter.ModelUser.EntId,
                    Gxh = dtModel.SortId,
                    GX = dtModel.GX,
                    OrderSourceType = item.Fphxz + "-" + item.FPHXZ,
                    OrderSourceSn = item.OrderNo,
                    OrderSourceRowNum = item.RowNum,
                    Lastmodifytime = dateTime,
                    Status = 1,
                    ProductId = item.GoodsId,

                    SPNAME = item.GoodsName,
                    SPCODE = item.GoodsCode,
                    Specification = item.GoodsSpec,
                    Unit = item.Unit,
                    Num = item.Num,
                    Price = item.Price,
                    Amount = item.Amount,
                    TaxPrice = item.TaxPrice,
                    TaxAmount = item.TaxAmount,
                    TaxRate = item.TaxRate,
                    UserId = ModelDataParameter.ModelUser.UserId,
                });
            });
            //  一条数据都匹配不上，直接报错

            if (orderDtList.Count != orderDt.Count)
            {
                return new ResultData<TableOrderPretreatmentMt>
                {
                    Success = false,
                    Message = $"方法:ProcessOrderPretreatment     单据合并   错误信息:{string.Format("orderDtList.Count{0} != orderDt.Count{1}", orderDtList.Count, orderDt.Count)}"
                };
            }
            // In the single-type branch these unmerged rows remain the invoice detail if the
            // rate-policy branch does not run and no merged list has rows.
            model.OrderDt = orderDtList;

            //  重算分组
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsGoodsRatePolicy == "Y")
            {
                // RecalculationOrderRate receives the distinct Fplxdm count and returns a header
                // that replaces model; its detail rows move into orderDtList and model.OrderDt is
                // emptied so that only merged rows are put back on it.
                ResultData<TableOrderPretreatmentMt> Res = RecalculationOrderRate(model, taskCount);
                if (!Res.Success)
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = Res.Message
                    };
                }
                model = Res.DataModel;
                orderDtList = model.OrderDt;
                model.OrderDt = new List<TableOrderPretreatmentDt>();
            }
            //  将退货单与商品相同的单据税额负数改成零
            orderDtList = CheckZr(orderDtList);
            //  将分组信息传回到合并行明细中
            var selectOrderDt = orderDtList.Join(taskList, c => c.OrderNo, s => s.SaleOutMt.OrderNo,
                (c, s) => new TableOrderPretreatmentDt
                {
                    Fphxz = s.SaleOutMt.Fphxz,
                    FPHXZ = s.SaleOutMt.FPHXZ,
                    Fpqqlsh = c.Fpqqlsh,
                    SortId = c.SortId,
                    GX = c.GX,

                    Fpxzcode = c.Fpxzcode,
                    IT_GOODS_NAME = c.IT_GOODS_NAME,
                    IT_FLOT = c.IT_FLOT,
                    IT_LAUD = c.IT_LAUD,
                    IT_GCSL = c.IT_GCSL,
                    OrderId = c.OrderId,
                    Spflbm = c.Spflbm,//商品分类编码

                    Zyspsm = c.Zyspsm,
                    GoodsId = c.GoodsId,
                    GoodsCode = c.GoodsCode,
                    GoodsName = c.GoodsName,
                    GoodsSpec = c.GoodsSpec,
                    Unit = c.Unit,
                    Num = c.Num,
                    Price = c.Price,
                    TaxPrice = c.TaxPrice,
                    Tax = c.Tax,
                    Amount = c.Amount,
                    TaxAmount = c.TaxAmount,
                    Rate = c.Rate,
                    Pihao = c.Pihao,
                    ZeroRateFlag = c.ZeroRateFlag,
                    LineId = c.LineId,
                    EntId = c.EntId,
                    KpType = c.KpType,
                    OrderNo = s.SaleOutMt.OrderNo,
                    OrderSn = c.OrderSn,
                    OrderType = c.OrderType,
                    InvLineNo = c.InvLineNo,
                    RowNum = c.RowNum,
                    zr = c.zr,
                    BA_SHTAX_AMT = c.BA_SHTAX_AMT,
                    BA_SHTAX_RT = c.BA_SHTAX_RT,
                    OT_NUM = c.OT_NUM,
                    OT_AMNT_XS = c.OT_AMNT_XS,
                    OT_AMNT_NOTAX = c.OT_AMNT_NOTAX,
                    OT_TAX_NOTAX = c.OT_TAX_NOTAX,
                    OT_HSJE_XS = c.OT_HSJE_XS,
                    INVOICE_EXCLUDE = c.INVOICE_EXCLUDE,
                    OT_ITAX_XS = c.OT_ITAX_XS,
                    BA_INTAX_RT = c.BA_INTAX_RT,
                }).ToList();
            // taskCount is reused here: the number of order types among the joined rows chooses the
            // branch below.
            taskCount = selectOrderDt.Select(x => x.OrderType).Distinct().Count();
            //  订单合并     红字  销售出库   退货单   零售  商品编码  红冲发票  专票  普票
            ResultData<TableOrderPretreatmentDt> Relist = MergeOrder(selectOrderDt.Where(x => x.OrderType == "XSA").ToList(), "XSA", ref tableOldOrders);
            // The join above is an inner join on OrderNo: rows whose OrderNo matches no task drop
            // out, a task OrderNo shared by two tasks duplicates the row, and each joined row is a
            // new object carrying Fphxz and FPHXZ from its task header. A failed XSA merge leaves
            // an empty list rather than ending the call.
            List<TableOrderPretreatmentDt> OrderXSA = new List<TableOrderPretreatmentDt>();
            if (Relist.Success)
            {
                OrderXSA = Relist.DataList;
            }
            // When DLXDJBTPHHB is "Y", merged XSA rows are collapsed further: rows sharing goods,
            // unit, both prices, rate, ZeroRateFlag, zr and EntId become one whatever their Pihao
            // or OrderNo, while rows of the same goods at different prices stay apart.
            if ((ModelDataParameter.BaseDataSetup.InvoiceSetup.DLXDJBTPHHB == "Y"))
            {
                var ListA = OrderXSA.GroupBy(x => new
                {
                    Spflbm = x.Spflbm, //商品分类编码
                    GoodsId = x.GoodsId,
                    GoodsCode = x.GoodsCode,
                    GoodsName = x.GoodsName,
                    GoodsSpec = x.GoodsSpec,
                    Unit = x.Unit,
                    Price = x.Price,
                    TaxPrice = x.TaxPrice,
                    Rate = x.Rate,
                    ZeroRateFlag = x.ZeroRateFlag,
                    zr = x.zr,
                    EntId = x.EntId,
                }, x => x).ToList();
                OrderXSA = new List<TableOrderPretreatmentDt>();
                for (int i = 0; i < ListA.Count; i++)
                {
                    var key = ListA[i].Key;
                    // Group i becomes GX "XSA"+i with SortId -(1+i); e.g. two rows of the same
                    // goods and price with Num 10 and 5 in different batches form group 0 with Num
                    // 15, SortId -1 and an empty Pihao. Tax, Amount, TaxAmount and Num are summed
                    // over the group.
                    TableOrderPretreatmentDt dtModel = new TableOrderPretreatmentDt()
                    {
                        GX = "XSA" + i,
                        SortId = -(1 + i),
                        Spflbm = key.Spflbm,//商品分类编码
                        GoodsId = key.GoodsId,
                        GoodsCode = key.GoodsCode,
                        GoodsName = key.GoodsName,
                        GoodsSpec = key.GoodsSpec,
                        Unit = key.Unit,
                        Price = key.Price,
                        TaxPrice = key.TaxPrice,
                        Tax = ListA[i].Sum(x => x.Tax),
                        Amount = ListA[i].Sum(x => x.Amount),
                        TaxAmount = ListA[i].Sum(x => x.TaxAmount),
                        Num = ListA[i].Sum(x => x.Num),
                        Rate = key.Rate,
                        Pihao = "",
                        ZeroRateFlag = key.ZeroRateFlag,
                        zr = key.zr,
                        EntId = key.EntId,
                        KpType = 0,
                    };
                    OrderXSA.Add(dtModel);
                    //  原单旧信息处理
                    foreach (TableOrderPretreatmentDt dt in ListA[i])
                    {
                        // Each source-line record matching a member row by OrderSourceSn and
                        // OrderSourceRowNum is pointed at the group row through the same negative
                        // SortId.
                        tableOldOrders.Where(x => x.OrderSourceSn.Equals(dt.OrderNo) && x.OrderSourceRowNum.Equals(dt.RowNum))
                        .ToList().ForEach(Old => Old.SortId = -(1 + i));
                    }
                }
            }
            //  订单合并     大小写  销售单   销售红字单   零售  商品编码  红冲发票  专票  普票
            Relist = MergeOrder(selectOrderDt.Where(x => x.OrderType == "XSC").ToList(), "XSC", ref tableOldOrders);
            // As with XSA, a failed XSC or XSB merge yields an empty list and processing goes on.
            List<TableOrderPretreatmentDt> orderXSC = new List<TableOrderPretreatmentDt>();
            if (Relist.Success)
            {
                orderXSC = Relist.DataList;
            }
            //  订单合并     小写  商品编码   税率   红冲发票  专票  普票
            Relist = MergeOrder(selectOrderDt.Where(x => x.OrderType == "XSB").ToList(), "XSB", ref tableOldOrders);
            List<TableOrderPretreatmentDt> orderXSB = new List<TableOrderPretreatmentDt>();
            if (Relist.Success)
            {
                orderXSB = Relist.DataList;
            }
            //  两次合并逻辑不一致无法合并
            if (orderXSB != null && orderXSB.Count > 1)
            {
                //  小写计算数量
                Relist = MergeOrder(orderXSB, "XSBToNum", ref tableOldOrders);
                // The XSB follow-up passes run only when the first XSB merge left more than one
                // row; a single XSB row is used as is. XSBToNum output replaces the list, or
                // empties it when that merge fails.
                orderXSB = new List<TableOrderPretreatmentDt>();
                if (Relist.Success)
                {
                    orderXSB = Relist.DataList;
                }
                // Rows whose merged Amount is exactly zero are collected so Amount_Zero_checks can
                // detach the source-line records sharing their SortId and GX.
                List<TableOrderPretreatmentDt> ZeroXSB = orderXSB.Where(x => x.Amount.Equals(0)).ToList();
                if (ZeroXSB.Count > 0)
                {
                    tableOldOrders.ForEach(x => Amount_Zero_checks(ZeroXSB, x));
                }
                // Only rows for which IsNotNullOrEmpty holds over the listed fields are kept;
                // countdt remembers how many survived so the second merge can be compared with it.
                orderXSB = orderXSB.Where(x => x.IsNotNullOrEmpty(DictPrefix.Gxh, DictPrefix.Spflbm, DictPrefix.GoodsCode, DictPrefix.GoodsName, DictPrefix.Unit, DictPrefix.Price
                , DictPrefix.TaxPrice, DictPrefix.Tax, DictPrefix.Amount, DictPrefix.TaxAmount, DictPrefix.Num, DictPrefix.Pihao)).ToList();
                int countdt = orderXSB.Count();
                // The list was just filtered on the same fields, so this test passes exactly when
                // at least one row is left.
                if (orderXSB.Any(x => x.IsNotNullOrEmpty(DictPrefix.Gxh, DictPrefix.Spflbm, DictPrefix.GoodsCode, DictPrefix.GoodsName, DictPrefix.Unit, DictPrefix.Price
                , DictPrefix.TaxPrice, DictPrefix.Tax, DictPrefix.Amount, DictPrefix.TaxAmount, DictPrefix.Num, DictPrefix.Pihao)))
                {
                    // GoodsCode is rebuilt from Spflbm: a leading part of DictPrefix.Zero cut to
                    // 19 minus the Spflbm length is combined with Spflbm through RPLStr. Substring
                    // throws when Spflbm is longer than 19 characters or DictPrefix.Zero is too
                    // short.
                    orderXSB.ForEach(x =>
                {
                    //  商品编码前面加残价款规则
                    x.GoodsCode = x.IsNotNullOrEmpty(DictPrefix.Spflbm) ? DictPrefix.Zero.Substring(0, 19 - x.Spflbm.Length).RPLStr(x.Spflbm) : x.GoodsCode;
                });
                    // XSBToMerge merges the rows under their rebuilt codes, and the result is
                    // filtered on the same fields as before.
                    Relist = MergeOrder(orderXSB, "XSBToMerge", ref tableOldOrders);
                    orderXSB = new List<TableOrderPretreatmentDt>();
                    if (Relist.Success)
                    {
                        orderXSB = Relist.DataList;
                    }
                    orderXSB = orderXSB.Where(x => x.IsNotNullOrEmpty(DictPrefix.Gxh, DictPrefix.Spflbm, DictPrefix.GoodsCode, DictPrefix.GoodsName, DictPrefix.Unit, DictPrefix.Price
                     , DictPrefix.TaxPrice, DictPrefix.Tax, DictPrefix.Amount, DictPrefix.TaxAmount, DictPrefix.Num, DictPrefix.Pihao)).ToList();
                    // Only when the second pass keeps as many rows as the first does each row go
                    // through MergeOrderToGC; a changed count leaves the rows as they are.
                    if (countdt == orderXSB.Count())
                    {
                        orderXSB.ForEach(x => MergeOrderToGC(x));
                    }
                }
            }
            // 行级原单记录只用于合并时定位，保存的是合并生成的原单记录
            tableOldOrders.RemoveAll(x => x.OrderNo == null);
            //  如果只有一种单是不会合并数据的
            if (taskCount == 1)
            {
                //  都为空走普通的逻辑
                if (OrderXSA != null && OrderXSA.Count > 0)
                {
                    // With a single order type the first non-empty list in the order XSA, XSC, XSB
                    // becomes the detail; when all three are empty, model.OrderDt keeps the
                    // earlier rows, or the empty list left by the rate-policy branch, which the
                    // count check below rejects.
                    model.OrderDt = OrderXSA;
                }
                else if (orderXSC != null && orderXSC.Count > 0)
                {
                    model.OrderDt = orderXSC;
                }
                else if (orderXSB != null && orderXSB.Count > 0)
                {
                    model.OrderDt = orderXSB;
                }
                // Row amounts are added onto the model's current Amount and TaxAmount rather than
                // assigned, and every row gets the serial number and an empty remark.
                model.OrderDt.ForEach(x => {
                    x.Remark = "";
                    x.Fpqqlsh = model.Fpqqlsh;
                    model.Amount += x.Amount;
                    model.TaxAmount += x.TaxAmount;
                });
                if (model.OrderDt == null || model.OrderDt.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:model.OrderDt == null || model.OrderDt.Count == 0"
                    };
                }
                // The merged tax-inclusive total must equal SumAmount minus SumYkAmount plus
                // SumTax exactly; e.g. task sums 1000, 0 and 130 require model.TaxAmount 1130, and
                // 1130.01 rejects the whole result.
                if (Math.Abs(model.TaxAmount - (SumAmount - SumYkAmount + SumTax)) > decimal.Zero)
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:{string.Format("错误，单据金额与原单金额不等 model.TaxAmount{0} - (SumAmount{1} - SumYkAmount{2} + SumTax{3})", model.TaxAmount, SumAmount, SumYkAmount, SumTax)}"
                    };
                }
                // The ref parameter is replaced only here, after every check has passed, so the
                // caller never receives records for a rejected result.
                OldOrders = tableOldOrders;
                model.OrderOldData = tableOldOrders;
                return new ResultData<TableOrderPretreatmentMt>
                {
                    Success = true,
                    DataModel = model
                };

            }
            else
            {
                // With several order types the XSA rows are the base rows; without them there is
                // nothing for XSC and XSB rows to fold into.
                if (OrderXSA == null || OrderXSA.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:销售出库单据读取失败orderXSA == null || orderXSA.Count == 0"
                    };
                }

                model.OrderDt = new List<TableOrderPretreatmentDt>();
                int zeoNum = 0;
                //  如果零售单据为空的话，这一步就不该做
                if (orderXSB == null)
                {
                    orderXSB = new List<TableOrderPretreatmentDt>();
                }
                if (orderXSC == null)
                {
                    orderXSC = new List<TableOrderPretreatmentDt>();
                }
                // For each XSA row, the XSC and XSB rows for which IsNotNullOrEmpty(row.OrderNo)
                // holds are taken out of their lists, so a row attaches to the first XSA row that
                // claims it. Taken rows get KpType 1 and keep their former SortId in KpKce before
                // OrderId_checks can overwrite it.
                OrderXSA.ForEach(row =>
                {
                    model.KpType = 0;
                    model.OrderDt.Add(row);
                    List<TableOrderPretreatmentDt> Thelist = orderXSC.Where(x => x.IsNotNullOrEmpty(row.OrderNo)).ToList();
                    List<TableOrderPretreatmentDt> TheQylist = orderXSB.Where(x => x.IsNotNullOrEmpty(row.OrderNo)).ToList();
                    orderXSC = orderXSC.Where(x => !x.IsNotNullOrEmpty(row.OrderNo)).ToList();
                    orderXSB = orderXSB.Where(x => !x.IsNotNullOrEmpty(row.OrderNo)).ToList();
                    Thelist.ForEach(x =>
                    {
                        x.KpType = 1;
                        x.KpKce = x.SortId;
                    });
                    TheQylist.ForEach(x =>
                    {
                        x.KpType = 1;
                        x.KpKce = x.SortId;
                    });
                    Thelist = Thelist.Concat(TheQylist).ToList();
                    // OrderId_checks folds the taken rows into a matching row already in
                    // model.OrderDt, which may be an earlier XSA row; taken rows are not added
                    // themselves, so model.OrderDt holds only XSA rows here and unmatched rows
                    // remain in orderXSC and orderXSB.
                    OrderId_checks(Thelist, model.OrderDt);
                    // Source-line records still pointing at a taken row's former SortId and GX are
                    // moved to its current SortId, which is the sale row's SortId when a match was
                    // found and unchanged otherwise.
                    Thelist.ForEach(x => tableOldOrders.Where(o => o.SortId == x.KpKce && o.GX == x.GX).ToList().ForEach(o => o.SortId = x.SortId));
                });
                List<TableOrderPretreatmentDt> OrderDtTs = new List<TableOrderPretreatmentDt>() { };
                //Fpxzcode
                if (orderXSB.Any(x => x.IsNotNullOrEmpty(DictPrefix.Fpxzcode)) == true)
                {
                    // When any leftover XSB row has an Fpxzcode, the detail is rebuilt with each
                    // base row followed by the XSB rows its Fpxzcode selects, which then leave
                    // orderXSB. orderSn restarts at 1 and numbers only attached rows: base rows A
                    // and B with two rows attached to A give A, a1 (SortId 1), a2 (SortId 2), B.
                    orderSn = 1;
                    model.OrderDt.ForEach(x =>
                    {
                        OrderDtTs.Add(x);
                        List<TableOrderPretreatmentDt> Thelist = orderXSB.Where(y => y.IsNotNullOrEmpty(x.Fpxzcode)).ToList();
                        orderXSB = orderXSB.Where(y => y.IsNullOrEmpty(x.Fpxzcode)).ToList();
                        Thelist.ForEach(y =>
                        {
                            // Attached rows take goods, quantity, prices, amounts, rate and flags
                            // from their base row but keep the absolute value of their own Tax;
                            // KpKce holds the base row's SortId and GX is DictPrefix.Xsb followed
                            // by the row's new SortId.
                            y.Fpxzcode = x.Fpxzcode;
                            y.SortId = orderSn++;
                            y.OrderId = x.OrderId;
                            y.Fpqqlsh = x.Fpqqlsh;
                            y.GoodsId = x.GoodsId;
                            y.GoodsCode = x.GoodsCode;
                            y.GoodsName = x.GoodsName;
                            y.GoodsSpec = x.GoodsSpec;
                            y.Unit = x.Unit;
                            y.Num = x.Num;
                            y.Price = x.Price;
                            y.TaxPrice = x.TaxPrice;
                            y.Tax = Math.Abs(y.Tax);
                            y.Amount = x.Amount;
                            y.TaxAmount = x.TaxAmount;
                            y.Rate = x.Rate;
                            y.KpType = 1;
                            y.KpKce = x.SortId;
                            y.IT_FLOT = x.IT_FLOT;
                            y.IT_LAUD = x.IT_LAUD;
                            y.IT_GCSL = x.IT_GCSL;
                            y.OT_HSJE_XS= x.TaxAmount;
                            y.ZeroRateFlag = x.ZeroRateFlag;
                            y.GX = DictPrefix.Xsb + (orderSn - 1);
                            y.zr = x.zr;
                            OrderDtTs.Add(y);
                        });
                    });
                    model.OrderDt = OrderDtTs;
                }
                if (model.OrderDt == null || model.OrderDt.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:错误，单据明细合并失败,商品不匹配 model.OrderDt == null || model.OrderDt.Count == 0"
                    };
                }
                // Unlike the single-type branch, header totals here are assigned from the row
                // sums, not added onto earlier values.
                model.OrderDt.ForEach(x => x.Fpqqlsh = model.Fpqqlsh);
                model.Amount = model.OrderDt.Sum(x => x.Amount);
                model.TaxAmount = model.OrderDt.Sum(x => x.TaxAmount);
                // Row count plus zeoNum must equal the XSA count plus the leftover XSB rows, or
                // that plus the leftover XSC rows; either form passes, and a mismatch is logged
                // before the result is rejected.
                if (model.OrderDt.Count + zeoNum != OrderXSA.Count + orderXSB.Count && model.OrderDt.Count + zeoNum != OrderXSA.Count + orderXSB.Count + orderXSC.Count)
                {
                    string reject = $"model.OrderDt.Count:{model.OrderDt.Count};zeoNum:{zeoNum};orderXSA.Count:{OrderXSA.Count};orderXSB.Count:{orderXSB.Count};orderXSC.Count:{orderXSC.Count};";
                    FunLog.Error("条目数记录", reject);
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:错误，单据明细合并失败,条目数不匹配{reject}"
                    };
                }
                // The exact reconciliation of the single-type branch applies here to the
                // recomputed TaxAmount.
                if (Math.Abs(model.TaxAmount - (SumAmount - SumYkAmount + SumTax)) > decimal.Zero)
                {
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = false,
                        Message = $"方法:ProcessOrderPretreatment     单据合并   拦截信息:{string.Format("错误，单据金额与原单金额不等 model.TaxAmount{0} - (SumAmount{1} - SumYkAmount{2} + SumTax{3})", model.TaxAmount, SumAmount, SumYkAmount, SumTax)}"
                    };
                }
                // Discount-line reshaping runs only when IsZkhHb is "Y" and at least one row has
                // KpType 1; otherwise the rows are returned as they stand.
                model.KpType = 0;
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsZkhHb != "Y")
                {
                    OldOrders = tableOldOrders;
                    model.OrderOldData = tableOldOrders;
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = true,
                        DataModel = model
                    };
                }
                if (!model.OrderDt.Any(x => x.KpType.Equals(1)))
                {
                    OldOrders = tableOldOrders;
                    model.OrderOldData = tableOldOrders;
                    return new ResultData<TableOrderPretreatmentMt>
                    {
                        Success = true,
                        DataModel = model
                    };
                }
                //  发票行性质 1 正常行، 2  折扣行 3  被折扣行 
                List<TableOrderPretreatmentDt> BackOrderdt = new List<TableOrderPretreatmentDt>();
                //  开票类型 0 销售    -1  销售退回
                orderSn = 1;
                int i;
                // Rows with Fphxz 1 are left out of the result; every other row is kept and
                // renumbered -1, -2, … in order. A row with Fphxz 2 absorbs the next row's prices,
                // amounts and tax and becomes Fphxz 0, so it must not be the last row, since
                // reading i + 1 would then be out of range.
                for (i = 0; i < model.OrderDt.Count; i++)
                {
                    TableOrderPretreatmentDt dataModel = model.OrderDt[i];
                    if (dataModel.Fphxz != 1)
                    {
                        if (dataModel.Fphxz == 2)
                        {
                            // e.g. rows with Fphxz 2, 3, 1 give two kept rows: the first holding
                            // both rows' sums with SortId -1, then the second with SortId -2; the
                            // third is left out. The absorbed row is still visited on its own
                            // turn.
                            TableOrderPretreatmentDt dataModelNext = model.OrderDt[i + 1];
                            dataModel.Fphxz = 0;
                            dataModel.Price = dataModel.Price + dataModelNext.Price;
                            dataModel.TaxPrice = dataModel.TaxPrice + dataModelNext.TaxPrice;
                            dataModel.Amount = dataModel.Amount + dataModelNext.Amount;
                            dataModel.TaxAmount = dataModel.TaxAmount + dataModelNext.TaxAmount;
                            dataModel.Tax = dataModel.Tax + dataModelNext.Tax;
                            // Source records whose fphxz1 equals the next row's Fpxzcode are moved
                            // to this row's new negative SortId.
                            foreach (TableOldOrder old in tableOldOrders.Where(x => x.fphxz1.Equals(dataModelNext.Fpxzcode)).ToList())
                            {
                                old.SortId = -orderSn;
                            }
                        }
                        else
                        {
                            // For other kept rows, source records whose fphxz2 equals the row's
                            // Fpxzcode follow it to the new SortId.
                            tableOldOrders.Where(x => x.fphxz2.Equals(dataModel.Fpxzcode)).ToList().ForEach(x => x.SortId = -orderSn);
                        }
                        // When the row's old SortId differs from the running counter, records
                        // found by OrderSourceSn and OrderSourceRowNum are moved as well; when
                        // they coincide that lookup is skipped.
                        if (dataModel.SortId != orderSn)
                        {
                            tableOldOrders.Where(x => x.OrderSourceSn.Equals(dataModel.OrderNo)
                            && x.OrderSourceRowNum.Equals(dataModel.RowNum)).ToList().ForEach(x => x.SortId = -orderSn);
                        }
                        dataModel.SortId = -orderSn;

                        BackOrderdt.Add(dataModel);
                        orderSn++;
                    }
                }
                // Fpxzcode is left-padded with zeros to at least three characters on kept rows and
                // on all source records, e.g. "7" becomes "007" and "1234" stays; each Fpxzcode
                // here must be non-null.
                BackOrderdt.ForEach(x => x.Fpxzcode = x.Fpxzcode.PadLeft(3, '0'));
                model.OrderDt = BackOrderdt;
                tableOldOrders.ForEach(x => x.Fpxzcode = x.Fpxzcode.PadLeft(3, '0'));
                OldOrders = tableOldOrders;
                model.OrderOldData = tableOldOrders;
                return new ResultData<TableOrderPretreatmentMt>
                {
                    Success = true,
                    DataModel = model
                };
            }
        }

        /// <summary>
        /// 合并后金额为0的行不再开票，其原单记录不再关联到任何行
        /// </summary>
        private void Amount_Zero_checks(List<TableOrderPretreatmentDt> zeroRows, TableOldOrder old)
        {
            // A record is detached by setting its SortId to 0 when any zero-amount row shares both
            // its SortId and GX; other records keep their SortId.
            if (zeroRows.Any(x => x.SortId == old.SortId && x.GX == old.GX))
            {
                old.SortId = 0;
            }
        }

        /// <summary>
        /// 退补行无法相互抵消时，转为数量取反、单价为正的行
        /// </summary>
        private void MergeOrderToGC(TableOrderPretreatmentDt row)
        {
            // e.g. Num 5, Price -2 and TaxPrice -2.26 become Num -5, Price 2 and TaxPrice 2.26, so
            // the product of quantity and price keeps its sign.
            row.Num = -row.Num;
            row.Price = Math.Abs(row.Price);
            row.TaxPrice = Math.Abs(row.TaxPrice);
        }

        /// <summary>
        /// 退货、退补行冲抵到同商品同批号的销售行上，并取该行的SortId
        /// </summary>
        private void OrderId_checks(List<TableOrderPretreatmentDt> rows, List<TableOrderPretreatmentDt> orderDt)
        {
            rows.ForEach(x =>
            {
                // The first row with the same GoodsId and Pihao receives the quantities and
                // amounts; a row with no match is left untouched and keeps its own SortId.
                var sale = orderDt.FirstOrDefault(y => y.GoodsId == x.GoodsId && y.Pihao == x.Pihao);
                if (sale == null)
                {
                    return;
                }
                sale.Num += x.Num;
                sale.Amount += x.Amount;
                sale.Tax += x.Tax;
                sale.TaxAmount += x.TaxAmount;
                // Prices are recomputed from the new totals, rounded to eight places, only when
                // the quantity is not zero; e.g. a sale of Num 10, Amount 100 with a return of Num
                // -2, Amount -20 leaves Num 8, Amount 80, Price 10, while a full return leaves Num
                // 0 and the old prices.
                if (sale.Num != 0)
                {
                    sale.Price = Math.Round(sale.Amount / sale.Num, 8);
                    sale.TaxPrice = Math.Round(sale.TaxAmount / sale.Num, 8);
                }
                // The folded row takes the sale row's SortId, which lets the caller move the
                // folded row's source records to that sale row.
                x.SortId = sale.SortId;
            });
        }
    }
}
