/*
 * Writes invoice data back through the data layer: issued invoice fields, invoice details, file
 * addresses and red-invoice request records. Each method creates a new data-access object per
 * call. The detail and address saves first stamp status 2 and the current local time onto the
 * passed model. The first three methods log failures at error level.
 */
using TelriNix;
using ZalleTorModel;
using System;
using System.Linq;

namespace ElsaVik.Invoice
{
    /// <summary>
    /// 发票数据相关回写
    /// </summary>
    public class SaveInvoiceData
    {
        /// <summary>
        /// 发票信息回写
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> SaveOrderInvoiceBll(TableOrderInvoice model)
        {
            // On failure the data-layer message is logged with the request and invoice numbers,
            // and the original result is returned unchanged either way.
            var result = new OrderInvoiceDal().SaveMadeInvoiceDataDal(model);
            if (!result.Success)
            {
                FunLog.Error("ApiInvoiceZy/SaveOrderInvoiceFphm", "单号" + model.Fpqqlsh + " 发票号" + model.Fphm + result.Message);
            }
            return result;
        }

        /// <summary>
        /// 发票详情保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> SaveOrderInvoiceDetail(TableOrderInvoice model, string type = "手动")
        {
            // The procedure name stays empty when the procedure list is null, empty or has no
            // entry whose DataType is "ErpOrderUpdate"; only the first matching entry is used.
            string procedureName = "";
            if (ModelDataParameter.BaseDataSetup.ProcedureSetupList != null && ModelDataParameter.BaseDataSetup.ProcedureSetupList.Count > 0)
            {
                var invoicePro = ModelDataParameter.BaseDataSetup.ProcedureSetupList.FirstOrDefault(a => a.DataType == "ErpOrderUpdate");
                if (invoicePro != null)
                {
                    procedureName = invoicePro.ProcedureName;
                }
            }
            // Status and time are set on the caller's model before saving, so they stay changed
            // even if the save fails.
            model.Status = 2;
            model.Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ResultData<string> detailresult = new OrderInvoiceDal().SaveOrderInvoiceDetailDal(model, procedureName, type);
            // On failure the data-layer message is replaced by a fixed one, so the detail appears
            // only in the log.
            if (detailresult.Success)
            {
                return new ResultData<string>() { Success = true };
            }
            else
            {
                FunLog.Error("/SaveOrderInvoiceDetail", model.Fpqqlsh + detailresult.Message);
                return new ResultData<string>() { Success = false, Message = "方法:SaveOrderInvoiceDetail    发票详情保存   错误信息:发票信息回写失败" };
            }
        }

        /// <summary>
        /// 发票地址保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> SaveOrderInvoiceUrl(TableOrderInvoice model)
        {
            // This applies the same stamping as the detail save, but passes no procedure name or
            // save type.
            model.Status = 2;
            model.Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ResultData<string> result = new OrderInvoiceDal().SaveOrderInvoiceUrl(model);
            if (result.Success)
            {
                return new ResultData<string>() { Success = true };
            }
            else
            {
                 FunLog.Error("/SaveOrderInvoiceUrl", model.Fpqqlsh + result.Message);
                return new ResultData<string>() { Success = false, Message = "方法:SaveOrderInvoiceUrl    发票地址保存   错误信息:发票信息回写失败" };
            }
        }

        /// <summary>
        /// 红票申请记录保存
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public ResultData<string> SaveRedConfirmBll(TableInvoiceRedConfirm dataModel)
        {
            // The data-layer result is passed straight through, with no logging.
            var result = new TelriNix.Invoice.SaveInvoiceDal().SaveRedConfirmDal(dataModel);
            return result;
        }
    }
}
