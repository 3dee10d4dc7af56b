/*
 * Reads data for red-confirmation handling. One method looks up an invoice by number, joined to
 * its order header, and the other lists the confirmation records with Status 1 for a Fpqqlsh.
 */
using System;
using System.Linq;
using System.Web;
using ZalleTorModel;
using ZalleTorModel.Invoice;

namespace TelriNix.Order
{
    public class QueryOrderInvoiceDal: SqlSugarHelper
    {
        public ResultData<ModelInvoiceData> GetOrderInvoiceDataDal(string fphm)
        {
            try
            {
                // Joins the order header to its invoice on Fpqqlsh, finds the invoice by its number
                // and keeps only invoice rows with Status 2. Amounts come from the header, and
                // invoice numbers come from the invoice row.
                var list = Db.Queryable<TableOrderPretreatmentMt, TableOrderInvoice>((a, b) => a.Fpqqlsh == b.Fpqqlsh).Where((a, b) => b.Fphm == fphm && b.Status==2)
                    .Select((a, b) => new ModelInvoiceData() { Fpqqlsh = a.Fpqqlsh, InvoiceCode = b.zzfpdm, InvoiceNo = b.Fphm, InvoiceDate = b.KpTime, InvoiceType = b.Fplxdm, TotalAmount = a.Amount, TotalTax=a.Tax, RedConfirmOrder = a.RedConfirmOrder })
                    .ToList();
                // No match is still a success with a null DataModel, so callers must test
                // DataModel as well as Success.
                if (list == null || list.Count == 0)
                {
                    return new ResultData<ModelInvoiceData>() {Success = true, DataModel = null};
                }

                // The query has no ordering, so when several rows match, the one returned is not
                // defined.
                var model = list.First();
                return new ResultData<ModelInvoiceData>() { Success = true, DataModel = model };

            }
            catch (Exception e)
            {
                return new ResultData<ModelInvoiceData>() { Success = false, Message = e.Message };
            }
        }

        public ResultData<TableInvoiceRedConfirm> GetInvoiceRedConfirmDal(string fpqqlsh)
        {
            try
            {
                // An empty list also counts as success; only a database error gives Success false.
                var list = Db.Queryable<TableInvoiceRedConfirm>().Where(a => a.Fpqqlsh==fpqqlsh && a.Status == 1).ToList();

                return new ResultData<TableInvoiceRedConfirm>() { Success = true, DataList = list };

            }
            catch (Exception e)
            {
                return new ResultData<TableInvoiceRedConfirm>() { Success = false, Message = e.Message };
            }
        }

    }
}
