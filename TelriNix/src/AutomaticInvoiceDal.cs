/*
 * Reads and writes automatic invoicing data with SqlSugar through the Db inherited from
 * SqlSugarHelper. Every method catches its own exceptions and reports through ResultData, with
 * Success plus either data or the exception message. Pending invoice work comes from
 * order-relationship rows joined to pretreatment rows on Fpqqlsh. TableAutomaticTask rows are
 * found by OrderNo and carry a Status that the methods set and filter. Task removal updates rows
 * instead of deleting them, and multi-table writes share one Ado.UseTran transaction so they
 * commit or roll back together.
 */
using ZalleTorModel;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelriNix
{
    public class AutomaticInvoiceDal : SqlSugarHelper
    {
        /// <summary>
        /// 获取任务列表（扫码槽、库存单）
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ResultData<ModelAutomaticInvoiceMt> GetModelAutomaticInvoiceTaskDal(String userId)
        {
            // A pair is returned only when both rows have Status 1, the pretreatment row belongs
            // to userId and the relationship row has KpType 5, with the oldest relationship
            // AddTime first. An unmatched userId gives an empty list with Success true.
            // MadeTaskStatus and MadeTaskMessage are fixed values set in the projection, not read
            // from the database. DateTime is the pretreatment AddTime, even though the ordering
            // uses the relationship AddTime.
            try
            {
                //查询扫码槽、库存单
                List<ModelAutomaticInvoiceMt> mxList = Db.Queryable<TableOrderRelationship, TableOrderPretreatmentMt>((a, b) => a.Fpqqlsh == b.Fpqqlsh).
                        Where((a, b) => b.UserId == userId && b.Status == 1 && a.Status == 1 && a.KpType == 5).OrderBy((a, b) => a.AddTime).
                        Select((a, b) => new ModelAutomaticInvoiceMt
                        {
                            Fpqqlsh = a.Fpqqlsh,
                            OrderNo = a.OrderNo,
                            DateTime = b.AddTime,

                            BusinessCode = b.BusinessCode,
                            BusinessName = b.Ghdwmch,
                            TaxNum = b.Ghdwsbh,
                            Amount = b.Amount,
                            Tax = b.Tax,
                            TaxAmount = b.TaxAmount,
                            Fplxdm = b.Fplxdm,
                            MadeTaskStatus = "待开票",
                            MadeTaskMessage = "",
                            Remark = b.Remark,
                            RedConfirmOrder = b.RedConfirmOrder,
                        }).ToList();
                return new ResultData<ModelAutomaticInvoiceMt> { Success = true, DataList = mxList };
            }
            catch (Exception ex)
            {
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 获取自动任务列表
        /// </summary>
        /// <param name="entId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public ResultData<TableAutomaticTask> GetTableAutomaticTask(string entId, string startDate, string endDate)
        {
            try
            {
                // Between includes both startDate and endDate. Tasks of every status in the range
                // are returned; when entId is blank, those of every company too.
                List<TableAutomaticTask> mxList = Db.Queryable<TableAutomaticTask>().Where(a => SqlFunc.Between(a.AddTime, startDate, endDate))
                        .WhereIF(!string.IsNullOrWhiteSpace(entId), a => a.EntId == entId).ToList();
                return new ResultData<TableAutomaticTask> { Success = true, DataList = mxList };
            }
            catch (Exception ex)
            {
                return new ResultData<TableAutomaticTask> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 删除自动生成任务
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResultData<string> DelTableAutoMaticTask(string orderNo)
        {
            try
            {
                // Soft delete: the row stays and only its Status becomes 0. Success is true even
                // when no task has this OrderNo. GetTableAutomaticTaskToIds also returns Status 0
                // rows, so tasks removed here still appear there.
                Db.Updateable<TableAutomaticTask>().Where(x => x.OrderNo == orderNo).SetColumns(x => x.Status == 0).ExecuteCommand();
                return new ResultData<string> { Success = true };
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 查询自动任务
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResultData<TableAutomaticTask> GetTableAutomaticTask(string orderNo)
        {
            try
            {
                // First returns null when no task has this OrderNo, so a miss still yields Success
                // true with a null DataModel; callers must check DataModel.
                TableAutomaticTask dataModel = Db.Queryable<TableAutomaticTask>().First(o => o.OrderNo == orderNo);
                return new ResultData<TableAutomaticTask> { Success = true, DataModel = dataModel };
            }
            catch (Exception ex)
            {
                return new ResultData<TableAutomaticTask> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 根据批量编号查询定时任务
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public ResultData<TableAutomaticTask> GetTableAutomaticTaskToIds(List<string> ids, int status = 1)
        {
            try
            {
                // Keeps tasks whose OrderNo is in ids and whose Status is either the requested
                // value or 0. With status 2, rows of Status 2 and 0 come back; with the default 1,
                // rows of Status 1 and 0. A null ids list throws in ToArray and comes back as
                // Success false.
                List<TableAutomaticTask> dataModel = Db.Queryable<TableAutomaticTask>().Where(a => a.Status == status || a.Status == 0)
                    .In(a => a.OrderNo, ids.ToArray()).ToList();
                return new ResultData<TableAutomaticTask> { Success = true, DataList = dataModel };
            }
            catch (Exception ex)
            {
                return new ResultData<TableAutomaticTask> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 批量添加自动任务
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public ResultData<string> SaveAutomaticTask(List<TableAutomaticTask> dataList)
        {
            try
            {
                List<TableAutomaticTask> newData = new List<TableAutomaticTask>();
                // Each item costs one query, and it is kept only when no stored task has the same
                // OrderNo after both sides are trimmed, so " A1" matches a stored "A1". The check
                // runs against stored rows only, so two items sharing an OrderNo in the same call
                // both pass and are both inserted.
                foreach (var item in dataList)
                {
                    var boolData = Db.Queryable<TableAutomaticTask>().Where(x => x.OrderNo.Trim() == item.OrderNo.Trim()).Any();
                    if (!boolData)
                    {
                        newData.Add(item);
                    }
                }
                // An empty input, or one whose items all exist already, returns Success true
                // without writing anything.
                if (newData.Count == 0)
                {
                    return new ResultData<string> { Success = true, Message = "Newdata数量为0" };
                }
                // All new items go in one batch insert. The returned count is the number of rows
                // written, and only zero or less is reported as failure, with the item count and
                // that result in the message.
                var boolResult = Db.Insertable(newData).ExecuteCommand();
                if (boolResult > 0)
                {
                    return new ResultData<string> { Success = true, Message = "插入成功" + newData.Count };
                }
                else
                {
                    return new ResultData<string> { Success = false, Message = "插入失败" + newData.Count + "  " + boolResult };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 更新任务状态
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="status"></param>
        /// <param name="message"></param>
        /// <param name="lastmodifytime"></param>
        /// <returns></returns>
        public ResultData<string> EditAutomaticTaskStatusDal(string orderNo, int status, string message, string lastmodifytime)
        {
            try
            {
                // Overwrites Status, Message and Lastmodifytime on every task with this OrderNo.
                // Success is the has-change result, so an OrderNo with no match returns Success
                // false with no Message.
                var boolResult = Db.Updateable<TableAutomaticTask>()
                .Where(a => a.OrderNo == orderNo)
                .SetColumns(a => new TableAutomaticTask { Status = status, Message = message, Lastmodifytime = lastmodifytime })
                .ExecuteCommandHasChange();
                return new ResultData<string> { Success = boolResult };
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 删除原数据状态为0重新添加为1
        /// </summary>
        /// <param name="addList"></param>
        /// <param name="editList"></param>
        /// <returns></returns>
        public ResultData<string> AutomaticTaskCancelDal(List<TableAutomaticTask> addList, List<TableAutomaticTask> editList)
        {
            try
            {
                // Inserts addList, then updates editList, inside one transaction. An exception in
                // either step rolls both back, and UseTran reports it through IsSuccess and
                // ErrorMessage instead of rethrowing, so the outer catch covers only failures
                // outside the transaction body. A null or empty list skips its step.
                var transtemp = Db.Ado.UseTran(() =>
                {
                    if (addList != null && addList.Count > 0)
                    {
                        var nums = Db.Insertable(addList).ExecuteCommand();
                        if (nums < 0)
                        {
                            throw new Exception("单据状态更新失败");
                        }
                    }
                    if (editList != null && editList.Count > 0)
                    {
                        // Each editList entity is matched by its OrderNo, and all of its mapped
                        // columns are set from the entity. Entries must therefore carry every
                        // field's current value, not only the fields meant to change.
                        int nums = Db.Updateable(editList).WhereColumns(a => a.OrderNo).ExecuteCommand();
                        if (nums < 0)
                        {
                            throw new Exception("单据状态更新失败");
                        }
                    }
                });
                return new ResultData<string> { Success = transtemp.IsSuccess, Message = transtemp.ErrorMessage };
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 自动开票任务删除
        /// </summary>
        /// <param name="editList"></param>
        /// <returns></returns>
        public ResultData<string> AutomaticTaskDelDal(List<TableAutomaticTask> editList)
        {
            try
            {
                // In one transaction, the tasks are written back by OrderNo, then relationship
                // rows sharing their Fpqqlsh get Status 0 and pretreatment rows get Status 1.
                // Because GetModelAutomaticInvoiceTaskDal needs Status 1 on both sides, those
                // orders stay out of its list until the relationship Status is set back. A null or
                // empty editList writes nothing and reports success.
                var transtemp = Db.Ado.UseTran(() =>
                {
                    if (editList != null && editList.Count > 0)
                    {
                        int nums = Db.Updateable(editList).WhereColumns(a => a.OrderNo).ExecuteCommand();
                        if (nums < 0)
                        {
                            throw new Exception("单据状态更新失败");
                        }
                        List<string> idsList = new List<string>();
                        // The Fpqqlsh values are collected first, so both follow-up updates filter
                        // with one IN list built from Contains.
                        editList.ForEach(x => { idsList.Add(x.Fpqqlsh); });
                        var nums1 = Db.Updateable<TableOrderRelationship>()
                            .Where(a => idsList.Contains(a.Fpqqlsh)).SetColumns(a => a.Status == 0).ExecuteCommand();
                        if (nums1 < 0)
                        {
                            throw new Exception("单据状态更新失败");
                        }
                        var nums2 = Db.Updateable<TableOrderPretreatmentMt>()
                            .Where(a => idsList.Contains(a.Fpqqlsh)).SetColumns(a => a.Status == 1).ExecuteCommand();
                        if (nums2 < 0)
                        {
                            throw new Exception("单据状态更新失败");
                        }
                    }
                });
                return new ResultData<string> { Success = transtemp.IsSuccess, Message = transtemp.ErrorMessage };
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 获取开票失败任务
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public ResultData<ModelAutomaticInvoiceMt> GetOrderTaskFailedDal(string sqlStr)
        {
            try
            {
                // Runs the caller's SQL text as given, with no parameters. Result columns map to
                // ModelAutomaticInvoiceMt properties by name, so the query must alias its columns
                // to those names.
                var dataList = Db.Ado.SqlQuery<ModelAutomaticInvoiceMt>(sqlStr, null);
                return new ResultData<ModelAutomaticInvoiceMt> { Success = true, DataList = dataList };
            }
            catch (Exception ex)
            {
                return new ResultData<ModelAutomaticInvoiceMt> { Success = false, Message = ex.Message };
            }
        }
    }
}
