/*
 * Fetches invoice file locations (PDF, OFD and XML URLs plus a file name) from one of three
 * invoice APIs chosen by a type string, and writes them back. GetOrderInvoiceFile picks the type
 * from markers in an existing file name and calls QueryInvoiceFileToApiBll. That method maps each
 * API's reply into one ModelInvoiceFile and hands it to SaveOrderInvoiceFileBll. The save goes
 * through the data layer and, on success, drops the cached invoice entry keyed by Fpqqlsh.
 * InvoiceFileSend separately asks the configured API to deliver an invoice by phone or email, and
 * all settings come from the shared ModelDataParameter.BaseDataSetup.
 */
using ApiBwInvoice.Model;
using Newtonsoft.Json.Linq;
using ElsaVik.ApiBw;
using TelriNix.Order;
using ZalleTorModel;
using ZalleTorModel.Invoice;
using ZalleTorModel.Param;
using System;
using System.Linq;

namespace ElsaVik.Invoice
{
    /// <summary>
    /// 发票文件下载相关业务
    /// </summary>
    public class InvoiceFileBll
    {
        /// <summary>
        /// 下载发票文件并保存回写发票表数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<TableOrderInvoice> GetOrderInvoiceFile(TableOrderInvoice model)
        {
            // The configured API type is the default, and a file name containing "Zy_" or "Bw_"
            // overrides it; "Zy_" is checked first, so a name holding both markers resolves to
            // ZyApi.
            string apiType = ModelDataParameter.BaseDataSetup.SystemSetup.ApiType;
            if (!string.IsNullOrWhiteSpace(model.FileName) && model.FileName.Contains("Zy_"))
            {
                apiType = "ZyApi";
            }
            else if (!string.IsNullOrWhiteSpace(model.FileName) && model.FileName.Contains("Bw_"))
            {
                apiType = "BwApi";
            }
            // The type is passed explicitly so the file-name override wins over configuration, and
            // the query also saves the file row and clears the cache before this method copies
            // anything.
            var result = QueryInvoiceFileToApiBll(model.Fpqqlsh, model.Fphm, model.KpTime, model.ApiOrder, apiType);
            if (!result.Success)
            {
                return new ResultData<TableOrderInvoice>() { Success = false, Message = "方法:GetOrderInvoiceFile    保存发票文件地址   错误信息:" + result.Message };
            }
            ModelInvoiceFile dataFile = result.DataModel;
            if (model == null)
            {
                return new ResultData<TableOrderInvoice>() { Success = false, Message = "方法:GetOrderInvoiceFile    保存发票文件地址   错误信息:发票地址读取失败" };
            }
            // All four file fields are overwritten, FileName included, so if the same model is
            // passed again the API is re-chosen from the name the API just returned.
            model.FileUrl = dataFile.PdfUrl;
            model.OfdFilePath = dataFile.OfdUrl;
            model.XmlFilePath = dataFile.XmlUrl;
            model.FileName = dataFile.FileName;
            return new ResultData<TableOrderInvoice>() { Success = true, DataModel = model };
        }

        /// <summary>
        /// 下载发票文件并保存
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="invoiceDate">开票日期</param>
        /// <param name="apiType"></param>
        /// <param name="apiOrder"></param>
        /// <returns></returns>
        public ResultData<ModelInvoiceFile> QueryInvoiceFileToApiBll(string fpqqlsh, string invoiceNo, string invoiceDate, string apiOrder = "",string apiType = "")
        {
            // Only the invoice number is checked here; fpqqlsh, the date and apiOrder may be empty
            // and are passed on as given.
            if (string.IsNullOrWhiteSpace(invoiceNo))
            {
                return new ResultData<ModelInvoiceFile>() { Success = false, Message = "发票号码不能为空" };
            }
            ModelInvoiceFile dataFile = null;
            // An empty or whitespace apiType, including the default "", falls back to the
            // configured type.
            if (string.IsNullOrWhiteSpace(apiType))
            {
                apiType = ModelDataParameter.BaseDataSetup.SystemSetup.ApiType;
            }
            if (apiType == "ZyApi")
            {
                // The ZyApi call takes a TableOrderInvoice rather than plain strings, with the
                // number and date passed through NullToString first.
                TableOrderInvoice invoiceModel = new TableOrderInvoice()
                {
                    Fphm = FunBaseData.NullToString(invoiceNo),
                    KpTime = FunBaseData.NullToString(invoiceDate)
                };
                var result = new ApiInvoiceZy().GetInvoiceFilePath(invoiceModel);
                if (!result.Success)
                {
                    return new ResultData<ModelInvoiceFile>() { Success = false, Message = result.Message };
                }
                // The ZyApi reply keeps the PDF address in FilePath, so its fields are remapped
                // into ModelInvoiceFile along with the caller's fpqqlsh and number.
                dataFile = new ModelInvoiceFile()
                {
                    Fpqqlsh = fpqqlsh,
                    InvoiceNo = invoiceNo,
                    FileName = result.DataModel.FileName,
                    PdfUrl = result.DataModel.FilePath,
                    OfdUrl = result.DataModel.OfdFilePath,
                    XmlUrl = result.DataModel.XmlFilePath,
                };
            }
            else if(apiType == "BwApi")
            {
                var result = new ApiBw.MadeInvoiceBll().ApiQueryInvoiceFile(fpqqlsh, invoiceNo, invoiceDate);
                if (!result.Success)
                {
                    return new ResultData<ModelInvoiceFile>() { Success = false, Message = result.Message };
                }
                // The BwApi call already returns a ModelInvoiceFile, so it is used without
                // remapping.
                dataFile = result.DataModel;
            }
            else if (apiType == "NstApi")
            {
                var result = new ApiInvoiceNst().ApiQueryInvoice(fpqqlsh, invoiceNo,apiOrder);
                if (!result.Success)
                {
                    return new ResultData<ModelInvoiceFile>() { Success = false, Message = result.Message };
                }
                // The NstApi reply is remapped the same way as ZyApi, with FilePath becoming
                // PdfUrl.
                dataFile = new ModelInvoiceFile()
                {
                    Fpqqlsh = fpqqlsh,
                    InvoiceNo = invoiceNo,
                    FileName = result.DataModel.FileName,
                    PdfUrl = result.DataModel.FilePath,
                    OfdUrl = result.DataModel.OfdFilePath,
                    XmlUrl = result.DataModel.XmlFilePath,
                };
            }
            else
            {
                // Any type other than the three exact, case-sensitive strings stops here before
                // anything is saved.
                return new ResultData<ModelInvoiceFile>() { Success = false, Message = "接口类型无效" };
            }
            // A failed save is only logged at debug level, and the method still reports success
            // with the file data, so the result does not show whether the row was written.
            var detailsaveRest = SaveOrderInvoiceFileBll(dataFile);
            if (!detailsaveRest.Success)
            {
                FunLog.Debug("InvoiceFileBll/QueryInvoiceFileToApiBll", "fpqqlsh:" + fpqqlsh + "," + detailsaveRest.Message);
            }
            return new ResultData<ModelInvoiceFile>() { Success = true, DataModel = dataFile };
        }

        /// <summary>
        /// 下载的发票文件读取成功后回写
        /// </summary>
        /// <returns></returns>
        public ResultData<string> SaveOrderInvoiceFileBll(ModelInvoiceFile dataFile)
        {
            var result = new EditOrderInvoiceDal().SaveOrderInvoiceFileDal(dataFile);
            if (result.Success)
            {
                // Cache removal runs only after a successful write, so a failed save leaves any
                // cached entry for this Fpqqlsh in place.
                new CacheInvoiceData().RemoveOrderInvoiceCase(dataFile.Fpqqlsh);
            }
            return  result;
        }

        /// <summary>
        /// 发票文件发送
        /// </summary>
        /// <returns></returns>
        public ResultData<string> InvoiceFileSend(SendInvoiceFileParam paramSend)
        {
            // Unlike the file query, this reads the configured API type directly and takes no
            // override; if the type matches none of the branches, this freshly built result is
            // returned as is.
            ResultData<string> result = new ResultData<string>();
            if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "NstApi")
            {
                ModelNstApideliveryInvoice modApideliveryInvoice = new ModelNstApideliveryInvoice()
                {
                    taxnum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                    invoiceNum = paramSend.invoiceNo,
                    phone = paramSend.phone,
                    mail = paramSend.email,
                };
                result = new ApiInvoiceNst().ApideliveryInvoice(modApideliveryInvoice);
            }
            else if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
            {
                // The caller's fplxdm is converted into the form the ZyApi send call expects
                // before emailing.
                string fplxdm = FunBaseData.GetZyFplxdm(paramSend.fplxdm);
                result = new ApiInvoiceZy().InvoiceSendEmail(paramSend.invoiceNo,fplxdm,paramSend.email);
            }
            else if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "BwApi")
            {
                // The BwApi path sends through a file-creation call that takes both phone and
                // email.
                MadeInvoiceParam paramCreate = new MadeInvoiceParam()
                {
                    Fpqqlsh = paramSend.fpqqlsh,
                    InvoiceNo = paramSend.invoiceNo,
                    Phone = paramSend.phone,
                    Email = paramSend.email
                };
                var resultCreate = new ApiBw.MadeInvoiceBll().ApiCreateInvoiceFile(paramCreate);
                // Only Success and Message are copied from the BwApi result, so any data it
                // returns is dropped.
                result.Success = resultCreate.Success;
                result.Message = resultCreate.Message;
            }
            return result;
        }
    }
}
