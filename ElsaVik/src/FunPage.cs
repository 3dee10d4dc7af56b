/*
 * Pages results in memory and fills ResultData with the record count, the page count and, for
 * lists, the items on the requested page. pageIndex is 1-based.
 */
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElsaVik
{
    public class FunPage
    {
        /// <summary>
        /// 分页
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataList"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static ResultData<T> ToDataPageFun<T>(List<T> dataList, int pageIndex, int pageSize)
        {
            // An empty or null list returns success with an empty DataList and no counts set.
            if (dataList == null || dataList.Count == 0) return new ResultData<T> { Success = true, DataList = new List<T>() };
            ResultData<T> resultData = new ResultData<T> { Success = true, RecordCount = dataList.Count };
            // Rounds up so that a partial last page still counts; 25 records with a pageSize of 10
            // give 3 pages.
            resultData.PageCount = (int)Math.Ceiling((double)resultData.RecordCount / (double)pageSize);
            // With 25 records and a pageSize of 10, pageIndex 3 skips 20 and takes the last 5; an
            // index past the end gives an empty list.
            resultData.DataList = dataList.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return resultData;
        }
        /// <summary>
        /// Computes only the counts from a total it is given and leaves DataList unset.
        /// </summary>
        public static ResultData<string> ToDataPageFun(int Count, int pageIndex, int pageSize)
            => new ResultData<string> { Success = true, RecordCount = Count, PageCount = (int)Math.Ceiling((double)Count / (double)pageSize) };
    }
}
