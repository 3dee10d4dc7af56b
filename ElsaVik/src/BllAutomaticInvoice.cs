/*
 * Builds and maintains the queue of automatic invoicing tasks. Sale-out orders from
 * BllOrderSaleOut are merged with task rows kept by AutomaticInvoiceDal, and orders that have no
 * task yet are saved as new tasks. Failed tasks are listed through a SQL query built on the
 * configured SaleOutMt source, and a chosen order, plus any orders sharing its YOrderNo, is turned
 * into tasks for BllOrderPretreatment. The static ModelDataParameter supplies the current user's
 * UserId and EntId, which scope every read and write, and the setup values for the look-back days
 * and the SQL source. Task rows carry an integer Status that the methods pass between each other:
 * new tasks are saved as 1, the failed list reads 0, cancelling writes 9 and reissuing writes 1
 * again.
 */
using TelriNix;
using ZalleTorModel;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElsaVik
{
    /// <summary>
    /// Holds no state of its own; every call creates fresh DAL and BLL instances and reads the
    /// current user from ModelDataParameter.
    /// </summary>
    public class BllAutomaticInvoice
    {
        /// <summary>
        /// 获取自动开票任务单中的任务单据
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelAutomaticInvoiceMt> GetModelAutomaticInvoiceTaskBll11111()
        {
            // Tasks are read for the current user only, so ModelDataParameter.ModelUser must
            // already be populated or this line throws.
            string userId = ModelDataParameter.ModelUser.UserId;
            var taskResult = new AutomaticInvoiceDal().GetModelAutomaticInvoiceTaskDal(userId);
            if (!taskResult.Success)
            {
                FunLog.Error("BllAutomaticInvoice/GetModelAutomaticInvoiceTaskBll", "任务单据读取错误" + taskResult.Message);
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = false,
                    Message = "方法:" + "GetModelAutomaticInvoiceTaskBll11111" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:任务单据读取错误{taskResult.Message}"
                };
            }
            // A null list is replaced here so that the Count checks and the Add calls below can
            // run without null checks.
            if (taskResult.DataList == null)
            {
                taskResult.DataList = new List<ModelAutomaticInvoiceMt>();
            }
            // Thirty is the cap on returned entries; once the existing tasks reach it, sale-out
            // orders are not read at all.
            if (taskResult.DataList.Count >= 30)
            {
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = true,
                    DataList = taskResult.DataList
                };
            }
            // Uses a fixed look-back of 120 rather than the configured AutomaticTaskDay that
            // GetModelAutomaticInvoiceTaskBll uses.
            var result = new BllOrderSaleOut().GetOrderSaleOutListBll(120);
            if (!result.Success)
            {
                FunLog.Error("BllAutomaticInvoice/GetModelAutomaticInvoiceTaskBll", "单据读取失败" + taskResult.Message);
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = "方法:" + "GetModelAutomaticInvoiceTaskBll11111" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:单据读取失败{result.Message}" };
            }
            if (result.DataList == null || result.DataList.Count == 0)
            {
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = true,
                    DataList = taskResult.DataList
                };
            }
            // Keeps only orders that have no existing task, matched on exact, untrimmed OrderNo.
            // For example, tasks {A,B} and orders {B,C,D} give an addList of {C,D}.
            var addList = result.DataList.Where(a => !taskResult.DataList.Any(b => a.OrderNo == b.OrderNo)).ToList();
            if (addList.Count == 0)
            {
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = true,
                    DataList = taskResult.DataList
                };
            }
            // New orders are only appended to the returned list with the pending status text;
            // nothing is written to the task table here.
            foreach (var x in addList)
            {
                taskResult.DataList.Add(new ModelAutomaticInvoiceMt
                {
                    Fpqqlsh = "",
                    OrderNo = x.OrderNo,
                    FpType = x.FpType,
                    DateTime = x.Dates + " " + (x.OnTime ?? ""),
                    BusinessCode = x.BusinessCode,
                    BusinessName = x.BusinessName,
                    Amount = x.Amount,
                    Tax = x.Tax,
                    TaxAmount = x.TaxAmount,
                    TaxNum = x.TaxNum,
                    Fplxdm = x.Fplxdm,
                    Remark = x.Remark,
                    MadeTaskStatus = "待处理"

                });
                // Stops as soon as the list reaches 30. With 28 existing tasks and 5 new orders,
                // only the first 2 new orders are added.
                if (taskResult.DataList.Count >= 30)
                {
                    break;
                }
            }
            return new ResultData<ModelAutomaticInvoiceMt>
            {
                Success = true,
                DataList = taskResult.DataList
            };
        }

        /// <summary>
        /// Returns up to 100 entries for the current user. Existing tasks joined to current
        /// sale-out orders come first, ordered by AddTime, followed by newly found orders, which
        /// are also saved as task rows so that later calls treat them as existing.
        /// </summary>
        public ResultData<ModelAutomaticInvoiceMt> GetModelAutomaticInvoiceTaskBll()
        {
            var returnList = new List<ModelAutomaticInvoiceMt>();
            // AutomaticTaskDay sets both the order query range and the task time window below, so
            // both cover the same number of days back from now.
            int taskDay = ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticTaskDay;

            var result = new BllOrderSaleOut().GetOrderSaleOutListBll(taskDay);
            if (!result.Success)
            {
                FunLog.Error("BllAutomaticInvoice/GetModelAutomaticInvoiceTaskBll", "单据读取失败" + result.Message);
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = "方法:" + "GetModelAutomaticInvoiceTaskBll" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:单据读取失败{result.Message}" };
            }

            // With no orders in range, the task table is never read and an empty successful list
            // is returned.
            if (result.DataList == null || result.DataList.Count == 0)
            {
                return new ResultData<ModelAutomaticInvoiceMt> { Success = true, DataList = new List<ModelAutomaticInvoiceMt>() };
            }
            AutomaticInvoiceDal automaticInvoiceDal = new AutomaticInvoiceDal();
            // The window runs from taskDay days before now up to now, as formatted text. endTime
            // is also reused as AddTime and Lastmodifytime for the task rows created below.
            string startTime = DateTime.Now.AddDays(-taskDay).ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Task rows are read for the whole enterprise. The user filter is applied afterwards,
            // so resTask.DataList still holds every user's rows when new orders are picked out
            // below.
            var resTask = automaticInvoiceDal.GetTableAutomaticTask(ModelDataParameter.ModelUser.EntId, startTime, endTime);
            if (!resTask.Success)
            {
                FunLog.Error("BllAutomaticInvoice/GetModelAutomaticInvoiceTaskBll", "任务单据读取失败" + resTask.Message);
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = "方法:" + "GetModelAutomaticInvoiceTaskBll" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:单据读取失败{resTask.Message}" };
            }
            var userId = ModelDataParameter.ModelUser.UserId;
            if (resTask.DataList == null)
            {
                resTask.DataList = new List<TableAutomaticTask>();
            }
            // Only the current user's tasks are eligible to be returned as existing work.
            var taskList = resTask.DataList.Where(a => a.UserId == userId).ToList();
            // Tasks that ended with either of two specific failure messages are deleted from the
            // table and tagged 666 in memory so the filter below drops them. The same objects stay
            // in resTask.DataList, so their orders are not re-added as new tasks within this call.
            taskList.ForEach(x =>
            {
                if (x.Message == "发票开具失败,单据状态错误")
                {
                    FunLog.Info("删除自动任务", "单据号:" + x.OrderNo + ";原因:" + x.Message);
                    new AutomaticInvoiceDal().DelTableAutoMaticTask(x.OrderNo);
                    x.Status = 666;
                }
                if (x.Message == "系统错误未将对象引用设置到对象的实例。")
                {
                    FunLog.Info("删除自动任务", "单据号:" + x.OrderNo + ";原因:" + x.Message);
                    new AutomaticInvoiceDal().DelTableAutoMaticTask(x.OrderNo);
                    x.Status = 666;
                }
            });
            // Removes the tagged rows and rows with status 9, which AutomaticTaskCancelBll writes
            // for cancelled tasks.
            taskList = taskList.Where(x => x.Status != 666).Where(x => x.Status != 9).ToList();

            if (taskList.Count > 0)
            {
                // Inner join on trimmed OrderNo. A task whose order is no longer in the sale-out
                // list is dropped, and a task that matches two order rows yields two entries.
                // Order data comes from the sale-out row, and Fpqqlsh, Message and AddTime come
                // from the task row.
                returnList = taskList.Join(result.DataList, a => a.OrderNo.Trim(), b => b.OrderNo.Trim(), (a, b) => new ModelAutomaticInvoiceMt
                {
                    EntId = b.EntId,
                    Fpqqlsh = a.Fpqqlsh,
                    OrderNo = a.OrderNo,
                    FpType = b.FpType,
                    DateTime = b.Dates + " " + b.OnTime,
                    BusinessId = b.BusinessId,
                    BusinessCode = b.BusinessCode,
                    BusinessName = b.BusinessName,
                    Amount = b.Amount,
                    Tax = b.Tax,
                    TaxAmount = b.TaxAmount,
                    TaxNum = b.TaxNum,
                    Fplxdm = b.Fplxdm,
                    Remark = b.Remark,
                    MadeTaskMessage = a.Message,
                    MadeTaskStatus = "待开票",
                    AddTime = a.AddTime,
                    YOrderNo=b.YOrderNo,
                    SalesMan=b.SalesMan,
                    zykpy=b.zykpy,
                    fphxz=b.Fphxz,
                    Fphm=b.YFPHM
                }).OrderBy(a => a.AddTime).ToList(); ;
                // If existing tasks alone fill the cap, the first 100 by AddTime are returned and
                // no new orders are registered in this call.
                if (returnList.Count >= 100)
                {
                    return new ResultData<ModelAutomaticInvoiceMt>
                    {
                        Success = true,
                        DataList = returnList.Take(100).ToList()
                    };
                }
            }

            // Picks orders with no task row for any user or status in the enterprise window,
            // comparing trimmed order numbers.
            var addList = result.DataList.Where(a => !resTask.DataList.Any(b => a.OrderNo.Trim() == b.OrderNo.Trim())).ToList();
            if (addList.Count == 0)
            {
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = true,
                    DataList = returnList
                };
            }

            // Collects the rows to insert, in step with the entries appended to returnList.
            var addTask = new List<TableAutomaticTask>();
            foreach (var x in addList)
            {
                returnList.Add(new ModelAutomaticInvoiceMt
                {
                    EntId = x.EntId,
                    Fpqqlsh = "",
                    OrderNo = x.OrderNo,
                    FpType = x.FpType,
                    DateTime = x.Dates + " " + x.OnTime,
                    BusinessId = x.BusinessId,
                    BusinessCode = x.BusinessCode,
                    BusinessName = x.BusinessName,
                    Amount = x.Amount,
                    Tax = x.Tax,
                    TaxAmount = x.TaxAmount,
                    TaxNum = x.TaxNum,
                    Fplxdm = x.Fplxdm,
                    Remark = x.Remark,
                    MadeTaskStatus = "待处理",
                    YOrderNo = x.YOrderNo,
                    SalesMan = x.SalesMan,
                    zykpy = x.zykpy,
                    Fphm = x.YFPHM
                });
                // Each new task row starts with status 1, a single-space Fpqqlsh, and this call's
                // end time as both AddTime and Lastmodifytime.
                addTask.Add(new TableAutomaticTask
                {
                    OrderNo = x.OrderNo,
                    Fpqqlsh = " ",
                    AddTime = endTime,
                    Status = 1,
                    Lastmodifytime = endTime,
                    UserId = userId,
                    EntId = ModelDataParameter.ModelUser.EntId
                });
                // The cap counts only new rows, so returnList can pass 100. For example, 60
                // existing plus 100 new gives 160; Take(100) then returns the 60 and 40 new ones,
                // while the other 60 saved rows appear as existing tasks on later calls.
                if (addTask.Count >= 100)
                {
                    break;
                }
            }
            if (addTask != null && addTask.Count > 0)
            {
                // All new rows are saved in one call. If that fails, the whole result fails even
                // though returnList was already built.
                var res = new AutomaticInvoiceDal().SaveAutomaticTask(addTask);
                FunLog.Info("自动插入记录", res.Message);
                if (!res.Success)
                {
                    return new ResultData<ModelAutomaticInvoiceMt>
                    {
                        Success = false,
                        Message = "方法:" + "GetModelAutomaticInvoiceTaskBll" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:自动任务插入失败"
                    };
                }
            }


            // Caps the combined list at 100, keeping existing tasks first.
            return new ResultData<ModelAutomaticInvoiceMt>
            {
                Success = true,
                DataList = returnList.Take(100).ToList()
            };
        }
        /// <summary>
        /// 获取储存过程任务失败的任务
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelAutomaticInvoiceMt> GetModelAutomaticInvoiceFailedBll(string startDate, string endDate, string valStr, int pageIndex, int pageSize)
        {

            // Lists tasks with status 0 in a date range, joined to the configured sale-out source
            // and filtered by enterprise and search text. The result is paged in memory, and every
            // entry is marked with the invoicing-failed status text.
            var returnList = new List<ModelAutomaticInvoiceMt>();
            // The inputs are expected as dates only; the time suffixes stretch the range across
            // both whole days.
            startDate += " 00:00:01";
            endDate += " 23:59:59";
            StringBuilder builder = new StringBuilder();
            // The sale-out source SQL comes from the ProcedureSetupList entry whose DataType is
            // SaleOutMt, and it must exist for the query to be built.
            var procedureSetupList = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
            if (procedureSetupList == null || procedureSetupList.Count == 0)
            {
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = "方法:" + "GetModelAutomaticInvoiceFailedBll" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:SQL语句未设置" };
            }
            var sale = procedureSetupList.FirstOrDefault(a => a.DataType == "SaleOutMt");
            if (sale == null)
            {
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = "方法:" + "GetModelAutomaticInvoiceFailedBll" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:SQL语句未设置(SaleOutMt)" };
            }

            // Takes all columns from the sale source, plus the task's Fpqqlsh, AddTime (as
            // DateTime), Status, Message (as MadeTaskMessage) and UserId.
            builder.Append("select a.*,B.Fpqqlsh,b.addTime as DateTime,Status,Message as MadeTaskMessage,UserId ");
            // For a View, ProcedureName is used directly as the source name; for SqlText, it is
            // wrapped as a subquery aliased a. Carriage returns and newline-plus-space pairs are
            // removed first.
            if (sale.SqlType == "View")
            {
                builder.Append($" from {sale.ProcedureName.Replace("\r", "").Replace("\n ", "")}  a");
            }
            else if (sale.SqlType == "SqlText")
            {
                builder.Append($" from ({sale.ProcedureName.Replace("\r", "").Replace("\n ", "")}) a ");
            }
            builder.Append(" join SKFP_AutomaticTask b on a.OrderNo=b.OrderNo ");
            // Status 0 marks failed tasks here, the same value AutomaticTaskReissue reads. Both
            // dates pass through SqlText before being quoted.
            builder.Append($" where b.status=0 and b.addTime >= '{SqlText(startDate)}' and b.addTime<= '{SqlText(endDate)}' ");
            // The enterprise filter is added only when the current user has an EntId; otherwise
            // rows from all enterprises match.
            if (!string.IsNullOrWhiteSpace(ModelDataParameter.ModelUser.EntId))
            {
                builder.Append($" and a.entId='{SqlText(ModelDataParameter.ModelUser.EntId)}' ");
            }
            if (!string.IsNullOrWhiteSpace(valStr))
            {
                string val = SqlText(valStr);
                // The search text is matched as a substring of business code, business name, order
                // number or salesman. Quotes are doubled, but % and _ in the input still act as
                // LIKE wildcards.
                builder.Append($" and (a.businesscode like '%{val}%' or a.businessname like '%{val}%'  or a.orderNo like '%{val}%' or a.SalesMan like '%{val}%' )");
            }
            builder.Append(" order by b.addTime desc");
            // The whole SQL text is run as built, ordered newest task first.
            var resultData = new AutomaticInvoiceDal().GetOrderTaskFailedDal(builder.ToString());

            if (!resultData.Success)
            {
                FunLog.Error("BllAutomaticInvoice/GetModelAutomaticInvoiceFailedBll", resultData.Message);
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = false,
                    Message = "方法:" + "GetModelAutomaticInvoiceFailedBll" + "    " + "读取自动发票任务单据" + "   " + $"错误信息:单据读取错误{resultData.Message}"
                };
            }
            if (resultData.DataList == null || resultData.DataList.Count == 0)
            {
                return new ResultData<ModelAutomaticInvoiceMt>
                {
                    Success = true,
                    DataList = new List<ModelAutomaticInvoiceMt>()
                };
            }
            // Every matching row is fetched and FunPage then cuts out the requested page, so the
            // database does no paging.
            var invoiceList = FunPage.ToDataPageFun<ModelAutomaticInvoiceMt>(resultData.DataList, pageIndex, pageSize);
            if (invoiceList.DataList.Count > 0)
            {
                // Only the rows on the returned page get the status text.
                invoiceList.DataList.ForEach(a => { a.MadeTaskStatus = "开票失败"; });
            }
            return invoiceList;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, for
            // example a'b becomes a''b; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }




        /// <summary>
        /// 自动发票开票，生成任务
        /// </summary>
        /// <param name="parmt"></param>
        /// <returns></returns>
        public ResultData<string> AutomaticOrderProcessing(ModelAutomaticInvoiceMt parmt)
        {
            // A task row for the order must exist; orders that were never registered as tasks are
            // rejected.
            var resultTask = new AutomaticInvoiceDal().GetTableAutomaticTask(parmt.OrderNo);
            if (!resultTask.Success)
            {
                FunLog.Error("BllAutomaticInvoice/AutomaticOrderProcessing", parmt.OrderNo + resultTask.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:" + "AutomaticOrderProcessing" + "    " + "自动开票单据执行" + "   " + $"错误信息:单据任务读取错误 {resultTask.Message}"
                };
            }

            if (resultTask.DataModel == null)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:" + "AutomaticOrderProcessing" + "    " + "自动开票单据执行" + "   " + $"错误信息:任务单据失败resTask.DataModel == null"
                };
            }
            // A non-blank Fpqqlsh means a pretreatment document already exists for this task, and
            // that document's status decides whether a new one may be created.
            if (!string.IsNullOrWhiteSpace(resultTask.DataModel.Fpqqlsh))
            {
                var resDcl = new OrderPretreatmentDal().GetTableOrderPretreatmentMtDal(resultTask.DataModel.Fpqqlsh);
                if (!resDcl.Success||resDcl.DataModel==null)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:" + "AutomaticOrderProcessing" + "    " + "自动开票单据执行" + "   " + $"错误信息:单据信息读取失败resDcl.DataModel == null"
                    };
                }
                // Returns the existing Fpqqlsh as DataModel and creates nothing new.
                if (resDcl.DataModel.Status == 1)
                {
                    //正在处理中返回成功显示暂不可用
                    return new ResultData<string>
                    {
                        Success = true,
                        DataModel = resultTask.DataModel.Fpqqlsh
                    };
                }
                if (resDcl.DataModel.Status == 2 || resDcl.DataModel.Status == 3)
                {
                    //已开票返回失败不允许重复开票
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:" + "AutomaticOrderProcessing" + "    " + "自动开票单据执行" + "   " + $"错误信息:该单据已开发票，不能重复开具"
                    };
                }
                else
                {
                    //清空前置单流水号 进行重新开具发票
                    resultTask.DataModel.Fpqqlsh = "";
                }
            }

            // The requested order is always the first task, built from parmt with the fixed
            // OrderType XSA and KpType 5.
            var taskList = new List<ModelTask>();
            taskList.Add(new ModelTask
            {
                EntId = parmt.EntId,
                OrderNo = parmt.OrderNo,
                OrderType = "XSA",
                KpType = "5",
                BusinessId = parmt.BusinessId,
                Fplxdm = parmt.Fplxdm,
                SaleOutMt = new ModelSaleOutMt
                {
                    EntId = parmt.EntId,
                    OrderNo = parmt.OrderNo,
                    FpType = parmt.FpType,
                    BusinessCode = parmt.BusinessCode,
                    BusinessId = parmt.BusinessId,
                    BusinessName = parmt.BusinessName,
                    SalesMan = parmt.SalesMan,
                    Amount = parmt.Amount,
                    Tax = parmt.Tax,
                    TaxAmount = parmt.TaxAmount,
                    TaxNum = parmt.TaxNum,
                    Fplxdm = parmt.Fplxdm,
                    Remark = parmt.Remark,
                    zykpy = parmt.zykpy
                }

            });
            BllOrderSaleOut saleOrder = new BllOrderSaleOut();
            // When the order has a YOrderNo, the orders found for that YOrderNo and BusinessId are
            // added as further tasks, keeping their own OrderType and full sale-out row, so they
            // are all passed on in one call.
            if (!string.IsNullOrWhiteSpace(parmt.YOrderNo))
            {
                var resultData = saleOrder.GetOrderSaleOutListToYOrderNoBll(parmt.YOrderNo, parmt.BusinessId);
                if (!resultData.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:" + "AutomaticOrderProcessing" + "    " + "自动开票单据执行" + "   " + $"错误信息:单据信息读取失败{resultData.Message}"
                    };
                }
                if (resultData.DataList != null && resultData.DataList.Count > 0)
                {
                    resultData.DataList.ForEach(order =>
                    {
                        taskList.Add(new ModelTask
                        {
                            EntId = order.EntId,
                            OrderNo = order.OrderNo,
                            OrderType = order.OrderType,
                            KpType = "5",
                            BusinessId = order.BusinessId,
                            Fplxdm = order.Fplxdm,
                            SaleOutMt = order

                        });
                    });
                }
            }
            if (taskList == null || taskList.Count == 0)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:" + "AutomaticOrderProcessing" + "    " + "自动开票单据执行" + "   " + $"错误信息:单据任务获取失败taskList==null|| taskList.Count == 0"
                };
            }

            // Passes all tasks to SaveOrderPretreatmentBll with the source tag Automatic and the
            // requested order number, and returns its result as it is.
            return new BllOrderPretreatment().SaveOrderPretreatmentBll(taskList, "Automatic", parmt.OrderNo, "");
        }
        /// <summary>
        /// 自动发票列表取消单据
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public ResultData<string> AutomaticTaskCancelBll(List<string> ids)
        {
            // Marks the given order numbers as cancelled with status 9, updating rows that already
            // exist and inserting rows for ids that have none, so that the task list skips them.
            AutomaticInvoiceDal automaticDal = new AutomaticInvoiceDal();
            // Rows found for the ids, read with 1 as the second argument, become updates; any id
            // without a row becomes an insert.
            var resTaskEx = automaticDal.GetTableAutomaticTaskToIds(ids, 1);
            if (!resTaskEx.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:" + "AutomaticTaskCancelBll" + "    " + "取消任务" + "   " + $"错误信息:{resTaskEx.Message}"
                };
            }
            var editList = resTaskEx.DataList;
            if (editList == null)
            {
                editList = new List<TableAutomaticTask>();
            }
            var addList = new List<TableAutomaticTask>();  //表中不存在
            string graphFormat = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Checked only by count. For example, ids {A,B,C} with one row for A insert B and C as
            // cancelled rows with the manual-cancel message and the current user and enterprise.
            if (ids.Count > editList.Count)
            {
                addList = ids.Where(a => !editList.Any(b => a == b.OrderNo)).Select(a => new TableAutomaticTask
                {
                    OrderNo = a,
                    Fpqqlsh = "",
                    AddTime = graphFormat,
                    Status = 9,
                    Message = "人工取消",
                    Lastmodifytime = graphFormat,
                    UserId = ModelDataParameter.ModelUser.UserId,
                    EntId = ModelDataParameter.ModelUser.EntId
                }).ToList();
            }
            if (editList.Count > 0)
            {
                // Existing rows keep their message and only get status 9 and a new modification
                // time.
                editList.ForEach(a => { a.Status = 9; a.Lastmodifytime = graphFormat; });
            }
            // Inserts and updates are handed over together in a single DAL call.
            var res = automaticDal.AutomaticTaskCancelDal(addList, editList);
            if (res.Success)
            {
                return new ResultData<string>
                {
                    Success = true,
                    Message = "任务取消成功"
                };
            }
            else
            {
                FunLog.Error("BllAutomaticInvoice/AutomaticTaskCancelBll", res.Message);
            }
            return new ResultData<string>
            {
                Success = false,
                Message = "方法:" + "AutomaticTaskCancelBll" + "    " + "取消任务" + "   " + $"错误信息:{res.Message}"
            };
        }
        /// <summary>
        /// 任务失败重推
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public ResultData<string> AutomaticTaskReissue(List<string> ids)
        {
            AutomaticInvoiceDal automaticDal = new AutomaticInvoiceDal();
            // Reads rows with 0 as the second argument, the status the failed list shows; if no
            // rows are found, the call fails.
            var resTaskEx = automaticDal.GetTableAutomaticTaskToIds(ids, 0);
            if (!resTaskEx.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:" + "AutomaticTaskReissue" + "    " + "自动任务失败重推" + "   " + $"错误信息:{resTaskEx.Message}"
                };
            }
            if (resTaskEx.DataList == null || resTaskEx.DataList.Count == 0)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:" + "AutomaticTaskReissue" + "    " + "自动任务失败重推" + "   " + $"错误信息:单据信息读取失败"
                };
            }
            string graphFormat = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Each row is set back to status 1 with the reissue message and assigned to the
            // current user. GetModelAutomaticInvoiceTaskBll filters by UserId and drops only
            // statuses 666 and 9, so these rows return to that user's task list.
            resTaskEx.DataList.ForEach(a =>
            {
                a.Status = 1;
                a.Message = "重开";
                a.Lastmodifytime = graphFormat;
                a.UserId = ModelDataParameter.ModelUser.UserId;
            });
            // The updated rows are passed to AutomaticTaskDelDal, and its success decides the
            // result.
            var res = automaticDal.AutomaticTaskDelDal(resTaskEx.DataList);
            if (res.Success)
            {
                return new ResultData<string>
                {
                    Success = true,
                    Message = "操作成功"
                };
            }
            else
            {
                FunLog.Error("BllAutomaticInvoice/AutomaticTaskCancelBll", res.Message);
            }
            return new ResultData<string>
            {
                Success = false,
                Message = "方法:" + "AutomaticTaskReissue" + "    " + "自动任务失败重推" + "   " + $"错误信息:{res.Message}"
            };
        }
        /// <summary>
        /// 修改任务单状态  
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public void EditAutomaticTaskStatusBll(string orderNo, int status, string message)
        {
            // Uses the same timestamp text format as the other task writes in this class.
            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var result = new AutomaticInvoiceDal().EditAutomaticTaskStatusDal(orderNo, status, message, dateTime);
            // Failures are only logged; the method returns nothing, so the caller cannot see
            // whether the status was saved.
            if (!result.Success)
            {
                FunLog.Error("BllAutomaticInvoice/EditAutomaticTaskStatusBll", orderNo + result.Message);
            }

        }

    }

}
