/*
 * Reads the goods view and manages per-company goods invoicing policy rows, with each method
 * catching exceptions and returning ResultData. Policy rows are identified by EntId together with
 * GoodsId. Saving replaces any existing row for that pair inside a transaction. Status edits and
 * deletes target the same pair and report failure when nothing matched.
 */
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelriNix
{
    public class GoodsDal : SqlSugarHelper
    {
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelGoodsDoc> GetGoodsList()
        {
            try
            {
                // Reads every row of the view with no filter; columns map to ModelGoodsDoc
                // properties by name.
                string sqlstr = "select * from view_skfp_goodsdoc";
                List<ModelGoodsDoc> modelList = Db.Ado.SqlQuery<ModelGoodsDoc>(sqlstr, null);
                return new ResultData<ModelGoodsDoc> { Success = true, DataList = modelList};
            }
            catch (Exception ex)
            {
                return new ResultData<ModelGoodsDoc> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 查询商品开票口径
        /// </summary>
        /// <returns></returns>
        public ResultData<TableGoodsRatePolicy> GetGoodsRatePolicyListDal(string entId, int status = 99)
        {
            try
            {
                // A status of 99, the default, turns off the status filter, and a blank entId
                // turns off the company filter, so GetGoodsRatePolicyListDal(null) returns every
                // policy row.
                List<TableGoodsRatePolicy> modelList = Db.Queryable<TableGoodsRatePolicy>().WhereIF(!string.IsNullOrWhiteSpace(entId), a=>a.EntId== entId)
                    .WhereIF(status != 99, a=> a.Status== status).ToList();
                return new ResultData<TableGoodsRatePolicy> { Success = true, DataList = modelList };
            }
            catch (Exception ex)
            {
                return new ResultData<TableGoodsRatePolicy> { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 保存商品开票口径
        /// </summary>
        /// <param name="parmt"></param>
        /// <returns></returns>
        public ResultData<string> SaveGoodsRatePolicyDal(TableGoodsRatePolicy parmt)
        {
            try
            {
                // num is shared by the delete and the insert inside the transaction body and holds
                // counts only for the zero checks.
                int num = 0;
                var transtemp = Db.Ado.UseTran(() =>
                {
                    // Replaces by delete then insert: a row for this GoodsId and EntId is deleted
                    // first, and a delete count of zero throws so the transaction rolls back
                    // before any insert. If the insert writes nothing, the throw also undoes the
                    // delete, leaving the old row in place.
                    TableGoodsRatePolicy tableRate = Db.Queryable<TableGoodsRatePolicy>().Where(a=>a.GoodsId ==parmt.GoodsId && a.EntId == parmt.EntId).First();
                    if (tableRate != null)
                    {
                        num = Db.Deleteable<TableGoodsRatePolicy>().Where(a=>a.GoodsId == parmt.GoodsId && a.EntId ==parmt.EntId).ExecuteCommand();
                        if(num <= 0)
                        {
                            throw new Exception("数据更新失败");
                        }
                    }
                    num = Db.Insertable(parmt).ExecuteCommand();
                    if (num <= 0)
                    {
                        throw new Exception("数据保存失败");
                    }
                });
                // On success, ErrorMessage is replaced with a success text so the caller always
                // reads its message from one field. On failure, it keeps the text of the exception
                // thrown inside the body.
                if (transtemp.IsSuccess)
                {
                    transtemp.ErrorMessage = "保存成功";
                }
                return new ResultData<string> { Success = transtemp.IsSuccess, Message = transtemp.ErrorMessage };
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = "系统错误" + ex.Message };
            }
        }
        /// <summary>
        /// 修改开票口径状态
        /// </summary>
        /// <param name="entId"></param>
        /// <param name="goodsId"></param>
        /// <param name="status"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public ResultData<string> EditGoodsRatePolicyStatusDal(string entId, string goodsId,int status,string dateTime)
        { 
            try
            {
                // Sets Status and Lastmodifytime for the EntId and GoodsId pair; an unmatched pair
                // returns Success false rather than an error.
                if (!Db.Updateable<TableGoodsRatePolicy>().Where(a=>a.EntId== entId && a.GoodsId== goodsId)
                    .SetColumns(a=>new TableGoodsRatePolicy{ Status= status,Lastmodifytime= dateTime }).ExecuteCommandHasChange())
                {
                    return new ResultData<string> { Success = false, Message ="失败"};
                }
                else
                {
                    return new ResultData<string> { Success = true, Message ="成功"};
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = "系统错误" + ex.Message };
            }
        }
        /// <summary>
        /// 删除开票口径
        /// </summary>
        /// <param name="entId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ResultData<string> DltGoodsRatePolicyDal(string entId, string goodsId)
        {
            try
            {
                // A hard delete, unlike the Status-based task removal in AutomaticInvoiceDal. Zero
                // rows deleted, as for an unknown pair, returns Success false.
                if (!(Db.Deleteable<TableGoodsRatePolicy>().Where(a => a.EntId == entId && a.GoodsId == goodsId)
                    .ExecuteCommand() > 0))
                {
                    return new ResultData<string> { Success = false, Message = "失败" };
                }
                else
                {
                    return new ResultData<string> { Success = true, Message = "成功" };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string> { Success = false, Message = "系统错误" + ex.Message };
            }
        }
    }
}
