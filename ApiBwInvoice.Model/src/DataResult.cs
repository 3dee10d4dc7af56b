/*
 * Wraps a result: success flag, code and message defaulting to empty, plus one T or a list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    public class DataResult<T>
    {
        public bool Success { get; set; }

        public string MsgCode { get; set; } = "";

        public string Message { get; set; } = "";

        public T DataModel { get; set; }

        public List<T> DataList { get; set; }
    }
}
