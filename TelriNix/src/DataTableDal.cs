/*
 * Runs SQL text supplied by the caller, either reading the result into a DataTable or executing it
 * as a command, and reports the outcome through ResultData.
 */
using ZalleTorModel;
using System;

namespace TelriNix
{
    public class DataTableDal: SqlSugarHelper
    {
        /// <summary>
        /// 查询datatable
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public ResultData<System.Data.DataTable> QueryTableDal(string sqlStr)
        {
            try
            {
                var dataModel = Db.Ado.GetDataTable(sqlStr);
                return new ResultData<System.Data.DataTable>() { Success = true, DataModel = dataModel };
            }
            catch (Exception ex)
            {
                return new ResultData<System.Data.DataTable>() { Success = false, Message = ex.Message };
            }
        }
        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public ResultData<string> ExecuteSqlStrDal(string sqlStr)
        {
            try
            {
                // The affected-row count is discarded, so Success is true whenever the command
                // runs without an exception, including when it changes nothing.
                Db.Ado.ExecuteCommand(sqlStr);
                return new ResultData<string>() { Success = true };
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
        }
    }
}
