/*
 * Generic call result holding a success flag, code, message, paging counts, a timestamp, and
 * either one DataModel or a DataList of type T.
 */
using System;
using System.Collections.Generic;

namespace ZalleTorModel
{
    public class ResultData<T>
    {
        /// <summary>
        /// 请求是否成功
        /// </summary>
        public bool Success { get; set; }
        public string MsgCode { get; set; }
        public string Message { get; set; } = "";
        public int RecordCount { get; set; } = 0;
        /// <summary>
        /// Starts at 1 while RecordCount starts at 0, so an empty result still reports one page.
        /// </summary>
        public int PageCount { get; set; } = 1;
        public DateTime DataTime { get; set; }
        public T DataModel { get; set; }
        public List<T> DataList { get; set; }

    }
}
