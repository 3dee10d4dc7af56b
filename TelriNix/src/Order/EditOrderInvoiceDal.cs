/*
 * Writes the file name and the PDF, OFD and XML paths from a ModelInvoiceFile onto every invoice
 * row sharing its Fpqqlsh, and succeeds only when at least one row changed.
 */
using System;
using System.Linq;
using System.Web;
using ZalleTorModel;
using ZalleTorModel.Invoice;

namespace TelriNix.Order
{
    public class EditOrderInvoiceDal : SqlSugarHelper
    {
        public ResultData<string> SaveOrderInvoiceFileDal(ModelInvoiceFile dataFile)
        {
            try
            {
                // The filter is Fpqqlsh alone, with no status check, so every invoice row with
                // that value is overwritten.
                var flag = Db.Updateable<TableOrderInvoice>()
                    .Where(a => a.Fpqqlsh == dataFile.Fpqqlsh)
                    .SetColumns(a => new TableOrderInvoice(){ FileName = dataFile.FileName,FilePath = dataFile.PdfUrl,OfdFilePath = dataFile.OfdUrl,XmlFilePath = dataFile.XmlUrl})
                    .ExecuteCommand();
                if (flag > 0)
                    return new ResultData<string>() { Success = true, Message = "保存成功" };
                return new ResultData<string>() { Success = false, Message = "保存失败" };

            }
            catch (Exception e)
            {
                return new ResultData<string>() { Success = false, Message = e.Message };
            }

         
        }
    }
}
