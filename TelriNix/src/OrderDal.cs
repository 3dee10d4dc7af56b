using SqlSugar;
using System.Collections.Generic;
using System.Linq;
using ZalleTorModel;

namespace TelriNix
{
    /// <summary>
    /// 待开票订单
    /// </summary>
    public class OrderDal : SqlSugarHelper
    {
        /// <summary>
        /// 按订单编号读取待开票订单(销售出库单 SaleOutMt)
        /// </summary>
        /// <param name="reqOrderIds"></param>
        /// <returns></returns>
        public List<ModelTask> GetWaitOrderListByOrderIds(List<OrderMtWaitInvoice> reqOrderIds)
        {
            // The source is the configured SaleOutMt view or SQL text, as in BllOrderSaleOut. No
            // setting or no order numbers gives an empty list; database errors reach the caller.
            var setup = ModelDataParameter.BaseDataSetup.ProcedureSetupList?.FirstOrDefault(a => a.DataType == "SaleOutMt");
            if (setup == null || reqOrderIds.Count == 0)
            {
                return new List<ModelTask>();
            }
            var source = setup.ProcedureName.Replace("\r", "").Replace("\n ", "");
            if (setup.SqlType == "SqlText")
            {
                source = "(" + source + ")";
            }
            var param = reqOrderIds.Select((a, i) => new SugarParameter("@o" + i, a.OrderNo)).ToArray();
            var sqlStr = "select * from " + source + " b where b.OrderNo in (" + string.Join(",", reqOrderIds.Select((a, i) => "@o" + i)) + ")";
            return Db.Ado.SqlQuery<ModelSaleOutMt>(sqlStr, param).Select(a => new ModelTask
            {
                EntId = a.EntId,
                OrderNo = a.OrderNo,
                OrderType = a.OrderType,
                BusinessId = a.BusinessId,
                Fplxdm = a.Fplxdm,
                SaleOutMt = a
            }).ToList();
        }
    }
}
