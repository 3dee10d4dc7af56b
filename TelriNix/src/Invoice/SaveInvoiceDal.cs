/*
 * Saves a red confirmation record and, when its Status is 0, clears RedConfirmOrder on the order
 * header with the same Fpqqlsh, all in one SqlSugar transaction. An existing row gets a partial
 * update and a new one is inserted. Any exception thrown inside the transaction rolls back every
 * step, and its message comes back through the result.
 */
using ZalleTorModel;
using System;
using System.Linq;

namespace TelriNix.Invoice
{
    public class SaveInvoiceDal : SqlSugarHelper
    {
        public ResultData<string> SaveRedConfirmDal(TableInvoiceRedConfirm dataModel)
        {
            try
            {
                var result = Db.UseTran(() =>
                {
                    // InSingle looks the row up by primary key, using ApiOrder as the key value.
                    var confirmModel = Db.Queryable<TableInvoiceRedConfirm>().InSingle(dataModel.ApiOrder);
                    if (confirmModel != null)
                    {
                        // Only ConfirmState, Status and Lastmodifytime are written; other changed
                        // fields in dataModel are not saved on this path.
                        var res = Db.Updateable(dataModel).UpdateColumns(a => new { a.ConfirmState, a.Status, a.Lastmodifytime}).ExecuteCommand();
                        if (res <= 0)
                        {
                            throw new Exception("红字确认单状态更新失败");
                        }
                    }
                    else
                    {
                        var res = Db.Insertable(dataModel).ExecuteCommand();
                        if (res <= 0)
                        {
                            throw new Exception("红字确认单保存失败");
                        }
                    }

                    // If no order header matches Fpqqlsh, zero rows change and the throw rolls
                    // back the confirmation save as well.
                    if (dataModel.Status == 0)
                    {
                        var res2 = Db.Updateable<TableOrderPretreatmentMt>().Where(a => a.Fpqqlsh == dataModel.Fpqqlsh)
                            .SetColumns(a => new TableOrderPretreatmentMt() { RedConfirmOrder = "" }).ExecuteCommand();
                        if (res2 <= 0)
                        {
                            throw new Exception("单据信息更新失败(RedConfirmOrder)");
                        }
                    }
                });
                if (result.IsSuccess)
                {
                    return new ResultData<string>() { Success = true };
                }

                return new ResultData<string>() { Success = false, Message = result.ErrorMessage };
            }
            catch (Exception e)
            {

                return new ResultData<string>() {Success = false,Message = "红字确认单保存错误,"+ e.Message};
            }
        }
    }
}
