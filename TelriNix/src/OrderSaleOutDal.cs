/*
 * Runs SQL text built by the caller, unchanged and without parameters, and maps the rows to
 * sale-out header or detail models. Each method wraps the rows or the exception message in a
 * ResultData, and none of them throws.
 */
using System;
using System.Linq;
using System.Web;
using ZalleTorModel;

namespace TelriNix
{
    public class OrderSaleOutDal : SqlSugarHelper
    {
        public ResultData<ModelSaleOutMt> GetOrderSaleOutListDal(string sqlStr)
        {
            var dataResult = new ResultData<ModelSaleOutMt>();
            try
            {
                var list = Db.Ado.SqlQuery<ModelSaleOutMt>(sqlStr);

                dataResult.Success = true;
                dataResult.DataList = list;
            }
            catch (Exception e)
            {
                dataResult.Success = false;
                dataResult.Message = e.Message;
            }
          
            return dataResult;
        }
        
        /// <summary>
        /// Same as the overload above, but keeps at most num rows.
        /// </summary>
        public ResultData<ModelSaleOutMt> GetOrderSaleOutListDal(string sqlStr,int num)
        {
            var dataResult = new ResultData<ModelSaleOutMt>();
            try
            {
                // Take runs after SqlQuery has loaded every row, so the database returns the full
                // result and the trimming happens in memory; num of 0 or less gives an empty list.
                var list = Db.Ado.SqlQuery<ModelSaleOutMt>(sqlStr).Take(num).ToList();

                dataResult.Success = true;
                dataResult.DataList = list;
            }
            catch (Exception e)
            {
                dataResult.Success = false;
                dataResult.Message = e.Message;
            }
          
            return dataResult;
        }


        /// <summary>
        /// Detail rows are read through the same pattern, mapped to ModelSaleOutDt.
        /// </summary>
        public ResultData<ModelSaleOutDt> GetOrderSaleOutDtListDal(string sqlStr)
        {
            var dataResult = new ResultData<ModelSaleOutDt>();
            try
            {
                var list = Db.Ado.SqlQuery<ModelSaleOutDt>(sqlStr);

                dataResult.Success = true;
                dataResult.DataList = list;
            }
            catch (Exception e)
            {
                dataResult.Success = false;
                dataResult.Message = e.Message;
            }

            return dataResult;
        }


    }
}
