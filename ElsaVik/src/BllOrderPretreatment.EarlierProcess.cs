/*
 * Turns one batch of task documents and their detail rows into a single pretreatment header with
 * invoice detail lines. Rows with nothing left to invoice are dropped, a serial number is taken
 * from GetMaxCodeFun, and header fields are copied from the first task. Each remaining row becomes
 * a line with its amount and tax recomputed. After the optional RecalculationOrderRate and CheckZr
 * steps, lines are joined back to their tasks and grouped per order type (XSA, XSC, XSB). A
 * single-type batch just totals its group, while a mixed batch nets XSC and XSB groups against XSA
 * groups and can split or merge lines by Fphxz. Both paths check that the line total equals the
 * source headers' Amount minus YkAmount plus Tax, and failures come back as ResultData with
 * Success false and a message.
 */
using ApiZyInvoice;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElsaVik
{
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// 单据预处理
        /// </summary>
        private ResultData<TableOrderPretreatmentMt> ProcessOrderPretreatment1(List<ModelTask> taskList, List<ModelSaleOutDt> orderDt)
        {
            // Keeps rows whose absolute Num exceeds their absolute YkNum, plus rows with Num zero.
            // For example, Num 10 with YkNum 10 is dropped, while Num -5 with YkNum -2 stays and
            // later gives a remaining quantity of -3.
            orderDt = orderDt.Where(a => Math.Abs(a.Num) > Math.Abs(a.YkNum) || a.Num == 0).ToList();
            // Returns a failure before any serial number is requested when no row is left after
            // filtering.
            if (orderDt.Count <= 0)
            {
                return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "单据无可开发票商品" };
            }
            // orderType holds the count of distinct task types, not a type code. The count is also
            // what RecalculationOrderRate receives later.
            var orderType = taskList.Select(a => a.OrderType).Distinct().Count(); //对单据类型去重
            if (orderType > 1)
            {
                // The XSA check applies only when the batch mixes types. A batch of one type
                // passes whatever that type is.
                if (!taskList.Any(a => a.OrderType == "XSA"))    //对两张单据进行合票时，单据类型要求为一张销售出库单与一张销售退货单进行合票
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误,多类型单据合并必须存在销售出库单" };
                }
            }

            // The serial number from this call is stamped on the header, on every relationship row
            // and on every detail line. A failed call returns its message behind a fixed prefix.
            var fpqqlsh = new FunBaseData().GetMaxCodeFun("LSH", 20, "L");
            if (!fpqqlsh.Success)
            {
                return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，" + fpqqlsh.Message };
            }
            var qqlsh = fpqqlsh.DataModel;
            // One formatted timestamp is shared by all AddTime and Lastmodifytime values, so the
            // header and relationship rows carry identical times.
            var nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //当前时间
            // orderSn feeds SortId. It is restarted at 1 before the later renumbering passes.
            int orderSn = 1; //明细序号
            // Header fields come only from the first task. Other tasks add only to the totals,
            // relationship rows and remark.
            var modelTask = taskList[0]; // 用于获取表头数据
            //生成预处理表头数据 TableOrderPretreatmentMt
            var model = new TableOrderPretreatmentMt
            {
                Fpqqlsh = qqlsh, //发票流水号
                Fplxdm = modelTask.SaleOutMt.Fplxdm, //发票类型代码
                FpType = modelTask.SaleOutMt.FpType, //发票类型
                KpType = GetKpType(modelTask.SaleOutMt.OrderType), //开票类型
                Ghdwsbh = modelTask.SaleOutMt.TaxNum, //购买方识别号
                Ghdwmch = modelTask.SaleOutMt.BusinessName, //购买方名称
                GhdzAndDh = modelTask.SaleOutMt.GhdzAndDh, //备注地址
                GhNumber = modelTask.SaleOutMt.GhNumber, //备注号码
                BusinessCode = modelTask.SaleOutMt.BusinessCode, //客户编码
                BusinessId = modelTask.SaleOutMt.BusinessId, //客户ID
                Remark = "", //合票备注
                Tax = 0,    //合票后的税额
                Amount = 0, //合票后的金额
                TaxAmount = 0, //合票后的价税合计
                Status = 1, //单据状态
                Fphm = "", //发票号码
                AddTime = nowTime, //生成时间
                Lastmodifytime = nowTime, //修改时间
                OrderType = "F01", //预处理单据类型
                UserId = ModelDataParameter.ModelUser.UserId, //操作员
                EntId = ModelDataParameter.ModelUser.EntId, //企业Id
                ywy = modelTask.SaleOutMt.SalesMan,  //业务员,一批次加载的单据业务员相同
            };
            // Filled in the task loop below, with one relationship row per task.
            model.OrderRt = new List<TableOrderRelationship>();
            //单据关联性表数据
            model.OrderRtDetail = orderDt.Select(a => new TableOrderRelationshipDt
            {
                Fpqqlsh = qqlsh,
                OrderNo = a.OrderNo,
                GoodsId = a.GoodsId,
                SortId = a.OrderSn,
                Pihao = a.Pihao,
                AddTime = nowTime,
                Entid = ModelDataParameter.ModelUser.EntId,
            }).ToList();
            // These totals come from the source headers and are the reference for the final check:
            // line TaxAmount total must equal SumAmount - SumYkAmount + SumTax. For example,
            // Amount 100, YkAmount 20 and Tax 13 give 93.
            decimal SumAmount = 0, SumYkAmount = 0, SumTax = 0;
            taskList.ForEach(a =>
            {
                SumAmount += a.SaleOutMt.Amount;
                SumYkAmount += a.SaleOutMt.YkAmount;
                SumTax += a.SaleOutMt.Tax;
                model.OrderRt.Add(new TableOrderRelationship
                {
                    Fpqqlsh = qqlsh,
                    OrderNo = a.OrderNo,
                    AddTime = nowTime,
                    KpType = model.KpType,
                    Lastmodifytime = nowTime,
                    Status = 1,
                    EntId = a.EntId
                });
                // A task remark is appended only if the accumulated remark does not already
                // contain it as a substring. A null or blank remark trims to an empty string,
                // which Contains always finds, so it adds nothing.
                if (!FunBaseData.NullToString(model.Remark).Trim().Contains(FunBaseData.NullToString(a.SaleOutMt.Remark).Trim()))
                {
                    model.Remark += FunBaseData.NullToString(a.SaleOutMt.Remark) + " ";
                }
                // With IsRemarkAddCode set to "Y", each order number is appended once, followed by
                // a space.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsRemarkAddCode == "Y" && !model.Remark.Contains(a.OrderNo))
                {
                    model.Remark += a.OrderNo + " ";
                }
            });
            // A batch of more than one task switches the header type from F01 to F03.
            if (taskList.Count > 1)
            {
                //两张单据合并时修改合票数据
                model.OrderType = "F03";
                // Unless IsHbRemark is "Y", the merged task remarks are cleared here. Line remarks
                // appended in the loop below are still added afterwards.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsHbRemark != "Y")
                {
                    model.Remark = ""; //合并两张单据时不手动合并备注,设置了备注则依旧合并备注
                }
            }
            var orderDtList = new List<TableOrderPretreatmentDt>();
            orderDt.ForEach(a =>
            {
                // Each filtered row becomes one line with Fphxz 0 and Hsbz 0. Num is the remaining
                // quantity, while TaxAmount is copied from the source row unchanged.
                var dt = new TableOrderPretreatmentDt
                {
                    Fpqqlsh = qqlsh, //发票流水号
                    SortId = orderSn, //明细各商品的排序顺序
                    Fphxz = 0, //发票行性质
                    Spflbm = a.Spflbm, //税收分类编码
                    GoodsCode = a.GoodsCode, //商品编码
                    GoodsName = a.GoodsName, //商品名称
                    GoodsSpec = a.GoodsSpec, //规格
                    Unit = a.Unit, //计量单位
                    Num = a.Num - a.YkNum, //商品数量，当前单据剩余可开数量
                    Price = a.Price, //商品单价
                    TaxPrice = a.TaxPrice, //含税单价
                    TaxAmount = a.TaxAmount, //金额(含税)
                    Rate = a.Rate, //税率
                    Hsbz = 0, //含税标志, 默认无税
                    GoodsId = a.GoodsId, //商品Id
                    EntId = a.EntId, //企业Id
                    Pihao = a.Pihao, //批号
                    ZeroRateFlag = a.ZeroRateFlag, //零税率
                    OrderType = a.OrderType, //单据类型，后端用于预处理单据的排序规则
                    OrderNo = a.OrderNo, //单据编号，下面按它与任务单关联
                    zr = a.zr,
                };
                // Amount is recomputed from the remaining quantity, rounded to 2 decimals with
                // midpoints away from zero. For example, 3 × 1.235 = 3.705 gives 3.71.
                dt.Amount = Math.Round(dt.Num * dt.Price, 2, MidpointRounding.AwayFromZero); //金额，根据数量和单价重新计算
                // Tax is TaxAmount minus Amount when TaxAmount is positive.
                if (dt.TaxAmount > 0)
                {
                    dt.Tax = dt.TaxAmount - dt.Amount; //税额，含税金额减去金额
                }
                else
                {
                    // For non-positive TaxAmount, tax is taken from magnitudes and negated. For
                    // example, TaxAmount -113 and Amount -100 give Tax -(113 - 100) = -13.
                    dt.Tax = -(Math.Abs(dt.TaxAmount) - Math.Abs(dt.Amount));
                }

                // Line remarks are appended with a leading space and no duplicate check, so two
                // lines with the same remark add it twice.
                if (!string.IsNullOrWhiteSpace(a.Remark)) //原单据是否有备注
                {
                    model.Remark += " " + a.Remark; //如果有备注合并到转换后的备注里面
                }
                orderDtList.Add(dt);
            });
            // Fails if the number of converted lines differs from the number of filtered rows.
            if (orderDtList.Count != orderDt.Count)
            {
                return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "单据信息加载失败" };
            }
            model.OrderDt = orderDtList;
            //到这里就已经生成了合票后的单据数据
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsGoodsRatePolicy == "Y") //是否开启商品不同税率政策 指设置了页面上的下拉框
            {
                var rate = RecalculationOrderRate(model, orderType);
                if (!rate.Success)
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = rate.Message };
                }
                model = rate.DataModel;
                orderDtList = model.OrderDt;
                // model.OrderDt is emptied because both branches below assign it again from the
                // grouped lists.
                model.OrderDt = new List<TableOrderPretreatmentDt>();
            }
            // The list returned by CheckZr replaces the working list, and everything from here on
            // uses it.
            orderDtList = CheckZr(orderDtList); //检查零税率
            // An inner join on trimmed OrderNo. Lines whose order number matches no task are
            // dropped, and a task number listed twice would produce each matching line twice. A
            // line's own OrderType wins unless it is an empty string, in which case the task's
            // type is used.
            var OrderDtList = orderDtList.Join(taskList, orderdtm => orderdtm.OrderNo.Trim(), taskm => taskm.OrderNo.Trim(), (b, a) => new
            {
                a.OrderNo,
                a.OrderSn,
                OrderType = b.OrderType != "" ? b.OrderType : a.OrderType,
                b.Spflbm,
                b.GoodsId,
                b.GoodsCode,
                b.GoodsName,
                b.GoodsSpec,
                b.Unit,
                b.Price,
                b.TaxPrice,
                b.Rate,
                b.Num,
                b.Tax,
                b.TaxAmount,
                b.Amount,
                Pihao = b.Pihao?.Trim(),
                b.ZeroRateFlag,
                zr = b.zr,
                b.EntId,
            }).ToList();
            //根据单据类型进行分组
            var taskOrderType = OrderDtList.Select(a => a.OrderType).Distinct().Count();
            //销售出库单数据,按照规则合并得到，发票行性质为 0 正常行 ，1 折扣行
            var orderXSA = OrderDtList.Where(a => a.OrderType == "XSA").GroupBy(a => new
            {
                a.Spflbm,
                a.GoodsId,
                a.GoodsCode,
                a.GoodsName,
                a.GoodsSpec,
                a.Unit,
                a.Price,
                a.TaxPrice,
                a.Rate,
                a.Pihao,
                a.ZeroRateFlag,
                a.zr,
                a.EntId,
            }).Select(a => new TableOrderPretreatmentDt
            {
                Spflbm = a.Key.Spflbm,
                GoodsId = a.Key.GoodsId,
                GoodsCode = a.Key.GoodsCode,
                GoodsName = a.Key.GoodsName,
                GoodsSpec = a.Key.GoodsSpec,
                ZeroRateFlag = a.Key.ZeroRateFlag,
                Unit = a.Key.Unit,
                Price = a.Key.Price,
                TaxPrice = a.Key.TaxPrice,
                Rate = a.Key.Rate,
                Pihao = a.Key.Pihao?.Trim(),
                Tax = a.Sum(b => b.Tax),
                TaxAmount = a.Sum(b => b.TaxAmount),
                Amount = a.Sum(b => b.Amount),
                Num = a.Sum(b => b.Num),
                KpType = 0,
                zr = a.Key.zr,
                EntId = a.Key.EntId,
            }).ToList();
            //销售出库的退货单数据,按照规则合并得到，发票行性质为 0 正常行 ，1 折扣行
            List<TableOrderPretreatmentDt> orderXSC = OrderDtList.Where(a => a.OrderType == "XSC").GroupBy(a => new
            {
                a.Spflbm,
                a.GoodsId,
                a.GoodsCode,
                a.GoodsName,
                a.GoodsSpec,
                a.Unit,
                a.Price,
                a.TaxPrice,
                a.Rate,
                a.Pihao,
                a.ZeroRateFlag,
                a.zr,
                a.EntId,
            }).Select(a => new TableOrderPretreatmentDt
            {
                Spflbm = a.Key.Spflbm,
                GoodsId = a.Key.GoodsId,
                GoodsCode = a.Key.GoodsCode,
                GoodsName = a.Key.GoodsName,
                GoodsSpec = a.Key.GoodsSpec,
                ZeroRateFlag = a.Key.ZeroRateFlag,
                Unit = a.Key.Unit,
                Price = a.Key.Price,
                TaxPrice = a.Key.TaxPrice,
                Rate = a.Key.Rate,
                Pihao = a.Key.Pihao?.Trim(),
                Tax = a.Sum(b => b.Tax),
                TaxAmount = a.Sum(b => b.TaxAmount),
                Amount = a.Sum(b => b.Amount),
                Num = a.Sum(b => b.Num),
                KpType = 1,
                zr = a.Key.zr,
                EntId = a.Key.EntId,
            }).ToList();
            //销售出库的退款单数据,按照规则合并得到，发票行性质为 0 正常行 ，1 折扣行
            List<TableOrderPretreatmentDt> orderXSB = OrderDtList.Where(a => a.OrderType == "XSB").GroupBy(a => new
            {
                a.Spflbm,
                a.GoodsId,
                a.GoodsCode,
                a.GoodsName,
                a.GoodsSpec,
                a.Unit,
                a.Rate,
                a.Price,
                a.TaxPrice,
                a.Pihao,
                a.ZeroRateFlag,
                a.zr,
                a.EntId,
            }).Select(a => new TableOrderPretreatmentDt
            {
                Spflbm = a.Key.Spflbm,
                GoodsId = a.Key.GoodsId,
                GoodsCode = a.Key.GoodsCode,
                GoodsName = a.Key.GoodsName,
                GoodsSpec = a.Key.GoodsSpec,
                ZeroRateFlag = a.Key.ZeroRateFlag,
                Unit = a.Key.Unit,
                Rate = a.Key.Rate,
                Pihao = a.Key.Pihao?.Trim(),
                Price = a.Key.Price,
                TaxPrice = a.Key.TaxPrice,
                Tax = a.Sum(b => b.Tax),
                TaxAmount = a.Sum(b => b.TaxAmount),
                Amount = a.Sum(b => b.Amount),
                Num = a.Sum(b => b.Num),
                KpType = 2,
                zr = a.Key.zr,
                EntId = a.Key.EntId,
            }).ToList();
            // XSB lines are netted only when more than one group exists. This extra grouping keys
            // on Num instead of the prices and sums the prices, so lines of the same goods and
            // quantity collapse into one. For example, two rows of Num 2 with Amount 10 and -10
            // become a single row with Amount 0.
            if (orderXSB != null && orderXSB.Count > 1)
            {
                //注：销售出库的退款单可能出现一张单据多条相同商品，且金额正负相同，按道理应进行单条抵消，但合并规则未写明此情况，故先对退货单数据进行合并
                orderXSB = orderXSB.GroupBy(a => new
                {
                    a.Spflbm,
                    a.GoodsId,
                    a.GoodsCode,
                    a.GoodsName,
                    a.GoodsSpec,
                    a.Unit,
                    a.Rate,
                    a.Num,
                    a.Pihao,
                    a.ZeroRateFlag,
                    a.zr,
                    a.EntId,
                }).Select(a => new TableOrderPretreatmentDt
                {
                    Spflbm = a.Key.Spflbm,
                    GoodsId = a.Key.GoodsId,
                    GoodsCode = a.Key.GoodsCode,
                    GoodsName = a.Key.GoodsName,
                    GoodsSpec = a.Key.GoodsSpec,
                    ZeroRateFlag = a.Key.ZeroRateFlag,
                    Unit = a.Key.Unit,
                    Rate = a.Key.Rate,
                    Pihao = a.Key.Pihao?.Trim(),
                    Price = a.Sum(b => b.Price),
                    TaxPrice = a.Sum(b => b.TaxPrice),
                    Tax = a.Sum(b => b.Tax),
                    TaxAmount = a.Sum(b => b.TaxAmount),
                    Amount = a.Sum(b => b.Amount),
                    Num = a.Key.Num,
                    KpType = 2,
                    zr = a.Key.zr,
                    EntId = a.Key.EntId,
                }).ToList();
                // Groups that netted to a zero amount are removed. count records how many remain,
                // for the comparison after the next pass.
                orderXSB = orderXSB.Where(a => a.Amount != 0).ToList();
                var count = orderXSB.Count();
                // When any group has a positive Amount, those groups get their Num negated and
                // both prices forced negative. Their Amount, Tax and TaxAmount keep their signs.
                if (orderXSB.Any(a => a.Amount > 0)) //存在正数
                {
                    //将所有正数(本身为正数和1、转换成负数的)转换成数量和金额均为负数的数据
                    orderXSB.ForEach(a =>
                    {
                        // Groups that are already zero or negative are left unchanged.
                        if (a.Amount <= 0)
                        {
                            return;
                        }
                        a.Num = -a.Num;
                        a.Price = -Math.Abs(a.Price);
                        a.TaxPrice = -Math.Abs(a.TaxPrice);
                    });
                    // Regrouping by the now-signed prices lets a flipped group merge with a
                    // matching negative group and sum their quantities.
                    orderXSB = orderXSB.GroupBy(a => new
                    {
                        a.Spflbm,
                        a.GoodsId,
                        a.GoodsCode,
                        a.GoodsName,
                        a.GoodsSpec,
                        a.Unit,
                        a.Rate,
                        a.Price,
                        a.TaxPrice,
                        a.Pihao,
                        a.ZeroRateFlag,
                        a.zr,
                        a.EntId,
                    }).Select(a => new TableOrderPretreatmentDt
                    {
                        Spflbm = a.Key.Spflbm,
                        GoodsId = a.Key.GoodsId,
                        GoodsCode = a.Key.GoodsCode,
                        GoodsName = a.Key.GoodsName,
                        GoodsSpec = a.Key.GoodsSpec,
                        ZeroRateFlag = a.Key.ZeroRateFlag,
                        Unit = a.Key.Unit,
                        Rate = a.Key.Rate,
                        Pihao = a.Key.Pihao?.Trim(),
                        Price = a.Key.Price,
                        TaxPrice = a.Key.TaxPrice,
                        Tax = a.Sum(b => b.Tax),
                        TaxAmount = a.Sum(b => b.TaxAmount),
                        Amount = a.Sum(b => b.Amount),
                        Num = a.Sum(b => b.Num),
                        KpType = 2,
                        zr = a.Key.zr,
                        EntId = a.Key.EntId,
                    }).ToList();
                    // Groups whose quantities cancelled to zero disappear here.
                    orderXSB = orderXSB.Where(a => a.Num != 0).ToList();
                    // An unchanged count means no group cancelled. In that case every remaining
                    // group has Num negated and prices made non-negative, so a group at Num -2 and
                    // Price -5 ends at Num 2 and Price 5.
                    if (count == orderXSB.Count) //如果删除后的数据量和删除前相同，则说明那些数据都无法抵消，则只能将正的数据转换为负的数据
                    {
                        orderXSB.ForEach(a =>
                        {
                            a.Num = -a.Num;
                            a.Price = Math.Abs(a.Price);
                            a.TaxPrice = Math.Abs(a.TaxPrice);
                        });
                    }
                }
            }
            // With one order type, the first non-empty group is used, checked in the order XSA,
            // XSC, XSB. If all three are empty, OrderDt keeps whatever it held before.
            if (taskOrderType == 1)   //只有一种单据类型时处理单个类型的预处理
            {
                if (orderXSA != null && orderXSA.Count > 0)
                {
                    model.OrderDt = orderXSA;
                }
                else if (orderXSC != null && orderXSC.Count > 0)
                {
                    model.OrderDt = orderXSC;
                }
                else if (orderXSB != null && orderXSB.Count > 0)
                {
                    model.OrderDt = orderXSB;
                }
                // Lines are numbered from 1 and stamped with the serial number. Amount is
                // recomputed from the summed Num and Price except when Num is zero, in which case
                // the summed Amount stays. For example, Num 5 at Price 2.001 gives 10.005, which
                // rounds to 10.01.
                model.OrderDt.ForEach(a =>
                {
                    a.Fpqqlsh = qqlsh;
                    a.SortId = orderSn;
                    if (a.Num != 0)
                    {
                        a.Amount = Math.Round(a.Num * a.Price, 2, MidpointRounding.AwayFromZero);
                    }
                    // Same tax rule as in the first conversion, now applied to the group sums, and
                    // the results are accumulated into the header totals.
                    if (a.TaxAmount > 0)
                    {
                        a.Tax = a.TaxAmount - a.Amount;
                    }
                    else
                    {
                        a.Tax = -(Math.Abs(a.TaxAmount) - Math.Abs(a.Amount));
                    }
                    model.Tax += a.Tax;
                    model.TaxAmount += a.TaxAmount;
                    model.Amount += a.Amount;
                    orderSn++;
                });
                // An empty line list after the single-type pass is a failure.
                if (model.OrderDt == null || model.OrderDt.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，单据明细合并失败" };
                }
                // The comparison has no tolerance: any difference, even 0.01, fails the batch.
                if (Math.Abs(model.TaxAmount - (SumAmount - SumYkAmount + SumTax)) > 0) //根据明细修正的金额与单据金额不等
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，单据金额与原单金额不等" };
                }
                return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = model };
            }
            else
            {
                // The mixed-type path cannot run without XSA groups, because every XSC and XSB
                // group is matched against one.
                if (orderXSA == null || orderXSA.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，销售出库单据读取失败" };
                }
                model.OrderDt = new List<TableOrderPretreatmentDt>();
                // zeoNum counts source groups that end without a line of their own. At the end,
                // output lines plus zeoNum must equal the XSA count plus the XSB count, and XSC
                // groups are not part of that count.
                int zeoNum = 0;
                if (orderXSB == null)
                {
                    orderXSB = new List<TableOrderPretreatmentDt>();
                }
                if (orderXSC == null)
                {
                    orderXSC = new List<TableOrderPretreatmentDt>();
                }
                orderXSA.ForEach(item =>
                {
                    item.Fpqqlsh = qqlsh;
                    // Finds the first unmatched XSC group (status 1) with the same GoodsId and
                    // Pihao, whose absolute TaxPrice equals the XSA TaxPrice. A matched group is
                    // set to 2, so each XSC group is consumed at most once.
                    var xsc = orderXSC.FirstOrDefault(b => b.GoodsId == item.GoodsId && b.Pihao == item.Pihao && Math.Abs(b.TaxPrice) == item.TaxPrice && b.status == 1);  //匹配退货数据,那些已经匹配过数据的单据status已经为2了，不再查找
                    if (xsc != null)
                    {
                        // The XSC quantity and TaxAmount are added to the XSA group. For example,
                        // if the XSC Num is -4, an XSA Num of 10 becomes 6.
                        item.Num += xsc.Num;    //数量做运算
                        item.TaxAmount += xsc.TaxAmount; //含税金额做运算
                        xsc.status = 2; //匹配完成后将退货单的匹配状态改变为2，以表示已经匹配过
                    }
                    // An XSA group fully cancelled by its XSC match produces no line and adds
                    // nothing to the header totals.
                    if (item.Num == 0)
                    {
                        zeoNum++;
                        return;
                    }
                    // A surviving group gets the next SortId and a recomputed Amount and Tax. Its
                    // values are added to the header totals before any XSB matching.
                    item.SortId = orderSn;
                    orderSn++;
                    item.Amount = Math.Round(item.Num * item.Price, 2, MidpointRounding.AwayFromZero);
                    item.Tax = item.TaxAmount - item.Amount;
                    model.Tax += item.Tax;
                    model.TaxAmount += item.TaxAmount;
                    model.Amount += item.Amount;
                    // XSB matching requires the same GoodsId and Pihao, and an absolute Num equal
                    // to the XSA quantity left after the XSC step.
                    var xsb = orderXSB.FirstOrDefault(b => item.GoodsId == b.GoodsId && item.Pihao == b.Pihao && item.Num == Math.Abs(b.Num) && b.status == 1);
                    // Without an XSB match, the group is added as it stands.
                    if (xsb == null)
                    {
                        model.OrderDt.Add(item);
                        return;
                    }
                    xsb.status = 2;
                    var zkhdx = ModelDataParameter.BaseDataSetup.InvoiceSetup.IsbZkhdx == "Y"; //开启选项与，咱考虑折扣行是否为同行
                    // With IsbZkhdx set to "Y", an XSB group whose TaxAmount exactly cancels the
                    // item removes both. Adding the XSB values offsets what the item already added
                    // to the totals, orderSn is rolled back, and both groups count in zeoNum. For
                    // example, item TaxAmount 50 plus XSB TaxAmount -50 gives 0.
                    if (xsb.TaxAmount + item.TaxAmount == 0 && zkhdx) //如果同行折扣行的含税金额之和等于0则删除该行。如果之和不为零，则说明折扣之后还是有销售的，不删除
                    {
                        orderSn--;
                        model.Tax += xsb.Tax;
                        model.TaxAmount += xsb.TaxAmount;
                        model.Amount += xsb.Amount;
                        zeoNum += 2;
                        return;
                    }
                    // newTaxPrice is the item's tax price after adding the XSB tax price. A second
                    // unmatched XSC group at that absolute price selects the branch below.
                    var newTaxPrice = item.TaxPrice + xsb.TaxPrice;
                    var xsbZc = orderXSC.FirstOrDefault(b => b.GoodsId == item.GoodsId && b.Pihao == item.Pihao && Math.Abs(b.TaxPrice) == newTaxPrice && b.status == 1);
                    if (xsbZc == null)    //当折后单价匹配不到时说明这是属于不同行的，需要单独处理
                    {
                        // When no such XSC exists and the XSB Amount is positive, the XSB absolute
                        // prices and TaxAmount are folded into the item. The item is then
                        // recomputed, and the XSB group counts in zeoNum.
                        if (xsb.Amount > 0)    //如果该条退款单与去年后数据加起来为正数，则将其金额转换为负数的同行退货单,
                        {
                            item.Price += Math.Abs(xsb.Price);
                            item.TaxPrice += Math.Abs(xsb.TaxPrice);
                            item.TaxAmount += xsb.TaxAmount;
                            item.Amount = Math.Round(item.Num * item.Price, 2, MidpointRounding.AwayFromZero);
                            item.Tax = item.TaxAmount - item.Amount;
                            model.OrderDt.Add(item);
                            zeoNum++;
                        }
                        else   //不同行
                        {
                            // Otherwise the item is marked Fphxz 2 and the XSB group is added
                            // directly after it as Fphxz 1. The merge pass near the end depends on
                            // this adjacency.
                            item.Fphxz = 2; //将折扣行属性修改为红行
                            model.OrderDt.Add(item);
                            xsb.Fphxz = 1;
                            xsb.Fpqqlsh = qqlsh;
                            xsb.SortId = orderSn;
                            model.OrderDt.Add(xsb);
                            orderSn++;
                        }
                        // In both sub-cases the XSB amounts are added to the header totals,
                        // because the XSB group's own values were not counted before.
                        model.Tax += xsb.Tax;
                        model.TaxAmount += xsb.TaxAmount;
                        model.Amount += xsb.Amount;
                    }
                    else  //同行
                    {
                        // When the second XSC also matches, both the XSB prices and amounts and
                        // the XSC quantity and TaxAmount are merged into the item. The XSB group
                        // is counted in zeoNum.
                        xsbZc.status = 2;
                        item.Price += xsb.Price;
                        item.TaxPrice += xsb.TaxPrice;
                        item.TaxAmount += xsb.TaxAmount;
                        zeoNum++;
                        model.Tax += xsb.Tax;
                        model.TaxAmount += xsb.TaxAmount;
                        model.Amount += xsb.Amount;
                        item.Num += xsbZc.Num;
                        item.TaxAmount += xsbZc.TaxAmount;
                        // If the merged quantity reaches zero, the item is dropped and counted in
                        // zeoNum as well. The XSB and XSC totals still offset the item's earlier
                        // contribution.
                        if (item.Num == 0)
                        {
                            zeoNum++;
                            model.Tax += xsbZc.Tax;
                            model.TaxAmount += xsbZc.TaxAmount;
                            model.Amount += xsbZc.Amount;
                            return;
                        }
                        // The item is added before its Amount and Tax are recomputed. Because it
                        // is the same object, the list sees the recomputed values.
                        model.OrderDt.Add(item);
                        item.Amount = Math.Round(item.Num * item.Price, 2, MidpointRounding.AwayFromZero);
                        item.Tax = item.TaxAmount - item.Amount;
                        model.Tax += xsbZc.Tax;
                        model.TaxAmount += xsbZc.TaxAmount;
                        model.Amount += xsbZc.Amount;
                    }
                });
                // OrderDtTs receives the renumbered lines from the second pass. This pass runs
                // only while some XSB group is still unmatched.
                List<TableOrderPretreatmentDt> OrderDtTs = new List<TableOrderPretreatmentDt>();
                if (orderXSB.Any(a => a.status == 1)) //如果还存在没有被匹配到的退款单，则尝试与未开出的销售单匹配，非同行匹配
                {
                    // The second pass renumbers every line from 1. Lines with Fphxz 1 or 2 are
                    // copied as they are and are not matched again.
                    orderSn = 1;
                    model.OrderDt.ForEach(item =>
                    {
                        if (item.Fphxz != 0)
                        {
                            item.SortId = orderSn;
                            OrderDtTs.Add(item);
                            orderSn++;
                            return;
                        }
                        // Candidates are unmatched XSB groups of the same goods whose TaxAmount is
                        // below the item's. Pihao and price are not compared here.
                        var xsbList = orderXSB.Where(a => a.GoodsId == item.GoodsId && item.TaxAmount > a.TaxAmount && a.status == 1)
                            .Select(a => new
                            {
                                a.GoodsId,
                                a.Price,
                                a.Num,
                                a.TaxAmount
                            }).ToList();
                        // An item with no candidate is kept with a new SortId.
                        if (xsbList == null || xsbList.Count == 0)
                        {
                            item.SortId = orderSn;
                            OrderDtTs.Add(item);
                            orderSn++;
                            return;
                        }
                        xsbList.ForEach(xsb =>
                        {
                            // dt is the first unmatched XSB group of the goods, and the condition
                            // compares the item with the candidate's absolute TaxAmount. Once a
                            // candidate sets dt.status to 2, later candidates find a different
                            // group or none.
                            var dt = orderXSB.FirstOrDefault(a => a.GoodsId == xsb.GoodsId && item.TaxAmount > Math.Abs(xsb.TaxAmount) && a.status == 1);
                            if (dt == null)
                            {
                                return;
                            }
                            // With IsbZkhcf set to "Y", the item is split. A new Fphxz 2 line
                            // takes dt's quantity at the item prices, and dt follows it as Fphxz
                            // 1. For example, if dt.Num is 3 and the item TaxPrice is 11.3, the
                            // split line's TaxAmount is 33.9 and an item of 10 keeps 7.
                            var rt = ModelDataParameter.BaseDataSetup.InvoiceSetup.IsbZkhcf == "Y";//开启选项与，在金额大于红行金额时将数据分解
                            if (rt && item.Num >= xsb.Num && item.TaxAmount > Math.Abs(xsb.TaxAmount))
                            {
                                var newXSC = new TableOrderPretreatmentDt
                                {
                                    Fpqqlsh = item.Fpqqlsh,
                                    SortId = orderSn,
                                    Fphxz = 2, //这个拆分出来的行不优先匹配
                                    Spflbm = item.Spflbm,
                                    GoodsCode = item.GoodsCode,
                                    GoodsName = item.GoodsName,
                                    GoodsSpec = item.GoodsSpec,
                                    Unit = item.Unit,
                                    Num = dt.Num,
                                    Price = item.Price,
                                    TaxPrice = item.TaxPrice,
                                    Amount = Math.Round(dt.Num * item.Price, 2, MidpointRounding.AwayFromZero),
                                    TaxAmount = Math.Round(dt.Num * item.TaxPrice, 2, MidpointRounding.AwayFromZero),
                                    Rate = item.Rate,
                                    Hsbz = item.Hsbz,
                                    GoodsId = item.GoodsId,
                                    Pihao = item.Pihao,
                                    ZeroRateFlag = item.ZeroRateFlag,
                                    EntId = item.EntId
                                };
                                newXSC.Tax = newXSC.TaxAmount - newXSC.Amount;
                                OrderDtTs.Add(newXSC);
                                orderSn++;
                                // dt now has its own line, so it is taken back out of the zeoNum
                                // count.
                                zeoNum--;
                                item.Num = item.Num - newXSC.Num;
                                item.TaxAmount = item.TaxAmount - newXSC.TaxAmount;
                                item.Amount = Math.Round(item.Num * item.Price, 2, MidpointRounding.AwayFromZero);
                                item.Tax = item.TaxAmount - item.Amount;
                                dt.Fpqqlsh = newXSC.Fpqqlsh;
                                dt.Fphxz = 1;
                                dt.SortId = orderSn;
                                OrderDtTs.Add(dt);
                                orderSn++;
                                dt.status = 2;
                                // dt's amounts are added to the header totals only at the moment
                                // it is placed as a line.
                                model.Tax += dt.Tax;
                                model.TaxAmount += dt.TaxAmount;
                                model.Amount += dt.Amount;
                            }
                            // Without IsbZkhcf, the whole item moves to a Fphxz 2 copy.
                            // Subtracting the copy leaves the item at quantity zero, so it is not
                            // added again at the end.
                            if (!rt && item.TaxAmount > Math.Abs(xsb.TaxAmount))
                            {
                                var newXSC = new TableOrderPretreatmentDt
                                {
                                    Fpqqlsh = item.Fpqqlsh,
                                    SortId = orderSn,
                                    Fphxz = 2, //这个拆分出来的行不优先匹配
                                    Spflbm = item.Spflbm,
                                    GoodsCode = item.GoodsCode,
                                    GoodsName = item.GoodsName,
                                    GoodsSpec = item.GoodsSpec,
                                    Unit = item.Unit,
                                    Num = item.Num,
                                    Price = item.Price,
                                    TaxPrice = item.TaxPrice,
                                    Amount = item.Amount,
                                    TaxAmount = item.TaxAmount,
                                    Tax = item.Tax,
                                    Rate = item.Rate,
                                    Hsbz = item.Hsbz,
                                    GoodsId = item.GoodsId,
                                    Pihao = item.Pihao,
                                    ZeroRateFlag = item.ZeroRateFlag,
                                    EntId = item.EntId
                                };
                                newXSC.SortId = orderSn;
                                OrderDtTs.Add(newXSC);

                                orderSn++;
                                item.Num = item.Num - newXSC.Num;
                                item.TaxAmount = item.TaxAmount - newXSC.TaxAmount;
                                item.Amount = Math.Round(item.Num * item.Price, 2, MidpointRounding.AwayFromZero);
                                item.Tax = item.TaxAmount - item.Amount;

                                dt.Fpqqlsh = newXSC.Fpqqlsh;
                                dt.Fphxz = 1;
                                dt.SortId = orderSn;
                                dt.Num = newXSC.Num;
                                // dt takes the item's quantity, and its unit prices are derived
                                // from its own amounts, rounded to 8 decimals. For example, Amount
                                // -20 over Num 4 gives Price -5.
                                dt.Price = Math.Round(dt.Amount / dt.Num, 8);
                                dt.TaxPrice = Math.Round(dt.TaxAmount / dt.Num, 8);
                                OrderDtTs.Add(dt);
                                orderSn++;
                                dt.status = 2;
                                model.Tax += dt.Tax;
                                model.TaxAmount += dt.TaxAmount;
                                model.Amount += dt.Amount;
                            }
                        });
                        // Items fully moved into a split line are skipped. Others are appended
                        // after any split lines created for them.
                        if (item.Num == 0)
                        {
                            return;
                        }
                        item.SortId = orderSn;
                        OrderDtTs.Add(item);
                        orderSn++;
                        return;
                    });
                    // The rebuilt list replaces the lines from the first pass.
                    model.OrderDt = OrderDtTs;
                }
                // An empty result here means no XSA group survived netting.
                if (model.OrderDt == null || model.OrderDt.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，单据明细合并失败,商品不匹配" };
                }
                // Checks the line count: output lines plus groups absorbed or dropped must equal
                // the XSA groups plus XSB groups.
                if ((model.OrderDt.Count + zeoNum) != (orderXSA.Count + orderXSB.Count))
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，单据明细合并失败,条目数不匹配" };
                }
                // Same exact total check as in the single-type path.
                if (Math.Abs(model.TaxAmount - (SumAmount - SumYkAmount + SumTax)) > 0) //根据明细修正的金额与单据金额不等
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "错误，单据金额与原单金额不等" };
                }
                // After netting, the mixed result is given KpType 0 whatever types the tasks had.
                model.KpType = 0; //经过明细修正的单据转变为销售出库单类型
                // Unless IsZkhHb is "Y", Fphxz 1 and 2 lines are returned as separate lines.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsZkhHb != "Y") //设置了不合并折扣行则说明折扣行必须带着正行
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = model };
                }
                // When no Fphxz 1 line exists, there is nothing to merge.
                if (!model.OrderDt.Any(a => a.Fphxz == 1)) //来判断是否有折扣行,检查完整性
                {
                    return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = model };
                }
                // The merge pass renumbers from 1 and skips Fphxz 1 lines. Each Fphxz 2 line
                // absorbs the next line's prices, amounts and tax and becomes Fphxz 0. For
                // example, TaxAmount 113 followed by -13 yields one line of 100.
                var orderDTList = new List<TableOrderPretreatmentDt>();
                orderSn = 1;
                for (int aa = 0; aa < model.OrderDt.Count; aa++)
                {
                    var item = model.OrderDt[aa];
                    if (item.Fphxz == 1)
                    {
                        continue;
                    }
                    if (item.Fphxz == 2)
                    {
                        // This relies on every Fphxz 2 line being followed directly by its Fphxz 1
                        // partner, which is how both matching passes add them.
                        var list = model.OrderDt[aa + 1];
                        item.Fphxz = 0;
                        item.Price += list.Price;
                        item.TaxPrice += list.TaxPrice;
                        item.Amount += list.Amount;
                        item.TaxAmount += list.TaxAmount;
                        item.Tax += list.Tax;
                    }
                    item.SortId = orderSn;
                    orderDTList.Add(item);
                    orderSn++;
                }
                model.OrderDt = orderDTList;
                return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = model };
            }
        }
    }
}
