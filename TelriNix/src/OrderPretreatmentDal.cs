/*
 * Stores and reads invoice pre-processing records whose tables all share one key, Fpqqlsh: the
 * TableOrderPretreatmentMt header, its detail rows, the order relationships, the relationship
 * details, the old-order rows and the automatic tasks. The save and edit methods check amounts in
 * memory first. They then run inside a SqlSugar UseTran transaction that deletes the existing rows
 * for the key and inserts the new set, so a thrown exception rolls every table back together.
 * Voiding and the duplicate-order checks work by setting or reading Status on header and
 * relationship rows. Most methods catch exceptions and return them as a failed ResultData instead
 * of throwing.
 */
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalleTorModel;
using System.Linq.Expressions;
using System.Data;

namespace TelriNix
{
    /// <summary>
    /// Each public method issues its own SqlSugar commands. The save and edit methods group their
    /// multi-table changes in one UseTran call so the deletions and insertions commit or roll back
    /// as a unit.
    /// </summary>
    public class OrderPretreatmentDal : SqlSugarHelper
    {
        /// <summary>
        /// 保存单据预处理(原表预处理)
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="saveType">Add新增 Edit编辑</param>
        /// <param name="fpqqlsh">前置流水号 编辑的时候传 对应的单据流水号</param>
        /// <param name="processingType">OrderNo 单号开票 Plugin 插件开票</param>
        /// <returns></returns>
        public ResultData<string> SaveOrderPretreatment(List<TableOrderPretreatmentMt> dataList, string saveType = "Add", string fpqqlsh = "", string processingType = "",string orderNo="")
        {
            // Names the table currently being written so the outer catch can put it in front of
            // the error text. It is reassigned before each delete or insert.
            string TableName = "";
            try
            {
                // Validation runs before any database work, so a mismatched amount returns failure
                // with nothing written. A positive header TaxAmount must equal the sum of the
                // item's OrderOldData TaxAmount. For example, 100 against old rows of 60 and 40
                // passes, while 100 against 60 and 30 stops here.
                foreach (var item in dataList)
                {
                    if (item.TaxAmount>0)
                    {
                        // If OrderOldData is null, Sum throws ArgumentNullException. The outer
                        // catch turns that into a failure whose table name is still empty.
                        if (item.TaxAmount != item.OrderOldData.Sum(x=>x.TaxAmount))
                        {
                            // The message also reports the OrderDt TaxAmount total so the three
                            // totals can be read side by side, but only the old-data total decides
                            // the check.
                            string msg = string.Format("fpqqlsh:{0} Mt含税金额:{1} Dt:{2}与OldDt含税金额:{3}不符", item.Fpqqlsh, item.TaxAmount, (from x in item.OrderDt select x.TaxAmount).Sum(),item.OrderOldData.Sum(x => x.TaxAmount));
                            return new ResultData<string>() { Success = false, Message = msg };
                        }
                    }
                    else 
                    {
                        // A zero or negative header amount skips the comparison unless this setup
                        // flag is "Y". The flag is read again for every such item.
                        if ( ModelDataParameter.BaseDataSetup.InvoiceSetup.RedLJ == "Y")
                        {
                            if (item.TaxAmount != item.OrderOldData.Sum(x => x.TaxAmount) )
                            {
                                string msg = string.Format("fpqqlsh:{0} Mt含税金额:{1} Dt:{2}与OldDt含税金额:{3}不符", item.Fpqqlsh, item.TaxAmount, (from x in item.OrderDt select x.TaxAmount).Sum(), item.OrderOldData.Sum(x => x.TaxAmount));
                                return new ResultData<string>() { Success = false, Message = msg };
                            }

                        }
                    
                    }
                    
                }
                
                // UseTran runs the lambda in one transaction. An exception thrown inside rolls
                // back every delete, update and insert made so far. It comes back as IsSuccess
                // false with the exception text in ErrorMessage, rather than reaching the catch
                // below.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    //编辑 需要先全部删除再新增
                    if (saveType == "Edit")
                    {
                        // Edit replaces the whole record. The header must exist first. Then each
                        // of the five tables must lose at least one row for fpqqlsh, or the step
                        // throws and everything rolls back. So editing a record with no
                        // relationship, relationship-detail or old-data rows fails here.
                        TableName = "SKFP_OrderPretreatmentMt";
                        // The deletions use the caller's fpqqlsh. The Automatic branch below can
                        // overwrite that variable only after they have run.
                        var ss = Db.Queryable<TableOrderPretreatmentMt>().First(o => o.Fpqqlsh == fpqqlsh);
                        if (ss == null)
                        {
                            throw new Exception("OrderPretreatmentMt读取错误");
                        }
                        if (Db.Deleteable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == fpqqlsh).ExecuteCommand() <= 0)
                        {
                            throw new Exception("OrderPretreatmentMt更新失败");
                        }

                        TableName = "SKFP_OrderPretreatmentDt";
                        if (Db.Deleteable<TableOrderPretreatmentDt>().Where(a => a.Fpqqlsh == fpqqlsh).ExecuteCommand() <= 0)
                        {
                            throw new Exception("OrderPretreatmentDt更新失败");
                        }

                        TableName = "SKFP_OrderRelationship";
                        if (Db.Deleteable<TableOrderRelationship>().Where(a => a.Fpqqlsh == fpqqlsh).ExecuteCommand() <= 0)
                        {
                            throw new Exception("OrderRelationship更新失败");
                        }

                        TableName = "SKFP_OrderRelationshipDt";
                        if (Db.Deleteable<TableOrderRelationshipDt>().Where(a => a.Fpqqlsh == fpqqlsh).ExecuteCommand() <= 0)
                        {
                            throw new Exception("OrderRelationshipDt更新失败");
                        }
                        TableName = "SKFP_OrderOldData";
                        if (Db.Deleteable<TableOldOrder>().Where(a => a.Fpqqlsh == fpqqlsh).ExecuteCommand() <= 0)
                        {
                            throw new Exception("TableOldOrder更新失败");
                        }
                    }

                    // For automatic processing, the key is taken from the first new header and
                    // written onto every TableAutomaticTask row whose OrderNo equals orderNo. If
                    // no task row matches, the save aborts. An empty dataList throws at the index
                    // and also rolls back.
                    if (processingType == "Automatic")
                    {
                        fpqqlsh = dataList[0].Fpqqlsh;
                        if (Db.Updateable<TableAutomaticTask>().Where(a => a.OrderNo == orderNo).SetColumns(a => new TableAutomaticTask() { Fpqqlsh = fpqqlsh }).ExecuteCommand() <= 0)
                        {
                            throw new Exception("自动执行任务数据更新失败");
                        }
                    }
                    // Each header is inserted before its child rows. The child tables take the
                    // Fpqqlsh values already set on the child objects; nothing here copies the
                    // header key onto them.
                    foreach (var item in dataList)
                    {
                        TableName = "SKFP_OrderPretreatmentMt";
                        // A header insert reporting zero rows aborts the whole transaction,
                        // including any headers already inserted earlier in this loop.
                        int count = Db.Insertable(item).ExecuteCommand();
                        if (count <= 0)
                            throw new Exception("单据汇总mt保存失败");


                        // Each detail row copies its current Num, Price and TaxPrice into the RAW
                        // columns before insert. The stored row therefore carries two matching
                        // copies of quantity and prices at this point.
                        foreach (var dt in item.OrderDt)
                        {
                            //原订单金额
                            dt.RAWNUM = dt.Num;
                            dt.RAWPRICE = dt.Price;
                            dt.RAWTAXPRICE = dt.TaxPrice;
                        }

                        // An empty or failing detail insert cannot return a positive count, so it
                        // aborts the save. Every header must arrive with detail rows.
                        TableName = "SKFP_OrderPretreatmentDt";
                        count = Db.Insertable(item.OrderDt).ExecuteCommand();
                        if (count <= 0)
                            throw new Exception("单据明细:OrderDt保存失败");


                        // Relationship rows are optional. When present, duplicates are dropped
                        // before insert.
                        if (item.OrderRt != null && item.OrderRt.Count > 0)
                        {
                            #region 去重（以编号加类型为主键）
                            /* 
                                去重（以编号加类型为主键）
                                当没有失败子订单和网购订单的时候，2个相同父订单 fpqqlsh不同，这样查询OrderNo作为主键出现2个相同的编号，
                                后面重复关联拆分2次 会引起 892008 
                             */
                            List<TableOrderRelationship> item_OrderRt = new List<TableOrderRelationship>();
                            // Keeps the first row for each OrderNo, KpType and EntId combination
                            // and skips later ones. For example, rows (A,1,E), (A,1,E), (A,2,E)
                            // are inserted as two rows. The Any scan is quadratic in the list
                            // length.
                            foreach (var tt in item.OrderRt)
                            {
                                if (item_OrderRt.Any(o => o.OrderNo == tt.OrderNo && o.KpType == tt.KpType && o.EntId == tt.EntId) == false)
                                {
                                    item_OrderRt.Add(tt);
                                }
                            }
                            #endregion

                            TableName = "SKFP_OrderRelationship";
                            count = Db.Insertable(item_OrderRt).ExecuteCommand();
                            if (count <= 0)
                                throw new Exception("单据OrderRt保存失败");
                        }
                        // Old-order rows are optional at this point, although the validation above
                        // already summed them.
                        if (item.OrderOldData != null && item.OrderOldData.Count > 0)
                        {
                            TableName = "SKFP_OrderOldData";
                            count = Db.Insertable(item.OrderOldData).ExecuteCommand();
                            if (count <= 0)
                                throw new Exception("单据OldData保存失败");
                        }

                        // Relationship details are inserted in slices of 500 rows. For example,
                        // 1200 rows go in as 500, 500 and 200 at offsets 0, 500 and 1000.
                        if (item.OrderRtDetail != null && item.OrderRtDetail.Count > 0)
                        {
                            TableName = "SKFP_OrderRelationshipDt";
                            int b = 500;
                            for (int i = 0; i < item.OrderRtDetail.Count; i += b)
                            {
                                var dtb = item.OrderRtDetail.Skip(i).Take(b).ToList();
                                count = Db.Insertable(dtb).ExecuteCommand();
                            }
                            // count holds only the result of the last slice, and this check tests
                            // that value.
                            if (count <= 0)
                                throw new Exception("单据SKFP_OrderRelationshipDt保存失败");
                        }
                    }
                });
                // On success, the transaction's ErrorMessage is replaced by the success text, so
                // Message is always filled. On failure it holds the text of the exception thrown
                // inside the transaction.
                if (result.IsSuccess)
                {
                    result.ErrorMessage = "单据保存成功";
                }
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception e)
            {
                // Reached for exceptions raised outside the transaction, such as during
                // validation. TableName then holds whatever was last assigned to it.
                return new ResultData<string>() { Success = false, Message = "系统错误,表名:" + TableName + ";" + e.Message };
            }

        }

        /// <summary>
        /// 保存单据预处理OldData
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public ResultData<string> SaveOldTable(List<TableOldOrder> dataList)
        {
            // Replaces the old-order rows for the first item's Fpqqlsh: it deletes, then inserts,
            // without a transaction. The delete's count is ignored, so a first save with nothing
            // to delete still succeeds.
            try
            {
                // Only the first item's key is deleted. Rows in the list carrying another Fpqqlsh
                // are inserted, but their existing rows stay. An empty list throws here and
                // returns Success false with the exception message.
                Db.Deleteable<TableOldOrder>().Where(x => x.Fpqqlsh == dataList[0].Fpqqlsh).ExecuteCommand();
               // Success depends only on the insert reporting at least one row.
               if( Db.Insertable(dataList).ExecuteCommand() > 0)
                {
                    return new ResultData<string>() { Success = true};
                }
                return new ResultData<string>() { Success = false, Message = "更新失败" };
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 获取单据预处理OldData
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<TableOldOrder> GetOldTable(string fpqqlsh)
        {
            try
            {
                // Returns every old-order row for the key. When there are none, the result is
                // Success true with an empty list.
                var data = Db.Queryable<TableOldOrder>().Where(x => x.Fpqqlsh == fpqqlsh).ToList(); 
                return new ResultData<TableOldOrder>() { Success = true,DataList= data };
            }
            catch (Exception e)
            {
                return new ResultData<TableOldOrder>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 保存单据预处理(原表预处理) 单号开票
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="saveType">Add新增 Edit编辑</param>
        /// <param name="fpqqlsh">前置流水号 编辑的时候传 对应的单据流水号</param>
        /// <param name="processingType">OrderNo 单号开票 Plugin 插件开票</param>
        /// <returns></returns>
        public ResultData<string> SaveOldOrderPretreatment(List<TableOrderPretreatmentMt> dataList, string saveType = "Add", string fpqqlsh = "", string processingType = "", string orderNo = "")
        {
            try
            {
                // Touches only detail rows. The header, relationship and old-order tables are left
                // as they are.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    //编辑 需要先删除明细再新增
                    if (saveType == "Edit")
                    {
                        // Edit needs at least one detail row whose Fpqqlsh matches fpqqlsh exactly
                        // as passed. With none, the transaction throws and rolls back.
                        if (Db.Deleteable<TableOrderPretreatmentDt>().Where(a => a.Fpqqlsh == fpqqlsh).ExecuteCommand() <= 0)
                        {
                            throw new Exception("OrderPretreatmentDt更新失败");
                        }

                    }
                    foreach (var item in dataList)
                    {
                        int index = 0;
                        // Each row gets its RAW copies and a "_bak" suffix on its own Fpqqlsh.
                        // Rows saved from key K therefore land under K_bak, not K.
                        foreach (var dt in item.OrderDt)
                        {
                            index++;
                            //原订单金额
                            dt.RAWNUM = dt.Num;
                            dt.RAWPRICE = dt.Price;
                            dt.RAWTAXPRICE = dt.TaxPrice;
                            dt.Fpqqlsh = dt.Fpqqlsh + "_bak";
                            // SortId is renumbered from 1 in list order, and index restarts for
                            // each header. Two headers with three rows each both get SortId 1, 2,
                            // 3.
                            dt.SortId = index;
                        }
                        // Only the detail lists are inserted. The header objects in dataList are
                        // never written here.
                        if (Db.Insertable(item.OrderDt).ExecuteCommand() <= 0)
                            throw new Exception("单据明细:OrderDt保存失败");

                    }
                });
                // Same message handling as the main save: success text on success, otherwise the
                // exception text from inside the transaction.
                if (result.IsSuccess)
                {
                    result.ErrorMessage = "单据保存成功";
                }
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = "系统错误" + e.Message };
            }

        }

        /// <summary>
        /// 更新单据红冲通知单号
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="redConfirmOrder"></param>
        /// <returns></returns>
        public ResultData<string> UpdateRedConfirmOrder(string fpqqlsh, string redConfirmOrder)
        {
            try
            {
                // Lastmodifytime is stored as local time text with second precision, in the format
                // the other updates in this class also use.
                var lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // ExecuteCommandHasChange is true only when at least one row changed. An unknown
                // fpqqlsh gives Success false with no Message.
                var result = Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == fpqqlsh)
                                 .SetColumns(a => new TableOrderPretreatmentMt()
                                 { RedConfirmOrder = redConfirmOrder, Lastmodifytime = lastmodifytime }).ExecuteCommandHasChange();
                return new ResultData<string>() { Success = result };
            }
            catch (Exception e)
            {

                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 设置单据打印状态
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<string> SetPrintStatus(string fpqqlsh) {
            try
            {
                // Only PrintStatus is set; Lastmodifytime keeps its old value. Success is false
                // when no header matches.
                var result= Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == fpqqlsh)
                                 .SetColumns(a => new TableOrderPretreatmentMt()
                                 { PrintStatus ="已打印" }).ExecuteCommandHasChange();
                return new ResultData<string>() { Success = result };
            }
            catch (Exception e)
            {

                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 保存单据预处理数据-商品折扣
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public ResultData<string> SaveOrderPretreatmentToGoodsZk(TableOrderPretreatmentMt dataModel)
        {
            try
            {
                // Rewrites a record under dataModel.Fpqqlsh by deleting and reinserting every
                // table in one transaction.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    #region 步骤1 保存表SKFP_OrderPretreatmentMt保存表SKFP_OrderPretreatmentDt保存表SKFP_OrderRelationship保存表SKFP_OrderRelationshipDt
                    // The header must exist before anything is deleted. Otherwise the transaction
                    // throws with nothing changed.
                    var ss = Db.Queryable<TableOrderPretreatmentMt>().First(o => o.Fpqqlsh == dataModel.Fpqqlsh);
                    if (ss == null)
                    {
                        throw new Exception("单据保存失败，原单据信息读取错误TableOrderPretreatmentMt");
                    }

                    // The header, detail, relationship and relationship-detail deletions must each
                    // remove at least one row, or the transaction rolls back.
                    if (Db.Deleteable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand() <= 0)
                    {
                        throw new Exception("原单汇总信息更新失败TableOrderPretreatmentMt");
                    }

                    if (Db.Deleteable<TableOrderPretreatmentDt>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand() <= 0)
                    {
                        throw new Exception("原单商品信息更新失败TableOrderPretreatmentDt");
                    }

                    if (Db.Deleteable<TableOrderRelationship>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand() <= 0)
                    {
                        throw new Exception("原单商品信息更新失败TableOrderRelationship");
                    }

                    if (Db.Deleteable<TableOrderRelationshipDt>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand() <= 0)
                    {
                        throw new Exception("原单商品信息更新失败TableOrderRelationshipDt");
                    }
                    // This deletion's count is not checked, so a record without old-order rows
                    // still passes.
                    Db.Deleteable<TableOldOrder>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand();

                    // The header, detail and relationship inserts must each report rows. OrderRt
                    // is inserted as given, without the duplicate filtering that
                    // SaveOrderPretreatment applies.
                    if (Db.Insertable(dataModel).ExecuteCommand() <= 0)
                        throw new Exception("单据汇总保存失败dataModel");

                    if (Db.Insertable(dataModel.OrderDt).ExecuteCommand() <= 0)
                        throw new Exception("单据明细保存失败OrderDt");

                    if (Db.Insertable(dataModel.OrderRt).ExecuteCommand() <= 0)
                        throw new Exception("单据保存失败OrderRt");

                    // Old-order rows are inserted without a count check.
                    Db.Insertable(dataModel.OrderOldData).ExecuteCommand();
                    // Relationship details are written only when present, in one call rather than
                    // in 500-row slices.
                    if (dataModel.OrderRtDetail != null && dataModel.OrderRtDetail.Count > 0)
                    {
                        if (Db.Insertable(dataModel.OrderRtDetail).ExecuteCommand() <= 0)
                            throw new Exception("单据保存失败");
                    }

                    #endregion
                });
                if (result.IsSuccess)
                {
                    result.ErrorMessage = "单据保存成功";
                }
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = "系统错误" + e.Message };
            }

        }

        /// <summary>
        /// 获取单据列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="startDate"></param>
        /// <param name="enddDate"></param>
        /// <param name="valStr"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> GetOrderPretreatmentListDal(string userId, int pageIndex, int pageSize, string startDate, string enddDate, string valStr)
        {
            try
            {
                int totalCount = 0;
                // Keeps Status 1 headers owned by userId whose AddTime lies between startDate and
                // enddDate; SQL BETWEEN includes both ends. A non-blank valStr adds a substring
                // match on Fpqqlsh, BusinessCode or Ghdwmch.
                var orderList = Db.Queryable<TableOrderPretreatmentMt>()
                    .Where(a => a.Status == 1 && a.UserId== userId && SqlFunc.Between(a.AddTime, startDate, enddDate))
                    .WhereIF(!string.IsNullOrWhiteSpace(valStr), a => a.Fpqqlsh.Contains(valStr) || a.BusinessCode.Contains(valStr) || a.Ghdwmch.Contains(valStr))
                    .OrderBy(a => a.AddTime, OrderByType.Desc).ToPageList(pageIndex, pageSize, ref totalCount);

                // Results are newest first. ToPageList returns page pageIndex of size pageSize,
                // with pages counted from 1, and fills totalCount with the number of matches
                // before paging.
                return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataList = orderList, RecordCount = totalCount };
            }
            catch (Exception e)
            {
                // Returns an empty list rather than null on error, so callers can iterate without
                // a null check.
                return new ResultData<TableOrderPretreatmentMt>() { Success = false, DataList = new List<TableOrderPretreatmentMt>(), Message = "系统错误，" + e.Message };
            }
        }

        /// <summary>
        /// 检查单号是否存在其他开票完成或待开票状态的流水号
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<string> CheckAutoOrder(string Fpqqlsh)
        {
            // This method has no try/catch, so query failures reach the caller. The order number
            // comes from the first relationship row for Fpqqlsh, so at least one such row must
            // exist.
            var od = Db.Queryable<TableOrderRelationship>().Where(x => x.Fpqqlsh == Fpqqlsh).First();
            var orderno = od.OrderNo;
            string msg = "单据编号:" + orderno + " 在SKFP_OrderRelationship表中已存在开票完成状态的流水号，请检查或联系相关人员!流水号如下：";
            // Other serial numbers holding the same OrderNo in Status 2 are reported first. The
            // Status 1 check below runs only when there are none. For example, rows under L1 and
            // L2 produce the text followed by "L1;L2;".
            var order = Db.Queryable<TableOrderRelationship>().Where(x => x.Fpqqlsh != Fpqqlsh && x.OrderNo == orderno &&  x.Status == 2).ToList();
            if (order.Count>0)
            {
                order.ForEach(x =>
                {
                    msg += x.Fpqqlsh + ";";
                });
                return new ResultData<string>() { Success = false, Message = msg };
            }
            // msg is rebuilt here, so the Status 1 text never contains serial numbers from the
            // Status 2 query.
            msg = "单据编号:" + orderno + " 在SKFP_OrderRelationship表中存在其他待开票状态的流水号，请检查或联系相关人员!流水号如下：";
            var orderNotFinish = Db.Queryable<TableOrderRelationship>().Where(x => x.Fpqqlsh != Fpqqlsh && x.OrderNo == orderno &&  x.Status == 1).ToList();
            if (orderNotFinish.Count > 0)
            {
                orderNotFinish.ForEach(x =>
                {
                    msg += x.Fpqqlsh + ";";
                });
                return new ResultData<string>() { Success = false, Message =msg};
            }

            // Success means no other serial number holds this OrderNo in Status 1 or 2. Rows in
            // any other status, such as the 0 set when voiding, are ignored.
            return new ResultData<string>() { Success = true};
        }

        /// <summary>
        /// 获取单据预处理原单详细资料
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> GetTableOrderPretreatmentMtDal(string fpqqlsh)
        {
            // No try/catch. First returns null when nothing matches, which gives Success false
            // with a Message naming the serial number.
            var model = Db.Queryable<TableOrderPretreatmentMt>().First(o => o.Fpqqlsh == fpqqlsh);
            if (model==null)
            {
              return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = "该流水号:" + fpqqlsh };
            }
            else
            {
              return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = model };
            }
        }

        /// <summary>
        /// 获取单据预处理原单详细资料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentMt> GetTableOrderPretreatmentMtDal(TableOrderPretreatmentMt model)
        {
            try
            {
                // Unlike the string overload, a missing header still returns Success true with
                // DataModel null, so callers must test DataModel.
                var result = Db.Queryable<TableOrderPretreatmentMt>().First(o => o.Fpqqlsh == model.Fpqqlsh);
                return new ResultData<TableOrderPretreatmentMt>() { Success = true, DataModel = result};
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderPretreatmentMt>() { Success = false, Message = e.Message };

            }
        }

        /// <summary>
        /// 获取单据预处理原单商品资料
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<TableOrderPretreatmentDt> GetTableOrderPretreatmentDtDal(string fpqqlsh)
        {
            try
            {
                // Loads all detail rows for the key and groups them in memory on every listed
                // field. Rows equal in all of them merge into one row whose Tax, TaxAmount, Amount
                // and Num are sums. For example, Num 2 and 3 with TaxAmount 20 and 30 become Num 5
                // and TaxAmount 50.
                var rt = (from a in
                              Db.Queryable<TableOrderPretreatmentDt>().Where(a => a.Fpqqlsh == fpqqlsh).ToList()
                          group a by new { a.HH, a.SortId, a.Fphxz, a.Fpqqlsh, a.Spflbm, a.GoodsId, a.GoodsCode, a.GoodsName, a.GoodsSpec, a.Unit, a.Rate, a.Price, a.TaxPrice, a.Pihao,a.ZeroRateFlag,a.EntId }
                             ).Select(a => new TableOrderPretreatmentDt()
                             {
                                 SortId = a.Key.SortId,
                                 Fphxz = a.Key.Fphxz,
                                 Fpqqlsh = a.Key.Fpqqlsh,
                                 Spflbm = a.Key.Spflbm,
                                 GoodsId = a.Key.GoodsId,
                                 GoodsCode = a.Key.GoodsCode?.Trim(),
                                 GoodsName = a.Key.GoodsName,
                                 GoodsSpec = a.Key.GoodsSpec?.Trim(),
                                 ZeroRateFlag = a.Key.ZeroRateFlag,
                                 Unit = a.Key.Unit,
                                 Rate = a.Key.Rate,
                                 Pihao = a.Key.Pihao,
                                 Price = a.Key.Price,
                                 TaxPrice = a.Key.TaxPrice,
                                 Tax = a.Sum(b => b.Tax),
                                 TaxAmount = a.Sum(b => b.TaxAmount),
                                 Amount = a.Sum(b => b.Amount),
                                 Num = a.Sum(b => b.Num),
                                 KpType = 2,
                                 EntId = a.Key.EntId,
                                 HH = a.Key.HH
                             }).ToList();
                // GoodsCode and GoodsSpec are trimmed after grouping, so values differing only in
                // spaces stay as separate rows. KpType is forced to 2, and columns outside the
                // projection, such as the RAW ones, stay at their defaults.
                return new ResultData<TableOrderPretreatmentDt>() { Success = true, DataList = rt };
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderPretreatmentDt>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 获取单据关系-可开票id列表
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<TableOrderRelationship> GetTableOrderRelationship(string fpqqlsh)
        {
            try
            {
                // Returns every relationship row for the key; an unknown key gives an empty list.
                var tc = Db.Queryable<TableOrderRelationship>().Where(a => a.Fpqqlsh == fpqqlsh).ToList();
                return new ResultData<TableOrderRelationship>() { Success = true, DataList = tc };
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderRelationship>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 尝试修复异常
        /// </summary>
        /// <param name="fpqqlsh">流水号</param>
       /// <param name="fptype">007纸质</param>
        /// <returns></returns>
        public ResultData<string> FixTheException(string fpqqlsh,string fptype)
        {
            try
            {
                // The procedure name is fixed. Only the parameter names change with the database
                // type: "SqlData" uses bare names, and every other type sends the same values with
                // an in_ prefix.
                string Script = "SKFP_EepInvoiceUp";
                if (!string.IsNullOrWhiteSpace(Script))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(Script, new
                        {
                            fpqqlsh = fpqqlsh,
                            fptype = fptype,
                        });
                    }
                    else
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(Script, new
                        {
                            in_fpqqlsh = fpqqlsh,
                            in_fptype = fptype,
                        });
                    }
                }
                // Success means the procedure ran without an exception. How many rows it changed
                // is not checked.
                return new ResultData<string>() { Success = true, Message = "成功" };
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }


        /// <summary>
        /// 商品单位互换
        /// </summary>
        /// <param name="FPQQLSH">流水号</param>
        /// <param name="FPType">007纸质</param>
        /// <returns></returns>
        public ResultData<string> SwitchUnits(string FPQQLSH, string SortId, string FPType, string GoodsName, string GOODSSPEC, string UNIT, string NUM, string PRICE, string UserName)
        {
            try
            {
                // Same dispatch as above with nine values. SortId, NUM and PRICE are sent as
                // strings, not numbers.
                string Script = "SKFP_EepInvoiceDtUp";
                if (!string.IsNullOrWhiteSpace(Script))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(Script, new
                        {
                            fpqqlsh = FPQQLSH,
                            sortid = SortId,
                            fptype = FPType,
                            goodsname = GoodsName,
                            goodsspec = GOODSSPEC,
                            unit = UNIT,
                            num = NUM,
                            price = PRICE,
                            username = UserName
                        });
                    }
                    else
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(Script, new
                        {
                            in_fpqqlsh = FPQQLSH,
                            in_sortid = SortId,
                            in_fptype = FPType,
                            in_goodsname = GoodsName,
                            in_goodsspec = GOODSSPEC,
                            in_unit = UNIT,
                            in_num = NUM,
                            in_price = PRICE,
                            in_username = UserName
                        });
                    }
                }
                return new ResultData<string>() { Success = true, Message = "成功" };
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }
        /// <summary>
        /// 获取可开发票单据(明细)失败，已通过 待开票，开票中的数据
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<TableOrderRelationshipDt> GetTableOrderRelationshipDetail(string fpqqlsh)
        {
            try
            {
                // Returns every relationship-detail row for the key, or an empty list.
                var tc = Db.Queryable<TableOrderRelationshipDt>().Where(a => a.Fpqqlsh == fpqqlsh).ToList();
                return new ResultData<TableOrderRelationshipDt>() { Success = true, DataList = tc };
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderRelationshipDt>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 判断订单是否可开票
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="ids"></param>
        /// <param name="kpType"></param>
        /// <returns></returns>
        public ResultData<TableOrderRelationship> GetTableOrderRelationshipToCheck(string fpqqlsh, List<string> ids, int kpType)
        {
            try
            {
                // Joins relationship rows to their headers on Fpqqlsh. It keeps rows under other
                // serial numbers with Status 2, KpType equal to kpType, header OrderType not
                // "F02", and OrderNo among ids. Only Fpqqlsh and OrderNo are filled in the
                // returned objects. A non-empty list means some ids already have such a row
                // elsewhere.
                var tOr = Db.Queryable<TableOrderRelationship, TableOrderPretreatmentMt>((a, b) => a.Fpqqlsh == b.Fpqqlsh).Where((a, b) => a.Fpqqlsh != fpqqlsh && a.Status == 2 && a.KpType == kpType && b.OrderType!="F02")
                    .In(a => a.OrderNo, ids.ToArray()).Select((a, b) => new TableOrderRelationship() { Fpqqlsh=a.Fpqqlsh, OrderNo=a.OrderNo }).ToList();
                return new ResultData<TableOrderRelationship>() { Success = true, DataList = tOr };
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderRelationship>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 判断订单是否可开票
        /// </summary>
        /// <param name="entId"></param>
        /// <param name="ids"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResultData<TableOrderRelationship> GetTableOrderRelationshipToOrderNoDal(string entId, List<string> ids,int status=1)
        {
            try
            {
                // Finds relationship rows in the given status (default 1) for the order numbers in
                // ids, limited to entId when entId is not blank.
                var tOr = Db.Queryable<TableOrderRelationship>().Where(a => a.Status==status)
                    .WhereIF(!string.IsNullOrWhiteSpace(entId),a=>a.EntId==entId)
                    .In(a => a.OrderNo, ids.ToArray()).ToList();
                // With status 1 and the FirstAuto flag "Y", every found row sends its serial
                // number to Status 0 in three tables, and the caller gets an empty list instead of
                // the rows. For example, ids {A} matching rows under L1 and L2 void both records
                // and return nothing.
                if (status==1 && ModelDataParameter.BaseDataSetup.InvoiceSetup.FirstAuto =="Y" && tOr.Count() > 0)
                {
                    //将重复的编号状态改成0
                    List<string> lshs = new List<string>();
                    // Each row already has Status 1 from the query filter. Its Fpqqlsh is
                    // collected, and repeats appear when one serial number has several matching
                    // rows.
                    tOr.ForEach(x =>
                    {
                        if (x.Status == 1)
                        {
                            x.Status = 0;
                        }
                        lshs.Add(x.Fpqqlsh);
                    });
                    var lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // These updates cover every row under the collected serial numbers, not only
                    // those whose OrderNo is in ids. They run as three separate commands with no
                    // surrounding transaction, and their counts are not checked.
                    Db.Updateable<TableOrderPretreatmentMt>().Where(a => lshs.Contains(a.Fpqqlsh))
                        .SetColumns(a => new TableOrderPretreatmentMt() { Status = 0, Lastmodifytime = lastmodifytime }).ExecuteCommand();
                    Db.Updateable<TableOrderRelationship>().Where(a => lshs.Contains(a.Fpqqlsh))
                        .SetColumns(a => new TableOrderRelationship() { Status = 0, Lastmodifytime = lastmodifytime }).ExecuteCommand();
                    Db.Updateable<TableAutomaticTask>().Where(a=>lshs.Contains(a.Fpqqlsh))
                        .SetColumns(a=>new TableAutomaticTask() { Status=0,Lastmodifytime=lastmodifytime}).ExecuteCommand();
                    return new ResultData<TableOrderRelationship>() { Success = true, DataList = new List<TableOrderRelationship>() };
                }
                return new ResultData<TableOrderRelationship>() { Success = true, DataList = tOr };
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderRelationship>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 判断是否重复订单
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public ResultData<TableOrderRelationship> GetTableOrderRelationshipToCheckOrder(string fpqqlsh, List<string> ids)
        {
            try
            {
                // Returns Status 1 relationship rows under other serial numbers whose OrderNo is
                // among ids. A non-empty list means those orders are already pending in another
                // record.
                var tOr = Db.Queryable<TableOrderRelationship>().Where(a => a.Fpqqlsh != fpqqlsh && a.Status ==1)
                    .In(a => a.OrderNo, ids.ToArray()).ToList();
                return new ResultData<TableOrderRelationship>() { Success = true, DataList = tOr };
            }
            catch (Exception e)
            {
                return new ResultData<TableOrderRelationship>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 作废指定流水号单据预处理数据(汇总表和关系表状态置0)
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public ResultData<string> DltOrderPretreatmentDal(List<string> ids)
        {
            try
            {
                // Voiding sets Status 0 and a fresh Lastmodifytime on headers and relationships
                // for the given serial numbers; the rows themselves are kept.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    var dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (Db.Updateable<TableOrderPretreatmentMt>().Where(a => ids.Contains(a.Fpqqlsh))
                    .SetColumns(a => new TableOrderPretreatmentMt() { Status = 0,Lastmodifytime= dateTime }).ExecuteCommand() <= 0)
                    {
                        throw new Exception("单据状态更新失败");
                    }
                    // Each update must touch at least one row. A list that matches headers but no
                    // relationship rows therefore rolls the header change back too.
                    if (Db.Updateable<TableOrderRelationship>().Where(a => ids.Contains(a.Fpqqlsh))
                    .SetColumns(a => new TableOrderRelationship() { Status=0, Lastmodifytime= dateTime }).ExecuteCommand() <= 0)
                    {
                        throw new Exception("单据关系状态更新失败");
                    }
                });
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage }; 
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 编辑客户信息
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="ghdwmch"></param>
        /// <param name="ghdwsbh"></param>
        /// <param name="dz"></param>
        /// <param name="zh"></param>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public ResultData<string> EditOrderPretreatmentClientDal(string fpqqlsh, string ghdwmch, string ghdwsbh, string dz, string zh, string fplxdm)
        {
            try
            {
                // Maps fplxdm to a display name, and any code not listed keeps this default. The
                // tests are independent and at most one can match; for example, "004" gives
                // "纸质专票".
                var fplx = "电子普票";
                if (fplxdm=="002")
                {
                    fplx= "电子专票";
                }
                if (fplxdm == "004")
                {
                    fplx = "纸质专票";
                }
                if (fplxdm == "005")
                {
                    fplx = "纸质普票五联";
                }
                if (fplxdm == "007")
                {
                    fplx = "纸质普票二联";
                }
                if (fplxdm == "85")
                {
                    fplx = "数电纸质发票(增值税专用发票)";
                }
                if (fplxdm == "86")
                {
                    fplx = "数电纸质发票(普通发票)";
                }
                // Writes the code and its derived name together with Ghdwmch, Ghdwsbh, GhdzAndDh
                // and GhNumber. Success is false when no header matches fpqqlsh.
                var result = Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == fpqqlsh).SetColumns(a => new TableOrderPretreatmentMt()
                {  Ghdwmch = ghdwmch, Ghdwsbh = ghdwsbh, Fplxdm = fplxdm,
                    FpType= fplx,
                    GhdzAndDh=dz,GhNumber=zh
                }).ExecuteCommandHasChange();
                return new ResultData<string>() { Success = result };
            }
            catch (Exception e)
            {

                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 编辑红冲确认单号
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="redConfirmOrder"></param>
        /// <returns></returns>
        public ResultData<string> EditPretreatmentRedConfirmOrderDal(string fpqqlsh, string redConfirmOrder)
        {
            try
            {
                var lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Sets the same two columns as UpdateRedConfirmOrder and follows the same success
                // rule.
                var result = Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == fpqqlsh).SetColumns(a => new TableOrderPretreatmentMt()
                { RedConfirmOrder = redConfirmOrder, Lastmodifytime = lastmodifytime
                }).ExecuteCommandHasChange();
                return new ResultData<string>() { Success = result };
            }
            catch (Exception e)
            {

                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 移除RedConfirmOrder
        /// </summary>
        /// <param name="redConfirmOrder"></param>
        /// <returns></returns>
        public ResultData<string> RemovePretreatmentRedConfirmOrderDal( string redConfirmOrder)
        {
            try
            {
                var lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Clears RedConfirmOrder on every header carrying the given value, so a number
                // shared by several headers is removed from all of them at once.
                var result = Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.RedConfirmOrder == redConfirmOrder).SetColumns(a => new TableOrderPretreatmentMt()
                { RedConfirmOrder = "", Lastmodifytime = lastmodifytime }).ExecuteCommandHasChange();
                return new ResultData<string>() { Success = result };
            }
            catch (Exception e)
            {

                return new ResultData<string>() { Success = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 编辑单据预处理数据
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public ResultData<string> EditOrderPretreatmentDal(TableOrderPretreatmentMt dataModel)
        {
            try
            {
                // Replaces only the header and its detail rows; relationship and old-order tables
                // are untouched. The RAW columns are not refreshed here, so the detail rows are
                // written with whatever values dataModel.OrderDt already carries.
                DbResult<bool> result = Db.Ado.UseTran(() =>
                {
                    #region 步骤1 保存表SKFP_OrderPretreatmentMt保存表SKFP_OrderPretreatmentDt
                    // Both deletions must remove rows and both inserts must report rows. Otherwise
                    // the transaction rolls back and nothing changes.
                    if (Db.Deleteable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand() <= 0)
                    {
                        throw new Exception("错误,原单汇总更新失败");
                    }
                    if (Db.Deleteable<TableOrderPretreatmentDt>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh).ExecuteCommand() <= 0)
                    {
                        throw new Exception("错误,原单明细更新失败");
                    }
                    if (Db.Insertable(dataModel).ExecuteCommand() <= 0)
                        throw new Exception("错误,单据汇总更新失败");

                    if (Db.Insertable(dataModel.OrderDt).ExecuteCommand() <= 0)
                        throw new Exception("错误,单据明细更新失败");

                    #endregion
                });

                // Message is the ErrorMessage from UseTran as it stands; no success text is put in
                // its place.
                return new ResultData<string>() { Success = result.IsSuccess, Message = result.ErrorMessage };
            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = "系统错误" + e.Message };

            }
        }

        /// <summary>
        /// 多税率商品禁用 
        /// </summary>
        /// <returns></returns>
        public ResultData<bool> SaveGoodStatus(string spid, string status)
        {
            try
            {
                // Calls the fixed procedure with spid and status, using the same parameter naming
                // rule per database type as the calls above. Success means only that no exception
                // was raised.
                string Script = "SKFP_EepInvoiceDtUp";
                if (!string.IsNullOrWhiteSpace(Script))
                {
                    if (ModelDataParameter.DataBaseType == "SqlData")
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(Script, new
                        {
                            spid = spid,
                            status = status
                        });
                    }
                    else
                    {
                        Db.Ado.UseStoredProcedure().ExecuteCommand(Script, new
                        {
                            in_spid = spid,
                            in_status = status
                        });
                    }
                }
                return new ResultData<bool>() { Success = true, Message = "成功" };
            }
            catch (Exception e)
            {
                return new ResultData<bool>() { Success = false, Message = e.Message };
            }
        }

    }
}
