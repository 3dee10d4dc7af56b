/*
 * Forwards invoice-data and red-confirmation lookups to a new QueryOrderInvoiceDal on each call,
 * and adds only error logging on the way back.
 */
using TelriNix.Order;
using ZalleTorModel;
using ZalleTorModel.Invoice;

namespace ElsaVik.Order
{
    /// <summary>
    /// Logs failed reads and returns the result unchanged, so callers must still check Success.
    /// </summary>
    public  class OrderInvoiceBll
    {
        public ResultData<ModelInvoiceData> GetOrderInvoiceDataBll(string fphm)
        {
             // A new data-access object is made per call, so the two lookups share no state.
             ResultData<ModelInvoiceData> re = new QueryOrderInvoiceDal().GetOrderInvoiceDataDal(fphm);
            if (!re.Success)
            {
                FunLog.Error("OrderInvoiceBll/GetOrderInvoiceDataBll", "单据发票信息读取错误" + re.Message);
            }
            return re;
        }

        public ResultData<TableInvoiceRedConfirm> GetInvoiceRedConfirmBll(string fpqqlsh)
        {
            ResultData<TableInvoiceRedConfirm> re = new QueryOrderInvoiceDal().GetInvoiceRedConfirmDal(fpqqlsh);
            if (!re.Success)
            {
                // The log text matches the invoice-data read, and only the source tag tells the
                // two failures apart.
                FunLog.Error("OrderInvoiceBll/GetInvoiceRedConfirmBll", "单据发票信息读取错误" + re.Message);
            }
            return re;
        }
    }
}
