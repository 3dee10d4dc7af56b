/*
 * Turns a set of selected outbound-order tasks into saved invoice pretreatment records, and
 * matches a pretreatment's detail lines to the lines of a queried blue invoice.
 * SaveOrderPretreatmentBll runs a fixed chain: it checks the input and the invoice settings, loads
 * the sale-out detail lines, builds one merged record with ProcessOrderPretreatment, and re-splits
 * it with ReloadOrderPretreatment. It then saves every resulting record in one DAL call. After
 * each build step, tax-inclusive totals are checked against the per-line old-order data, and any
 * mismatch stops the save. GetXh writes a blue-invoice line number into each detail line's HH. It
 * tries match tiers that get looser step by step, and it consumes matched blue lines.
 */
using TelriNix;
using ZalleTorModel;
using System.Web;
using System.Net.Http;
using System.Data.SqlClient;
using System.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;
using System.Transactions;
using Aliyun.OSS;
using NPOI.SS.Formula.Functions;
using NPOI.OpenXmlFormats.Dml;
using NPOI.Util;

namespace ElsaVik
{
    public partial class BllOrderPretreatment
    {
        /// <summary>
        /// Returns the invoice request serial number of the merged record in DataModel on success.
        /// Every failure returns Success false with a message and no DataModel. When processingType
        /// is "Automatic", orderNo is required because it is passed through to the save.
        /// </summary>
        public ResultData<string> SaveOrderPretreatmentBll(List<ModelTask> taskList, string processingType = "", string orderNo = "", string ztindex = "")
        {
            if (taskList == null || taskList.Count == 0)
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:请选择单据" };

            // This check runs before any database access, so an automatic run without a task
            // number fails fast.
            if (processingType == "Automatic" && string.IsNullOrWhiteSpace(orderNo))
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:任务单号读取错误" };

            //校验发票内容多选
            if (taskList.Select(a => a.BusinessId).Distinct().Count() > 1 && ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MultiEnterpriseMerger == false)
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:不同单位的单据不能同时选择" };

            if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsNoTaxNumberMadeTicket != "Y")
            {
                // The selection is rejected only when none of the tasks has a tax number. One task
                // with a tax number is enough to continue.
                if (taskList.Where(a=> !string.IsNullOrWhiteSpace(a.SaleOutMt.TaxNum)).Count()==0)
                {
                    return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:当前单据无税号，不能开票" };
                }
            }

            // Holds the order numbers of all selected tasks. It drives both the duplicate check
            // and the detail-line load.
            var orderNoList = taskList.Select(a => a.OrderNo).ToList();
            OrderPretreatmentDal dal = new OrderPretreatmentDal();

            // The duplicate check is skipped only when IsOrderdoubleSelection is "Y". Otherwise,
            // orders already tied to an open pretreatment cannot be selected again.
            if(ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsOrderdoubleSelection != "Y")
            {
                //先检查该发票早有没有未处理的订单
                ResultData<TableOrderRelationship> tableOrderRelationship = dal.GetTableOrderRelationshipToOrderNoDal(ModelDataParameter.ModelUser.EntId, orderNoList, 1);
                if (tableOrderRelationship.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:{tableOrderRelationship.Message}" };
                }


                // Only the first matching relationship is reported. Its serial number is used to
                // look up the pretreatment master, so the message can name the operator who
                // created it.
                if (tableOrderRelationship.DataList != null && tableOrderRelationship.DataList.Count > 0)
                {
                    ResultData<TableOrderPretreatmentMt> tableOrderPretreatmentMt = dal.GetTableOrderPretreatmentMtDal(tableOrderRelationship.DataList[0].Fpqqlsh);
                    if (tableOrderPretreatmentMt.Success == true && tableOrderPretreatmentMt.DataModel != null)
                    {
                        var orderInvoiceDal = new OrderInvoiceDal();
                        var operatorName = orderInvoiceDal.GetUserName(tableOrderPretreatmentMt.DataModel.UserId);
                        return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:有未处理的待处理订单({tableOrderRelationship.DataList[0].Fpqqlsh})不能重复选择,{operatorName}" };
                    }
                    else
                        return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:有未处理的待处理订单({tableOrderRelationship.DataList[0].Fpqqlsh})不能重复选择" };
                }
            }

            var resultOrder = new BllOrderSaleOut().GetModelSaleOutDtListBll(orderNoList);
            if (resultOrder.Success == false)
            {
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:{resultOrder.Message}" };                
            }

            // An empty result counts as a failure even when the load itself succeeded.
            if (resultOrder.DataList == null || resultOrder.DataList.Count == 0)
            {
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:订单商品信息读取失败" };
            }

            // Every detail line needs a goods classification code, except lines whose goods name
            // contains the sales-allowance text. The message names the first offending line.
            if (resultOrder.DataList.FirstOrDefault(a => (string.IsNullOrWhiteSpace(a.Spflbm) || a.Spflbm.Trim() == "") && !a.GoodsName.Contains("销售折让")) != null)
            {
                var item = resultOrder.DataList.FirstOrDefault(a => string.IsNullOrWhiteSpace(a.Spflbm) && !a.GoodsName.Contains("销售折让"));
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:{item.GoodsName}({item.GoodsCode}) 商品分类编码不能为空" };
            }

            // Passed by ref, so ProcessOrderPretreatment can fill it. The same list is then handed
            // on to ReloadOrderPretreatment.
            var orderOldData = new List<TableOldOrder>();

            //主方法 返回1.TableOrderPretreatmentMt，2.List<TableOldOrder>
            var processResult = ProcessOrderPretreatment(taskList, resultOrder.DataList,ref orderOldData);
            if (processResult.Success == false)
            {
                return new ResultData<string> { Success = false, Message = processResult.Message };
            }
            // 处理后首次合并计算 这里要校验每一行的含税金额
            foreach (var item in processResult.DataModel.OrderDt)
            {
                // The old-order rows are grouped by SortId. Each group must add up exactly to its
                // detail line. Example: a line with SortId 2 and TaxAmount 113 passes against old
                // rows of 50 and 63, but fails against 60 and 63 (123).
                var list = processResult.DataModel.OrderOldData.Where(x => x.SortId == item.SortId).ToList();
                if (list.Sum(x => x.TaxAmount) != item.TaxAmount) 
                {
                    return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll 单据合并处理后校验每一行dt表含税金额和olddt表含税金额是否相等  拦截信息:oldlist.Sum(x=>x.TaxAmount){list.Sum(x => x.TaxAmount)}!=item.TaxAmount{item.TaxAmount}dt表sortid:{item.SortId}" };
                }
            }
            // The master-level total is checked as well. Decimal values are compared exactly, so
            // even a 0.01 difference blocks the save. The record is attached to the log before
            // returning.
            if (processResult.DataModel.TaxAmount != processResult.DataModel.OrderOldData.Sum(x => x.TaxAmount))
            {
                var errormsg = $"fpqqlsh:{processResult.DataModel.Fpqqlsh} " +
                    $"Mt含税金额:{processResult.DataModel.TaxAmount} " +
                    $"Dt:{processResult.DataModel.OrderDt.Sum(x => x.TaxAmount)}" +
                    $"与OldDt含税金额:{processResult.DataModel.OrderOldData.Sum(x => x.TaxAmount)}不符";
                FunLog.TData = processResult.DataModel;
                FunLog.Error("待处理生成", errormsg);
                return new ResultData<string> { Success = false, Message = "方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:" + errormsg };
            }
            // ReloadOrderPretreatment may return several records. The checks below are repeated on
            // each one, because the amounts are recalculated during that step.
            var reloadResult = ReloadOrderPretreatment(processResult.DataModel,processingType, orderOldData);
            if (reloadResult.Success == false)
            {
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:{reloadResult.Message}" };
            }
            // 根据sortid 求和后计算每一行的含税金额是否相等（避免订单按税率分组重新计算金额后含税金额不符）
            foreach (var item in reloadResult.DataList)
            {
                foreach (var t in item.OrderDt)
                {
                    var list = item.OrderOldData.Where(x => x.SortId == t.SortId).ToList();
                    if (list.Sum(x => x.TaxAmount) != t.TaxAmount)
                    {
                        return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll 重新计算订单金额,税额,订单按税率拆分后校验每一行dt表含税金额和olddt表含税金额是否相等  拦截信息:oldlist.Sum(x=>x.TaxAmount){list.Sum(x => x.TaxAmount)}!=item.TaxAmount{t.TaxAmount}发票流水号;{item.Fpqqlsh} dt表sortid:{t.SortId}" };
                    }
                }
            }
            // Remarks are cut to their first 400 characters before saving.
            for (int i = 0; i < reloadResult.DataList.Count; i++)
            {
                if(reloadResult.DataList[i].Remark.Length>400)
                    reloadResult.DataList[i].Remark = reloadResult.DataList[i].Remark.Substring(0,400);
            }
            foreach (var item in reloadResult.DataList)
            {
                // Same master-versus-old-data total check as above, applied to each record after
                // the split.
                if (item.TaxAmount != item.OrderOldData.Sum(x => x.TaxAmount))
                {
                    var errormsg = $"fpqqlsh:{item.Fpqqlsh} " +
                        $"Mt含税金额:{item.TaxAmount} " +
                        $"Dt:{item.OrderDt.Sum(x => x.TaxAmount)}" +
                        $"与OldDt含税金额:{item.OrderOldData.Sum(x => x.TaxAmount)}不符";
                    FunLog.TData = item;
                    FunLog.Error("待处理生成",errormsg);
                    return new ResultData<string> { Success = false, Message = "方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:"+ errormsg };
                }
            }
            // Every record from the split is saved in one call in "Add" mode. processingType and
            // orderNo are forwarded unchanged.
            var saveResult = dal.SaveOrderPretreatment(reloadResult.DataList, "Add","",processingType,orderNo);
            if (saveResult.Success == false)
            {
                FunLog.TData = reloadResult.DataList;
                FunLog.Error("BllOrderPretreatment/SaveOrderPretreatment",saveResult.Message);
                return new ResultData<string> { Success = false, Message = $"方法:SaveOrderPretreatmentBll    出库单合并处理   错误信息:单据保存失败{saveResult.Message}" };
            }
            // MsgCode S001 means a single record was saved. S002 means the split produced more
            // than one.
            var msg = $"S001";
            if (reloadResult.DataList.Count > 1)
            {
                msg = $"S002";
            }
            // The serial number returned comes from the merged record built by
            // ProcessOrderPretreatment, not from the reloaded list.
            return new ResultData<string> { Success = true, DataModel = processResult.DataModel.Fpqqlsh, MsgCode = msg };
        }
        /// <summary>
        /// Makes a deep copy by serializing the source to JSON and back with Json.NET. Only members
        /// that Json.NET serializes survive the round trip. A null source gives null.
        /// </summary>
        public T Copy<T>(T source) where T : class
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }
        /// <summary>
        /// Assigns each detail line of pretreatmentMt a blue-invoice line number (HH), taken from
        /// queryMx.mxzb. Both arguments are modified in place. The mxzb lines are negated and
        /// matched lines are removed. pretreatmentMt is returned in DataModel on success, on
        /// failure and on exception.
        /// </summary>
        public ResultData<TableOrderPretreatmentMt> GetXh(QueryMxModel queryMx, TableOrderPretreatmentMt pretreatmentMt)
        {
            // Collects the current goods name and the name of each tier reached. If an exception
            // occurs, the catch prefixes this text to its message to show where it happened.
            var modelx = "";
            try
            {
                if (queryMx.mxzb == null || queryMx.mxzb.Count == 0)
                {
                    return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = $"查询到的蓝票明细信息为空", DataModel = pretreatmentMt };
                }

                var errlist = "";
                var success = true;

                // Shortcut for one line against one line. It applies when the blue amount, not yet
                // negated, is at least the line's Amount, and the user confirms the prompt. HH is
                // then set to 1 and all tiers are skipped. Answering No falls through to tiered
                // matching.
                if (queryMx.mxzb.Count == 1 && pretreatmentMt.OrderDt.Count == 1 && Convert.ToDecimal(queryMx.mxzb[0].je) >= pretreatmentMt.OrderDt[0].Amount)
                {
                    if (MessageBox.Show($"蓝票只有一行明细：{ queryMx.mxzb[0].spmc },请确认是否冲红该行", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        pretreatmentMt.OrderDt[0].HH = 1;
                        return new ResultData<TableOrderPretreatmentMt> { Success = success, Message = $"原明细只有一行，并且要冲红明细也只有一行，跳过校验", DataModel = pretreatmentMt };
                    }
                }
                //先将结果集中为空的数量改为0
                // A red line's quantity and amount are negative and the blue line's positive, so each
                // blue line is compared as its reversal: its quantity and amount negated.
                queryMx.mxzb.ForEach(x => { if (x.spsl == "") { x.spsl = "0"; } x.spsl = (-Convert.ToDecimal(x.spsl)).ToString(); x.je = -x.je; });
                // Each detail line is matched in order. Within a tier, the first candidate in list
                // order wins. Removing the winner stops any later line from claiming the same blue
                // line.
                for (var i = 0; i < pretreatmentMt.OrderDt.Count; i++)
                {
                    modelx = pretreatmentMt.OrderDt[i].GoodsName?.Trim();
                    var result = new List<QueryMxModel.Mxitem>();


                    //第一层 名称、规格型号、单价、税率、数量、金额 相等且小
                    modelx += "第一层";
                    // The goods-name test is Contains, so a blue name only has to include the
                    // detail line's trimmed name. The quantity and amount limits use the negated
                    // blue values. Example: a blue line with 5 units and 500 becomes -5 and -500.
                    // These satisfy <= against a line with Num -3 and Amount -300.
                    result = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())
                        && x.ggxh.Trim().Contains(pretreatmentMt.OrderDt[i].Unit?.Trim())
                        && Convert.ToDecimal(x.spdj) == pretreatmentMt.OrderDt[i].Price
                        && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate
                        && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num
                        && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount
                        ).ToList();

                    if (result.Count > 0)
                    {
                        pretreatmentMt.OrderDt[i].HH = result[0].xh;
                        queryMx.mxzb.Remove(result[0]);
                        continue;
                    }
                    else
                    {
                        modelx += "第二层";
                        //第二层 名称、单价、税率、数量、金额相等且小 忽略规格型号
                        result = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())
                        && Convert.ToDecimal(x.spdj) == pretreatmentMt.OrderDt[i].Price
                        && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate
                        && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num
                        && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount
                        ).ToList();

                        if (result.Count > 0)
                        {
                            pretreatmentMt.OrderDt[i].HH = result[0].xh;
                            queryMx.mxzb.Remove(result[0]);
                            continue;
                        }
                        else
                        {
                            modelx += "第三层";

                            //第三层 名称、税率、数量相等且小 忽略规格型号、单价
                            result = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())
                            && Convert.ToDecimal(x.spdj) <= pretreatmentMt.OrderDt[i].Price
                            && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate
                            && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num
                            && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount
                            ).ToList();

                            if (result.Count > 0)
                            {
                                pretreatmentMt.OrderDt[i].HH = result[0].xh;
                                queryMx.mxzb.Remove(result[0]);
                                continue;
                            }
                            else
                            {
                                modelx += "第四层";

                                //第四层 名称、税率相等且小
                                result = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())
                                && Convert.ToDecimal(x.spdj) <= pretreatmentMt.OrderDt[i].Price
                                && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate
                                && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount
                                ).ToList();

                                if (result.Count > 0)
                                {
                                    pretreatmentMt.OrderDt[i].HH = result[0].xh;
                                    queryMx.mxzb.Remove(result[0]);
                                    continue;
                                }
                                else
                                {
                                    modelx += "第五层";
                                    //第五层 名称、数量相等且小 忽略规格型号、单价、
                                    result = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())
                                    && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate
                                    && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num
                                    && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount
                                    ).ToList();

                                    if (result.Count > 0)
                                    {
                                        pretreatmentMt.OrderDt[i].HH = result[0].xh;
                                        queryMx.mxzb.Remove(result[0]);
                                        continue;
                                    }
                                    else
                                    {
                                        modelx += "第六层";
                                        //第六层 名称、税率相等且小 忽略规格型号、单价、数量
                                        result = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())
                                        && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate
                                        && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount
                                        ).ToList();

                                        if (result.Count > 0)
                                        {
                                            pretreatmentMt.OrderDt[i].HH = result[0].xh;
                                            queryMx.mxzb.Remove(result[0]);
                                            continue;
                                        }
                                        else
                                        {
                                            // An unmatched line gets HH -1 and its 1-based row
                                            // number in the error list. The loop keeps going, so
                                            // every unmatched row is reported in one message.
                                            pretreatmentMt.OrderDt[i].HH = -1;
                                            success = false;

                                            errlist += $"第{i + 1}行,";
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // Success stays true only if every line found a match. The message is empty on
                // success.
                return new ResultData<TableOrderPretreatmentMt> { Success = success, Message = success == false ? errlist + $"在对应蓝票信息中找不到相匹配的行" : "", DataModel = pretreatmentMt };
            }
            catch (Exception ex)
            {
                // Any exception inside the try ends up here, including a failed decimal conversion
                // of a string field. The lines already given an HH keep their numbers in the
                // returned model.
                return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = modelx + ex.Message, DataModel = pretreatmentMt };
            }
        }
       

    }
}
