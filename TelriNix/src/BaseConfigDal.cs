/*
 * Hands out numbers from a per-type counter stored in TableMaxCode. It reads the counter, then
 * updates it only if it is unchanged, so two callers that read the same counter value cannot both
 * succeed.
 */
using ZalleTorModel;
using SqlSugar;
using System;
using System.Linq;

namespace TelriNix
{
    public class BaseConfigDal : SqlSugarHelper
    {
        /// <summary>
        /// 获取编号
        /// </summary>
        /// <param name="codeType"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public ResultData<int> GetMaxCodeDal(string codeType, int num = 1)
        {
            try
            {
                TableMaxCode tableMax = Db.Queryable<TableMaxCode>().First(o => o.CodeType == codeType);
                if (tableMax == null)
                {
                    return new ResultData<int> { Success = false, Message = "编号读取失败" };
                }
                // The update adds num only while MaxCode still equals the value just read, which
                // is how a concurrent change is detected and the retry below is triggered. A
                // missing counter row returns failure before any update.
                var boolSuccess = Db.Updateable<TableMaxCode>().SetColumns(a => new TableMaxCode { MaxCode = a.MaxCode + num }).Where(a => a.CodeType == codeType && a.MaxCode == tableMax.MaxCode).ExecuteCommandHasChange();
                if (!boolSuccess)
                {
                    // Another caller moved the counter after it was read: read it again.
                    return GetMaxCodeDal(codeType, num);
                }
                // Returns the top of the reserved block with the configured BS text placed in
                // front of it: a read of 41 with num 3 stores 44 and returns int.Parse(BS + "44").
                // A result outside the int range throws into the catch after the counter has
                // already advanced.
                return new ResultData<int> { Success = true, DataModel = int.Parse(ModelDataParameter.BaseDataSetup.InvoiceSetup.BS + (tableMax.MaxCode + num).ToString()) };
            }
            catch (Exception ex)
            {
                return new ResultData<int> { Success = false, Message = "编号获取错误" + ex.Message };
            }
        }
    }
}
