/*
 * Downloads, stores, converts, prints, uploads and removes invoice files and program update files
 * for a desktop client. Failures come back as ResultData objects with Success and Message set, not
 * as exceptions. Public entry points load an invoice record, build a local file name and folder,
 * and call HttpDownloadFile, which either does a plain HTTP GET or, depending on
 * SystemSetup.DownFlog, fetches Base64 content from ApiInvoiceZy. Printing runs PrintInvoice →
 * OfdFileToPdf (only for OFD) → PdfPrint, which splits the PDF into one-page temporary files and
 * passes each to Print for paper size, margins and scaling. All settings come from the shared
 * ModelDataParameter.BaseDataSetup, and folder pickers use WinForms dialogs, which need an STA
 * thread such as the UI thread.
 */
using ApiZyInvoice;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Spire.Pdf;
using Spire.Pdf.Conversion;
using TelriNix;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ElsaVik
{
    /// <summary>
    /// Holds no fields. Every method reads its settings from ModelDataParameter.BaseDataSetup and
    /// creates its own helpers per call, so separate instances behave the same and nothing needs to
    /// be set up before the first call.
    /// </summary>
    public class FunFiles
    {
        /// <summary>
        /// 获取文件系统
        /// </summary>
        /// <returns></returns>
        public ResultData<string> GetRegristSetupFun()
        {
            // Reads the whole SKControl text file in the application base directory. A missing
            // file or a read error is logged and returned as a failed result that carries the
            // exception text.
            try
            {
                string strres = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "/SKControl");
                return new ResultData<string> { Success = true, DataModel = strres };
            }
            catch (Exception ex)
            {
                FunLog.Error("FunFiles/GetRegristSetup", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:GetRegristSetupFun 读取程序注册文件 错误信息:" + ex.Message
                };
            }
        }

        /// <summary>
        /// 修改文件系统
        /// </summary>
        /// <param name="strRes"></param>
        /// <returns></returns>
        public ResultData<string> SetRegristSetupFun(string strRes)
        {
            // Replaces the whole SKControl file with strRes, creating it if it is missing. The
            // success message only asks about a restart; nothing here restarts the program.
            try
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "/SKControl", strRes);
                return new ResultData<string>
                {
                    Success = true,
                    Message = "修改成功,是否重新启动"
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("FunFiles/EditRegristSetup", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:SetRegristSetupFun 更新程序注册信息 错误信息:" + ex.Message
                };
            }
        }

        /// <summary>
        /// 删除本地发票文件
        /// </summary>
        public static void DltInvoiceFileDown()
        {
            try
            {
                // Only files directly inside FileDown/FilePrint are removed; subfolders and their
                // contents stay. A missing folder makes GetFiles throw, and that is only logged.
                DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "FileDown/FilePrint/");
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo file in files)
                {
                    // A file that cannot be deleted, for example because another process still has
                    // it open, throws out of the loop, so the files after it in the listing stay
                    // until the next call.
                    file.Delete();
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("ElsaVik/DltInvoiceFileDown", ex.Message);
            }
        }
        public static void DltHisFile(string filePath,int day)
        {
            try
            {
                // filePath is relative to the base directory, so "Log" gives <base>Log/. Only
                // top-level files are checked.
                DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory +filePath+"/");
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo file in files)
                {
                    // Deletes files created before now minus day days. With day 7, a file created
                    // eight days ago is removed and one created yesterday stays; day 0 removes
                    // everything created before this moment. CreationTime is used, so a file
                    // copied in recently counts as new even if its content is older.
                    if (file.CreationTime< DateTime.Now.AddDays(0-day))
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, including a missing folder, stops the sweep and is only logged. The
                // caller never learns of it because the method returns nothing.
                FunLog.Error("FunFiles/DltHisFile", ex.Message);
            }
        }
        /// <summary>
        /// 下载进项发票文件
        /// </summary>
        public ResultData<string> DownloadJXFile(ModelOrderPretreatmentJxMt parmt, string newPath, string fileType)
        {
            // Picks the address stored on parmt for the requested format. Any fileType other than
            // "PDF", "OFD" or "XML" leaves it empty; in the API download mode the address is not
            // used anyway.
            string filePath = "";
            switch (fileType)
            {
                case "PDF":
                    filePath = parmt.pdfurl;
                    break;
                case "OFD":
                    filePath = parmt.ofdurl;
                    break;
                case "XML":
                    filePath = parmt.xmlurl;
                    break;
            }
            // The target is newPath\<Fphm>.<fileType>, except that XML content is stored as
            // <Fphm>.zip. fileType keeps its case, so "PDF" gives "<Fphm>.PDF". IsJX stays false,
            // so in the API download mode the regular invoice lookup is used, with no kpDate.
            return HttpDownloadFile(filePath, newPath + "\\" + parmt.Fphm + "." + (fileType == "XML" ? "zip" : fileType), parmt.Fphm);
        }

        /// <summary>
        /// 根据类型格式获取对应的发票文件
        /// </summary>
        /// <param name="parmt"></param>
        /// <param name="businessName"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public ResultData<ModelFile> GetInvoiceFileToExtension(TableOrderInvoice parmt, string path, string businessName, string ywy, string fileType)
        {
            string filePath = "";
            switch (fileType)
            {
                case "PDF":
                    filePath = parmt.FilePath;
                    break;
                case "OFD":
                    filePath = parmt.OfdFilePath;
                    break;
                case "XML":
                    filePath = parmt.XmlFilePath;
                    break;
            }
            // When the record has no address for this format, the record is reloaded through
            // InvoiceFileBll and the same selection runs once more. If the address is still empty,
            // the method fails before touching the disk.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                ResultData<TableOrderInvoice> record = new Invoice.InvoiceFileBll().GetOrderInvoiceFile(parmt);
                if (!record.Success)
                {
                    return new ResultData<ModelFile>()
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFileToExtension 根据选择类型下载文件 错误信息:" + record.Message
                    };
                }
                // From here on parmt is the reloaded record, so the Fphm used in the file name
                // below comes from it.
                parmt = record.DataModel;
                switch (fileType)
                {
                    case "PDF":
                        filePath = parmt.FilePath;
                        break;
                    case "OFD":
                        filePath = parmt.OfdFilePath;
                        break;
                    case "XML":
                        filePath = parmt.XmlFilePath;
                        break;
                }
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    return new ResultData<ModelFile>()
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFileToExtension 根据选择类型下载文件 错误信息:发票文件地址读取失败"
                    };
                }
            }
            // Printer name and paper size are copied in so the returned ModelFile can be passed
            // straight to PrintInvoice.
            ModelFile model = new ModelFile()
            {
                PrinterName = ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName,
                PaperSize = ModelDataParameter.BaseDataSetup.PrintSetup.PaperSize,
                Extension = "." + fileType.ToLower()
            };
            // XML content is saved with a .zip extension, the same rule DownloadJXFile uses.
            if (fileType == "XML")
            {
                model.Extension = ".zip";
            }
            // Null or blank name parts become empty strings and are then trimmed. For example,
            // businessName " ShopA ", ywy null, Fphm "001" and fileType "PDF" give
            // "ShopA__001.pdf".
            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
            }
            businessName = businessName.Trim();
            if (string.IsNullOrWhiteSpace(ywy))
            {
                ywy = "";
            }
            ywy = ywy.Trim();
            model.FileName = businessName + "_" + ywy + "_" + parmt.Fphm + model.Extension;
            //获取本地文件路径
            model.FilePath = AppDomain.CurrentDomain.BaseDirectory + "/FileDown/FileInvoice/" + model.FileName;
            //检测发票文件是否存在
            ResultData<string> recordHttpDownloadFile;
            // A caller-supplied folder replaces the default FileDown/FileInvoice location, and '*'
            // is removed from the name only in this case. The folder must already exist, because
            // neither this method nor HttpDownloadFile creates it.
            if (!string.IsNullOrWhiteSpace(path))
            {
                model.FilePath = path + "/" + model.FileName.Replace("*", "");
            }
            // An existing file at the target path is reused as it is, whatever its size. Only a
            // missing file starts a download.
            if (!File.Exists(model.FilePath))
            {
                recordHttpDownloadFile = HttpDownloadFile(filePath, model.FilePath, parmt.Fphm);
                if (!recordHttpDownloadFile.Success)
                {
                    return new ResultData<ModelFile>()
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFileToExtension 根据选择类型下载文件 错误信息:" + recordHttpDownloadFile.Message
                    };
                }
                // A successful download result is not enough: the file must also exist afterwards,
                // or the call fails.
                if (!File.Exists(model.FilePath))
                {
                    return new ResultData<ModelFile>()
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFileToExtension 根据选择类型下载文件 错误信息:发票文件读取失败"
                    };
                }
            }
            return new ResultData<ModelFile>()
            {
                Success = true,
                DataModel = model
            };
        }

        #region OLD 根据发票信息获取对应的发票文件(包括http文件和转换为ofd/xml/pdf格式的本地文件)

        /// <summary>
        /// 根据发票信息获取对应的发票文件(PDF文件)
        /// </summary>
        /// <param name="parmt"></param>
        /// <param name="businessName"></param>
        /// <returns></returns>
        private ResultData<ModelFile> GetInvoiceFile(TableOrderInvoice parmt, string path = "", string businessName = "")
        {
            // Builds a Zy_ PDF name for the invoice, picks either the default download folder or a
            // dated subfolder of path, and downloads parmt.FilePath there unless a non-empty copy
            // already exists.
            ModelFile model = new ModelFile();
            model.PrinterName = ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName;
            model.PaperSize = ModelDataParameter.BaseDataSetup.PrintSetup.PaperSize;
            model.Extension = Path.GetExtension(parmt.FileName);
            model.FileName = FunBaseData.NullToString(parmt.FileName);
            // The businessName argument is replaced by the record's own BusinessName, trimmed, so
            // the file name always carries the record value; a null BusinessName gives an empty
            // segment.
            businessName = parmt.BusinessName?.ToString().Trim();
            if (string.IsNullOrWhiteSpace(model.FileName))
            {
                model.FileName = "Zy_" + DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + businessName + "_" + parmt.Fphm + ".pdf";
            }
            if (!model.FileName.Contains("Zy_"))
            {
                model.FileName = DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + businessName + "_" + parmt.Fphm + ".pdf";
            }
            // After the branches above, the name is always Zy_<KpTime as
            // yyyyMMdd>_<businessName>_<Fphm>.pdf. DateTime.Parse throws on an unreadable KpTime;
            // that exception is not caught in this method and reaches the caller.
            model.FileName = "Zy_" + DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + businessName + "_" + parmt.Fphm + ".pdf";
            // Without a path, the file goes to FileDown/FileInvoice under the base directory. With
            // a path, it goes to <path>/<today as yyyyMMdd>/, which is created on demand. '*' is
            // removed from the name in both cases.
            if (string.IsNullOrWhiteSpace(path))
            {
                model.FilePath = AppDomain.CurrentDomain.BaseDirectory + "FileDown/FileInvoice/" + model.FileName.Replace("*", "");
            }
            else
            {
                var newpath = path + "/" + DateTime.Now.ToString("yyyyMMdd") + "/";
                if (!Directory.Exists(newpath))
                {
                    Directory.CreateDirectory(newpath);
                }
                model.FilePath = newpath + model.FileName.Replace("*", "");
            }
            // Reuse requires a file longer than zero bytes, so a zero-byte file is downloaded
            // again.
            if (File.Exists(model.FilePath) && new FileInfo(model.FilePath).Length > 0)
            {
                return new ResultData<ModelFile>
                {
                    Success = true,
                    DataModel = model
                };
            }
            ResultData<string> recordSatuns = new ResultData<string>();
            // The name always contains "Zy_" at this point, so the HttpDownloadFile branch is the
            // one taken. It receives the record's FilePath address and Fphm, with kpDate left
            // null.
            if (model.FileName.Contains("Zy_"))
            {
                recordSatuns = HttpDownloadFile(parmt.FilePath, model.FilePath, parmt.Fphm);
            }
            else
            {
                recordSatuns = DownloadFile(parmt.FilePath, model.FilePath);
            }
            if (!recordSatuns.Success)
            {
                return new ResultData<ModelFile>
                {
                    Success = false,
                    Message = "方法:GetInvoiceFile 读取发票文件 错误信息:" + recordSatuns.Message
                };
            }
            // The download result alone is not trusted; the file must exist on disk as well.
            if (!File.Exists(model.FilePath))
            {
                return new ResultData<ModelFile>
                {
                    Success = false,
                    Message = "方法:GetInvoiceFile 读取发票文件 错误信息:发票文件读取失败"
                };
            }
            return new ResultData<ModelFile>
            {
                Success = true,
                DataModel = model
            };
        }

        /// <summary>
        /// 初始化OFD对象
        /// </summary>
        /// <param name="parmt"></param>
        /// <param name="path"></param>
        /// <param name="businessName"></param>
        /// <returns></returns>
        private ResultData<ModelFile> GetInvoiceOFDFile(TableOrderInvoice parmt, string path = "", string businessName = "")
        {
            // Builds the same Zy_…pdf name as GetInvoiceFile. Extension comes from OfdFilePath,
            // while the download below uses parmt.FilePath.
            ModelFile model = new ModelFile()
            {
                PrinterName = ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName,
                PaperSize = ModelDataParameter.BaseDataSetup.PrintSetup.PaperSize,
                Extension = Path.GetExtension(parmt.OfdFilePath),
                FileName = FunBaseData.NullToString(parmt.FileName)
            };
            businessName = parmt.BusinessName?.ToString().Trim();
            if (string.IsNullOrWhiteSpace(model.FileName))
            {
                model.FileName = "Zy_" + DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + businessName + "_" + parmt.Fphm + ".pdf";
            }
            if (!model.FileName.Contains("Zy_"))
            {
                model.FileName = DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + businessName + "_" + parmt.Fphm + ".pdf";
            }
            model.FileName = "Zy_" + DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + businessName + "_" + parmt.Fphm + ".pdf";
            if (string.IsNullOrWhiteSpace(path))
            {
                model.FilePath = AppDomain.CurrentDomain.BaseDirectory + "FileDown/FileInvoice/" + model.FileName;
            }
            else
            {
                // Here the dated folder <path>/<yyyyMMdd>/ is not created and '*' is kept in the
                // name, so the download can only succeed when that folder already exists.
                model.FilePath = path + "/" + DateTime.Now.ToString("yyyyMMdd") + "/" + model.FileName;
            }
            // Any existing file counts, including an empty one.
            if (File.Exists(model.FilePath))
            {
                return new ResultData<ModelFile>
                {
                    Success = true,
                    DataModel = model
                };
            }
            ResultData<string> recordSatuns = new ResultData<string>();
            if (model.FileName.Contains("Zy_"))
            {
                recordSatuns = HttpDownloadFile(parmt.FilePath, model.FilePath, parmt.Fphm);
            }
            else
            {
                recordSatuns = DownloadFile(parmt.FilePath, model.FilePath);
            }
            if (!recordSatuns.Success)
            {
                return new ResultData<ModelFile>
                {
                    Success = false,
                    Message = "方法:GetInvoiceFile 读取发票文件 错误信息:" + recordSatuns.Message
                };
            }
            if (!File.Exists(model.FilePath))
            {
                return new ResultData<ModelFile>
                {
                    Success = false,
                    Message = "方法:GetInvoiceFile 读取发票文件 错误信息:发票文件读取失败"
                };
            }
            return new ResultData<ModelFile>
            {
                Success = true,
                DataModel = model
            };
        }

        /// <summary>
        /// 发票文件打印(HTTP文件可转换为本地文件格式下载)
        /// </summary>
        /// <param name="parmt"></param>
        /// <param name="businessName"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private ResultData<ModelFile> GetInvoiceFile1111111(TableOrderInvoice parmt, string path = "", string businessName = "", string fileType = "PDF")
        {
            // Works with two files under FileDown/FileInvoice. The source file keeps the extension
            // of parmt.FileName, and the target uses the extension of the requested fileType, e.g.
            // ".ofd" for "OFD".
            ModelFile model = new ModelFile()
            {
                PrinterName = ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName,
                PaperSize = ModelDataParameter.BaseDataSetup.PrintSetup.PaperSize,
                Extension = Path.GetExtension(parmt.FileName),
                FileName = FunBaseData.NullToString(parmt.FileName),
                NewExtension = ("." + fileType.ToLower()),
            };
            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
            }
            businessName = businessName.Trim();
            // An empty stored name, or one containing "Zy_", adds the Zy_ prefix to businessName,
            // and that prefix then picks the download route below. For example, businessName
            // "Shop" with an empty FileName gives "Zy_Shop_<yyyyMMdd>_<Fphm>" followed by the
            // source extension.
            if (string.IsNullOrWhiteSpace(model.FileName) || model.FileName.Contains("Zy_"))
            {
                businessName = "Zy_" + businessName;
            }
            model.FileName = businessName + "_" + DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + parmt.Fphm + model.Extension;
            model.FilePath = AppDomain.CurrentDomain.BaseDirectory + "FileDown/FileInvoice/" + model.FileName;
            model.NewFileName = businessName + "_" + DateTime.Parse(parmt.KpTime).ToString("yyyyMMdd") + "_" + parmt.Fphm + model.NewExtension;
            model.NewFilePath = AppDomain.CurrentDomain.BaseDirectory + "FileDown/FileInvoice/" + model.NewFileName;
            //检测发票文件是否存在
            if (!File.Exists(model.FilePath))
            {
                ResultData<string> recordSatuns = new ResultData<string>();
                if (model.FileName.Contains("Zy_"))
                {
                    recordSatuns = HttpDownloadFile(parmt.FilePath, model.FilePath, parmt.Fphm);
                }
                else
                {
                    recordSatuns = DownloadFile(parmt.FilePath, model.FilePath);
                }
                if (!recordSatuns.Success)
                {
                    return new ResultData<ModelFile>
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFile1111111 读取发票文件 错误信息:" + recordSatuns.Message
                    };
                }
                if (!File.Exists(model.FilePath))
                {
                    return new ResultData<ModelFile>
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFile1111111 读取发票文件 错误信息:发票文件读取失败"
                    };
                }
            }
            // Conversion runs only when the two extensions differ, and the comparison is
            // case-sensitive. When they match, NewFileName equals FileName, so NewFilePath is the
            // downloaded file itself.
            if (model.Extension != model.NewExtension)
            {
                ResultData<string> recordNewPDF = EditFileFormat(model);
                if (!recordNewPDF.Success)
                {
                    return new ResultData<ModelFile>
                    {
                        Success = false,
                        Message = "方法:GetInvoiceFile1111111 读取发票文件 错误信息:文件格式转换错误"
                    };
                }
            }
            // With a path, the target-format file is copied to <path>/<NewFileName>, overwriting
            // any existing copy, and FilePath is changed to point at that copy.
            if (!string.IsNullOrWhiteSpace(path))
            {
                path += "/" + model.NewFileName;
                FileInfo fileInfo = new FileInfo(model.NewFilePath);
                if (fileInfo.Exists)
                {
                    fileInfo.CopyTo(path, true);
                }
                model.FilePath = path;
            }
            return new ResultData<ModelFile>
            {
                Success = true,
                DataModel = model
            };
        }

        #endregion

        #region 打印方法

        /// <summary>
        /// 小票打印
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> PrintZP(string fpqqlsh, bool IsLSH)
        {
            // Loads the invoice by fpqqlsh, passing IsLSH through unchanged. When the ewm value is
            // null or empty, it is filled from EWMHelper, whose Message carries the value; if that
            // call fails, nothing is printed.
            ResultData<InvoiceModel> record = new BllOrderInvoice().Queryinvoice(fpqqlsh, IsLSH);
            if (record.DataModel.ewm == null || record.DataModel.ewm == "")
            {
                ResultData<string> resultData = new BllOrderPretreatment().EWMHelper(fpqqlsh);
                if (resultData.Success)
                {
                    record.DataModel.ewm = resultData.Message;
                }
                else
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "接口数据库都没有找到对应二维码数据!发票号码:" + fpqqlsh
                    };
                }

            }

            // The record then goes to PrintInvoiceHelper, and its outcome is turned into a
            // user-facing message.
            var result = new PrintInvoiceHelper().Print(record.DataModel, true);
            if (result.Success)
            {
                return new ResultData<string> { Success = true, Message = "操作成功,正在打印" };
            }
            else
            {
                return new ResultData<string> { Success = false, Message = "操作失败,原因:" + result.Message };
            }
        }

        /// <summary>
        /// 发票文件打印
        /// </summary>
        /// <param name="frmOrder">订单表的表示发票信息</param>
        /// <returns></returns>
        public ResultData<string> FunPrintInvoiceFile(string fpqqlsh, bool PrintMultipleCopies = false)
        {
            // Any exception in the lookup, download or printing steps is logged and returned as a
            // failure. This includes a PrintNum that is not an integer and an unreadable KpTime.
            try
            {
                //读取发票信息
                TableOrderInvoice modelOrderInvoice = new Invoice.CacheInvoiceData().GetModelOrderInvoiceCase(fpqqlsh);
                if (modelOrderInvoice == null)
                {
                    FunLog.Error("FunPrintInvoiceFile", "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:打印错误,发票信息读取失败");
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:打印错误,发票信息读取失败"
                    };
                }
                //读取发票文件
                ResultData<ModelFile> recordInvoiceFile = GetInvoiceFile(modelOrderInvoice);
                // The file is fetched through GetInvoiceFile with no path, so it lands in
                // FileDown/FileInvoice and is reused when a non-empty copy already exists there.
                if (!recordInvoiceFile.Success)
                {
                    FunLog.Error("FunPrintInvoiceFile", "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:" + recordInvoiceFile.Message);
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:" + recordInvoiceFile.Message
                    };
                }
                ////发票文件打印
                ResultData<string> record = new ResultData<string>();
                // With PrintMultipleCopies, the whole file is printed PrintNum times, each copy
                // page by page. The first failing copy stops the loop, leaving earlier copies
                // printed. SetPrintStatus runs only after every copy succeeded, and its result is
                // not checked. A PrintNum of 0 prints nothing but still reaches the status update.
                if (PrintMultipleCopies)//设置打印份数
                {
                    int printNum = int.Parse(ModelDataParameter.BaseDataSetup.PrintSetup.PrintNum);
                    for (int i = 0; i < printNum; i++)
                    {
                        record = PrintInvoice(recordInvoiceFile.DataModel);
                        if (!record.Success)
                        {
                            return new ResultData<string>
                            {
                                Success = false,
                                Message = "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:发票号:" + modelOrderInvoice.Fphm + "打印失败:" + record.Message
                            };
                        }
                    }
                }
                else
                {
                    record = PrintInvoice(recordInvoiceFile.DataModel);
                    if (!record.Success)
                    {
                        return new ResultData<string>
                        {
                            Success = false,
                            Message = "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:发票号:" + modelOrderInvoice.Fphm + "打印失败:" + record.Message
                        };
                    }
                }
                //更新发票打印状态
                new BllOrderInvoice().SetPrintStatus(fpqqlsh);

                return new ResultData<string>
                {
                    Success = true,
                    Message = "发票号:" + modelOrderInvoice.Fphm + " 打印成功"
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("FunPrintInvoiceFile", "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:" + ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunPrintInvoiceFile 发票打印/上传服务器 错误信息:" + ex.Message
                };
            }
        }

        /// <summary>
        /// 进项发票的打印或导出
        /// </summary>
        /// <param name="FileDc"></param>
        /// <param name="Type"> 下载/打印/导出</param>
        /// <returns></returns>
        public ResultData<string> FunJXFileDownload(Dictionary<string, string> FileDc, string Type)
        {
            // Each FileDc key is an invoice number and each value is its source address. Every
            // entry is downloaded into UpLoadFpPdf, and then the whole set is printed or exported
            // depending on Type.
            try
            {
                Dictionary<string, string> fileAdress = new Dictionary<string, string>();
                foreach (var item in FileDc)
                {
                    // The stored extension comes from PrintSetup.FileType and is applied to every
                    // file, whatever its content. The month stamp and key are joined without a
                    // separator, so key 12345 with FileType pdf becomes
                    // UpLoadFpPdf/<yyyyMM>12345.pdf; the same key in the same month overwrites the
                    // earlier file.
                    string newFile = ModelDataParameter.BaseDataSetup.PrintSetup.FileType;//选择存储格式
                    string path = AppDomain.CurrentDomain.BaseDirectory + "UpLoadFpPdf/";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    string filepath = path + DateTime.Now.ToString("yyyyMM") + item.Key + "." + newFile;
                    // Each download passes IsJX true, so the API mode uses the JX lookup by number
                    // alone. Failed downloads are skipped without notice; only zero successes
                    // makes the whole call fail.
                    if (HttpDownloadFile(item.Value, filepath, item.Key, null, true).Success)
                    {
                        fileAdress.Add(item.Key, filepath);
                    }
                }
                if (fileAdress.Count == 0)
                {
                    return new ResultData<string> { Success = false, Message = "没有获取任何文件" };
                }
                // Type "打印" prints every downloaded file through PrintInvoice and stops at the
                // first failure. Any Type other than "打印" or "导出" leaves the files in UpLoadFpPdf
                // and reports success.
                if (Type == "打印")
                {
                    ModelFile model = new ModelFile()
                    {
                        PrinterName = ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName,
                        PaperSize = ModelDataParameter.BaseDataSetup.PrintSetup.PaperSize

                    };
                    foreach (var item in fileAdress)
                    {
                        model.FilePath = item.Value;
                        // Extension is set to the full path here, but PrintInvoice recomputes it
                        // from FilePath, so only FilePath decides the format. That format must be
                        // .pdf or .ofd.
                        model.Extension = item.Value;
                        ResultData<string> recordPrint = PrintInvoice(model);
                        if (!recordPrint.Success)
                        {
                            return new ResultData<string>
                            {
                                Success = false,
                                Message = "进项发票打印失败:" + item.Key + " " + recordPrint.Message
                            };
                        }
                    }
                }
                if (Type == "导出")
                {
                    // The dialog's return value is ignored; only an empty SelectedPath counts as a
                    // cancel. The downloaded files stay in UpLoadFpPdf in that case.
                    FolderBrowserDialog path1 = new FolderBrowserDialog();
                    path1.ShowDialog();
                    if (path1.SelectedPath == "")
                    {
                        return new ResultData<string>
                        {
                            Success = false,
                            Message = "没有获取到路径"
                        };
                    }
                    string selectedPath = path1.SelectedPath;

                    string path = "";
                    if (!string.IsNullOrEmpty(selectedPath))
                    {
                        //检查文件夹是否存在，不存在则创建
                        path = Path.Combine(selectedPath, DateTime.Now.ToString("yyyyMMdd"));
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                    foreach (var item in fileAdress)
                    {
                        // Exported copies are named <key><original extension> inside
                        // <selected>\<today as yyyyMMdd> and overwrite existing files. A source
                        // file that has since disappeared is skipped.
                        string filepath = path + "/" + item.Key + Path.GetExtension(item.Value);
                        FileInfo fileInfo = new FileInfo(item.Value);
                        if (fileInfo.Exists)
                        {
                            fileInfo.CopyTo(filepath, true);
                        }
                    }
                }


                return new ResultData<string>
                {
                    Success = true,
                    Message = "成功"
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("进项发票打印或导出", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "进项发票打印或导出拦截,拦截信息:" + ex.Message
                };
            }
        }

        public ResultData<string> JXDownload(string fphm, string filePath, string KpDate)
        {
            // Uses the same naming rule as FunJXFileDownload, <yyyyMM><fphm>.<FileType> in
            // UpLoadFpPdf, but does not create the folder. KpDate is passed and IsJX stays false,
            // so in API mode the regular lookup by number and date is used.
            string newFile = ModelDataParameter.BaseDataSetup.PrintSetup.FileType;//选择存储格式
            string fpPath = AppDomain.CurrentDomain.BaseDirectory + "UpLoadFpPdf/" + DateTime.Now.ToString("yyyyMM") + fphm + "." + newFile;
            var a = HttpDownloadFile(filePath, fpPath, fphm, KpDate);
            return a;
        }



        /// <summary>
        /// 发票文件上传
        /// </summary>
        /// <param name="filePath">发票地址</param>
        /// <returns></returns>
        public ResultData<string> FunUpLoadInvoiceFile(string fpqqlsh)
        {
            //读取发票信息
            TableOrderInvoice modelOrderInvoice = new Invoice.CacheInvoiceData().GetModelOrderInvoiceCase(fpqqlsh);
            // A missing record stops the upload before any file work.
            if (modelOrderInvoice == null)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunUpLoadInvoiceFile 发票文件上传服务器 错误信息:打印错误,发票信息读取失败"
                };
            }

            //发票文件上传服务器
            if (System.IO.Path.IsPathRooted(ModelDataParameter.BaseDataSetup.InvoiceSetup.FileServerPath))
            {
                //检查本地路径是否存在
                ResultData<ModelFile> recordInvoiceFile = GetInvoiceFile(modelOrderInvoice, ModelDataParameter.BaseDataSetup.InvoiceSetup.FileServerPath);
                // A FileServerPath that Path.IsPathRooted accepts, such as a drive or UNC path, is
                // treated as a shared folder. GetInvoiceFile writes straight into
                // <FileServerPath>/<yyyyMMdd>/, and no address is saved on the record.
                if (!recordInvoiceFile.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:FunUpLoadInvoiceFile 发票文件上传服务器 错误信息:" + recordInvoiceFile.Message
                    };
                }
                return new ResultData<string>
                {
                    Success = true
                };
            }
            else
            {
                //读取发票文件
                ResultData<ModelFile> recordInvoiceFile = GetInvoiceFile(modelOrderInvoice, "", "");
                // Any other FileServerPath is the base address of an upload service. The file is
                // first stored locally under FileDown/FileInvoice and then posted from there.
                if (!recordInvoiceFile.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = recordInvoiceFile.Message
                    };
                }
                // The server folder /UpLoadFpPdf/<yyyyMMdd> goes in the SavefilePath query value,
                // and the same string later builds the saved address
                // <FileServerPath>/UpLoadFpPdf/<yyyyMMdd>/<FileName>.
                string path = "/UpLoadFpPdf/" + DateTime.Now.ToString("yyyyMMdd");
                string param = "?SavefilePath=" + path;
                //文件上传服务器
                ResultData<string> recordUploadFile = UploadRequest(ModelDataParameter.BaseDataSetup.InvoiceSetup.FileServerPath + "/UpLoadApi/UpLoadPdf.ashx" + param, recordInvoiceFile.DataModel.FilePath, recordInvoiceFile.DataModel.FileName);
                if (!recordUploadFile.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:FunUpLoadInvoiceFile 发票文件上传服务器 错误信息:文件上传失败" + recordUploadFile.Message
                    };
                }
                // The address is saved only after the server answered with flag Y, so a stored
                // address always follows a successful upload.
                string hTTPPath = ModelDataParameter.BaseDataSetup.InvoiceSetup.FileServerPath + path + "/" + recordInvoiceFile.DataModel.FileName;
                ResultData<string> recordServerFileAddress = new TelriNix.OrderInvoiceDal().SaveInvoiceFileUrl(fpqqlsh, hTTPPath);
                if (!recordServerFileAddress.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:FunUpLoadInvoiceFile 发票文件上传服务器 错误信息:文件上传失败" + recordServerFileAddress.Message
                    };
                }
                return new ResultData<string>
                {
                    Success = true
                };
            }

        }

        /// <summary>
        /// 发票文件预览
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> FunShowInvoiceFile(ModelFormParmt model)
        {
            // Without a stored name, the default is Zy_<KpTime as
            // yyyyMMdd>_<ElecInvoiceNumber>.pdf. Unlike GetInvoiceFile, this name has no business
            // name, so the two methods can keep separate copies of the same invoice.
            if (string.IsNullOrWhiteSpace(model.FileName))
            {
                model.FileName = "Zy_" + DateTime.Parse(model.KpTime).ToString("yyyyMMdd") + "_" + model.ElecInvoiceNumber + ".pdf";
            }
            // A Zy_ name is fetched through the path-based GetInvoiceFile into
            // FileDown/FileInvoice, and model.FilePath then changes from the remote address to
            // that local path.
            if (model.FileName.Contains("Zy_"))
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "/FileDown/FileInvoice/";
                ResultData<string> record = new FunFiles().GetInvoiceFile(model.FilePath, path, model.FileName, model.KpTime, model.ElecInvoiceNumber);
                if (!record.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:FunShowInvoiceFile 发票预览 错误信息:发票文件读取错误" + record.Message
                    };
                }
                model.FilePath = record.DataModel;
            }
            // The returned path is rebuilt from the base directory and FileName instead of taken
            // from model.FilePath. For Zy_ names both refer to the same file, written with
            // different separators.
            string fileFolder = AppDomain.CurrentDomain.BaseDirectory + "FileDown/FileInvoice/" + model.FileName;
            if (System.IO.File.Exists(model.FilePath))
            {
                return new ResultData<string>
                {
                    Success = true,
                    DataModel = fileFolder
                };
            }
            // For names without Zy_, model.FilePath is still the source. An existing local path is
            // accepted as it is; anything else is downloaded into fileFolder with plain
            // DownloadFile.
            ResultData<string> recordDownFile = DownloadFile(model.FilePath, fileFolder);
            if (recordDownFile.Success)
            {
                return new ResultData<string>
                {
                    Success = true,
                    DataModel = fileFolder
                };
            }
            else
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunShowInvoiceFile 发票预览 错误信息:发票号:" + model.ElecInvoiceNumber + " 文件读取失败"
                };
            }
        }
        public ResultData<string> FunShowInvoiceFile(string filePath, string fphm)
        {
            // The local copy is named exactly fphm, with no extension added. An existing file with
            // that name is returned without a download.
            string fileFolder = AppDomain.CurrentDomain.BaseDirectory + "FileDown/FileInvoice/" + fphm;

            if (System.IO.File.Exists(fileFolder))
            {
                return new ResultData<string>
                {
                    Success = true,
                    DataModel = fileFolder
                };
            }
            else if(HttpDownloadFile(filePath, fileFolder, fphm).Success)
            {
                return new ResultData<string>
                {
                    Success = true,
                    DataModel = fileFolder
                };
            }
            else
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunShowInvoiceFile 发票预览 错误信息:发票号:" + fphm + " 文件读取失败,文件路径：" + filePath + ",本地文件路径："+ fileFolder
                };
            }
        }

        /// <summary>
        /// 下载发票文件
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <param name="Dwmch"></param>
        /// <returns></returns>
        public ResultData<string> FunDownInvoiceFileDwmch(string fpqqlsh, string Dwmch)
        {
            //读取发票信息
            TableOrderInvoice modelOrderInvoice = new Invoice.CacheInvoiceData().GetModelOrderInvoiceCase(fpqqlsh);
            if (modelOrderInvoice == null)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFileDwmch 发票文件下载 错误信息:下载错误,发票信息读取失败"
                };
            }
            //选择发票文件下载
            FolderBrowserDialog path = new FolderBrowserDialog();
            // ShowDialog's result is ignored; only an empty SelectedPath is treated as a cancel.
            path.ShowDialog();
            if (path.SelectedPath == "")
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFileDwmch 发票文件下载 错误信息:path.SelectedPath 等于空字符串"
                };
            }
            // The file lands in <selected>/<today as yyyyMMdd>/ as a Zy_ PDF. Dwmch goes in as
            // businessName, but GetInvoiceFile builds the name from the record's BusinessName.
            ResultData<ModelFile> recordInvoiceFile = GetInvoiceFile(modelOrderInvoice, path.SelectedPath, Dwmch);
            if (!recordInvoiceFile.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFileDwmch 发票文件下载 错误信息:" + recordInvoiceFile.Message
                };
            }
            return new ResultData<string>
            {
                Success = true,
                Message = "发票号:" + modelOrderInvoice.Fphm + "下载成功"
            };
        }

        /// <summary>
        /// 下载发票文件:根据选择格式下载(OFD/XML/PDF)
        /// </summary>
        /// <param name="fpqqlsh"></param>
        /// <returns></returns>
        public ResultData<string> FunDownInvoiceFile(string fpqqlsh, string fileType, string NewPath = "", string ywy = "")
        {
            //读取发票信息
            TableOrderInvoice modelOrderInvoice = new Invoice.CacheInvoiceData().GetModelOrderInvoiceCase(fpqqlsh);
            if (modelOrderInvoice == null)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFile 发票文件下载 错误信息:下载错误,发票信息读取失败"
                };
            }
            //选择发票文件下载
            FolderBrowserDialog path = new FolderBrowserDialog();
            // The folder dialog opens only when NewPath is empty; a supplied NewPath skips it
            // entirely.
            if(NewPath == "")
            {
                path.ShowDialog();
            }


            if (path.SelectedPath == "" && NewPath =="")
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "用户取消操作"
                };
            }
            NewPath = NewPath == "" ? path.SelectedPath: NewPath;
            // fileType is passed on unchanged, so it must be exactly "PDF", "OFD" or "XML". The
            // record's BusinessName and ywy form the file name, e.g. "ShopA_Li_001.ofd".
            ResultData<ModelFile> recordInvoiceFile = GetInvoiceFileToExtension(modelOrderInvoice, NewPath, modelOrderInvoice.BusinessName, ywy, fileType);
            if (!recordInvoiceFile.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFile 发票文件下载 错误信息:" + recordInvoiceFile.Message
                };
            }
            return new ResultData<string>
            {
                Success = true,
                Message = "发票号:" + modelOrderInvoice.Fphm + "下载成功"
            };
        }

        /// <summary>
        /// Works like FunDownInvoiceFileDwmch with the folder given by the caller, so no dialog
        /// appears. The file still goes into a dated subfolder, which GetInvoiceFile creates.
        /// </summary>
        public ResultData<string> FunDownInvoiceFile1(string fpqqlsh, string FilePath, string Dwmch)
        {
            //读取发票信息
            TableOrderInvoice modelOrderInvoice = new Invoice.CacheInvoiceData().GetModelOrderInvoiceCase(fpqqlsh);
            if (modelOrderInvoice == null)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFile1 发票文件下载 错误信息:下载错误,发票信息读取失败"
                };
            }
            ResultData<ModelFile> recordInvoiceFile = GetInvoiceFile(modelOrderInvoice, FilePath, Dwmch);
            if (!recordInvoiceFile.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownInvoiceFile1 发票文件下载 错误信息:" + recordInvoiceFile.Message
                };
            }
            return new ResultData<string>
            {
                Success = true,
                Message = "发票号:" + modelOrderInvoice.Fphm + "下载成功"
            };
        }
        /// <summary>
        /// 文件打印
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ResultData<string> PrintInvoice(ModelFile model)
        {
            // Prints one local file and accepts only PDF or OFD. OFD is first converted to a PDF
            // beside it, and then the PDF is split and printed page by page.
            try
            {
                FunLog.Info("进项打印记录", "进入打印方法1");
                if (string.IsNullOrWhiteSpace(model.FilePath))
                {
                    FunLog.Info("进项打印记录", "进入打印方法1_1方法:PrintInvoice 文件打印 错误信息:文件路径错误");
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:PrintInvoice 文件打印 错误信息:文件路径错误"
                    };
                }
                //获取发票文件类型
                model.Extension = Path.GetExtension(model.FilePath).ToLower();
                // The check uses the lower-cased extension, so ".PDF" passes while .zip XML
                // downloads and files without an extension are refused.
                if (model.Extension.ToLower() != ".pdf" && model.Extension.ToLower() != ".ofd")
                {
                    FunLog.Info("进项打印记录", "进入打印方法1_2方法:PrintInvoice 文件打印 错误信息:文件路径错误");
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:PrintInvoice 文件打印 错误信息:文件格式错误"
                    };
                }
                //如果发票文件时OFD格式转换为PDF格式
                if (model.Extension.ToLower() == ".ofd")
                {
                    // The converted PDF sits next to the OFD with the same base name.
                    // model.FilePath is changed to it, so the caller's ModelFile points at the PDF
                    // afterwards.
                    ResultData<string> recordOfdToPdf = OfdFileToPdf(model.FilePath);
                    if (!recordOfdToPdf.Success)
                    {
                        FunLog.Info("进项打印记录", "进入打印方法1_1" + recordOfdToPdf.Message);
                        return recordOfdToPdf;
                    }
                    model.FilePath = recordOfdToPdf.DataModel;
                }
                FunLog.Info("进项打印记录", "进入打印方法1_2");
                ResultData<string> record = PdfPrint(model);
                return record;
            }
            catch (Exception ex)
            {
                FunLog.Error("PrintInvoice", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:PrintInvoice 文件打印 错误信息:" + ex.Message
                };
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public ResultData<string> DownloadFile(string filePath, string filename)
        {
            // Streams the response straight to disk in 1 KB chunks. FileMode.Create overwrites an
            // existing file, and the folder must already exist. An HTTP error status makes
            // GetResponse throw, which the catch returns as a failure.
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(filePath);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                Stream stream = new FileStream(filename, FileMode.Create);
                byte[] array = new byte[1024];
                int num = responseStream.Read(array, 0, array.Length);
                while (num > 0)
                {
                    stream.Write(array, 0, num);
                    num = responseStream.Read(array, 0, array.Length);
                }
                stream.Close();
                responseStream.Close();
                httpWebResponse.Close();
                return new ResultData<string>
                {
                    Success = true,
                    Message = "文件下载成功"
                };
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:DownloadFile 下载文件到本地 错误信息:文件下载错误" + ex.Message
                };
            }
        }


        /// <summary>
        /// Works like the default branch of HttpDownloadFile. The whole body is read into memory
        /// first and then written with one WriteAllBytes call, which overwrites any existing file.
        /// </summary>
        private ResultData<string> HttpDownloadJXFile(string filePath, string filename, string fphm, string kpDate = null)
        {
            try
            {
                byte[] FileData = null;
                HttpWebRequest myRequest2 = (HttpWebRequest)HttpWebRequest.Create(filePath);
                //请求方式设置为get
                myRequest2.Method = "get";

                // 设置请求头，包括User-Agent
                myRequest2.UserAgent = "Mozilla/5.0 (compatible; MSIE 6.0; Windows NT 5.1;SV1)";
                HttpWebResponse myResponse2 = (HttpWebResponse)myRequest2.GetResponse();
                myRequest2.Timeout = 60000; //设置超时时间60秒
                StreamReader reader2 = new StreamReader(myResponse2.GetResponseStream(), System.Text.Encoding.UTF8);
                Stream st2 = myResponse2.GetResponseStream();

                //定义一个stream流存储当前发票文件流（文件）
                MemoryStream so2 = new MemoryStream();
                byte[] by = new byte[1000];
                int osize;
                while ((osize = st2.Read(by, 0, (int)by.Length)) > 0)
                {
                    so2.Write(by, 0, osize);
                }
                FileData = so2.ToArray();

                //关闭资源
                so2.Close();
                reader2.Close();

                System.IO.File.WriteAllBytes(filename, FileData);

                return new ResultData<string>
                {
                    Success = true,
                };
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// The download mode comes from SystemSetup.DownFlog. Only the exact value "默认方案" downloads
        /// filePath directly; any other value ignores filePath and asks ApiInvoiceZy for the file
        /// as a Base64 string, identified by fphm.
        /// </summary>
        private ResultData<string> HttpDownloadFile(string filePath, string filename, string fphm, string kpDate = null, bool IsJX = false)
        {
            if (ModelDataParameter.BaseDataSetup.SystemSetup.DownFlog == "默认方案")
            {
                try
                {
                    // The response body is buffered in memory before WriteAllBytes, so filename is
                    // written only once the whole body has arrived. The target folder must exist.
                    byte[] FileData = null;
                    HttpWebRequest myRequest2 = (HttpWebRequest)HttpWebRequest.Create(filePath);
                    //请求方式设置为get
                    myRequest2.Method = "get";

                    // 设置请求头，包括User-Agent
                    myRequest2.UserAgent = "Mozilla/5.0 (compatible; MSIE 6.0; Windows NT 5.1;SV1)";
                    HttpWebResponse myResponse2 = (HttpWebResponse)myRequest2.GetResponse();
                    myRequest2.Timeout = 60000; //设置超时时间60秒
                    StreamReader reader2 = new StreamReader(myResponse2.GetResponseStream(), System.Text.Encoding.UTF8);
                    Stream st2 = myResponse2.GetResponseStream();

                    //定义一个stream流存储当前发票文件流（文件）
                    MemoryStream so2 = new MemoryStream();
                    byte[] by = new byte[1000];
                    int osize;
                    while ((osize = st2.Read(by, 0, (int)by.Length)) > 0)
                    {
                        so2.Write(by, 0, osize);
                    }
                    FileData = so2.ToArray();

                    //关闭资源
                    so2.Close();
                    reader2.Close();

                    System.IO.File.WriteAllBytes(filename, FileData);

                    return new ResultData<string>
                    {
                        Success = true,
                    };
                }
                catch (Exception ex)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = ex.Message
                    };
                }
            }
            else
            {
                try
                {
                    // fplxdm is fixed at "4" for both API lookups.
                    string fplxdm = "4";
                    ResultData<string> InvoiceFile = new ResultData<string>();
                    // IsJX picks GetInvoiceJXFilePath, which needs only the number, over
                    // GetInvoiceFileStr, which also needs kpDate. Either one must return the file
                    // content as Base64 in DataModel.
                    if (IsJX)
                    {
                        InvoiceFile = new ApiInvoiceZy().GetInvoiceJXFilePath(fphm, fplxdm);
                        if (!InvoiceFile.Success)
                        {
                            return new ResultData<string>
                            {
                                Success = false,
                                Message = "方法:GetInvoiceFile    保存发票文件  错误信息:发票文件读取失败" + InvoiceFile.Message
                            };
                        }
                    }
                    else
                    {
                        InvoiceFile = new ApiInvoiceZy().GetInvoiceFileStr(fphm, kpDate, fplxdm);
                        if (!InvoiceFile.Success)
                        {
                            return new ResultData<string>
                            {
                                Success = false,
                                Message = "方法:GetInvoiceFile    保存发票文件  错误信息:发票文件读取失败" + InvoiceFile.Message
                            };
                        }
                    }


                    // Invalid Base64 throws a FormatException, which the catch returns as a
                    // failure. On success, DataModel carries the saved path, which the default
                    // branch does not set.
                    byte[] buffer = Convert.FromBase64String(InvoiceFile.DataModel);
                    SaveByteToFile(buffer, filename);
                    return new ResultData<string>
                    {
                        Success = true,
                        DataModel = filename
                    };
                }
                catch (Exception ex)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = ex.Message
                    };
                }
            }
        }

        /// <summary>
        /// Loads the PDF, draws the image on every page, and saves the result over the same file.
        /// </summary>
        private ResultData<string> PdfAddwatermark(string filename, string imgpath)
        {
            try
            {
                PdfDocument doc = new PdfDocument();

                doc.LoadFromFile(filename);

                imgpath = "E:\\迅雷下载\\测试(公章)_0.png";
                //获取水印图像路径
                Spire.Pdf.Graphics.PdfImage image = Spire.Pdf.Graphics.PdfImage.FromFile(imgpath);


                //遍历文档所有页面添加水印
                for (int i = 0; i < doc.Pages.Count; i++)
                {
                    // x is half the page width minus half the image's own width, while the drawn
                    // size is fixed at 100×100. For example, page width 595 and image width 200
                    // give x = 297.5 − 100 = 197.5, and y is always 180.
                    float x = doc.Pages[i].ActualSize.Width / 2 - image.Width / 2;
                    float y = 180;
                    doc.Pages[i].Canvas.DrawImage(image, x, y, 100, 100);
                }
                doc.SaveToFile(filename);

                doc.Close();
                return new ResultData<string>
                {
                    Success = true,
                };
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = true,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Ofd文件转换为Pdf文件格式
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private ResultData<string> OfdFileToPdf(string filePath)
        {
            // The PDF goes next to the source with the same base name, so C:\x\a.ofd becomes
            // C:\x\a.pdf and overwrites any existing a.pdf.
            try
            {
                string newFilePath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".pdf");
                new OfdConverter(filePath).ToPdf(newFilePath);
                return new ResultData<string>
                {
                    Success = true,
                    DataModel = newFilePath
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("OFD转PDF", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:OfdFileToPdf  OFD转PDF 错误信息:PDF格式转换错误" + ex.Message
                };
            }
        }

        /// <summary>
        /// 修改文件格式:OFD/XML/PFD文件格式修改
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private ResultData<string> EditFileFormat(ModelFile model)
        {
            try
            {
                // An existing target file is reused without converting again.
                if (File.Exists(model.NewFilePath))
                {
                    return new ResultData<string>
                    {
                        Success = true
                    };
                }
                // The target is OFD when NewExtension contains "ofd" and PDF otherwise. The source
                // is loaded as a PDF document, so it must be a PDF.
                FileFormat fileFormat = FileFormat.PDF;
                if (model.NewExtension.Contains("ofd"))
                {
                    fileFormat = FileFormat.OFD;
                }
                PdfDocument document = new PdfDocument();
                document.LoadFromFile(model.FilePath);
                document.SaveToFile(model.NewFilePath, fileFormat);
                return new ResultData<string>
                {
                    Success = true
                };
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:EditFileFormat  转换文件格式 错误信息:" + ex.Message
                };
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against two names. "Microsoft Print to PDF" matches, but the
        /// same name in lower case does not.
        /// </summary>
        private static bool IsVirtualPrinter(string printerName)
        {
            // 检查打印机名称是否为虚拟打印机
            string[] virtualPrinterNames = { "Microsoft Print to PDF", "Microsoft XPS Document Writer" };

            return virtualPrinterNames.Contains(printerName);
        }

        /// <summary>
        /// Splits the PDF into one-page files in TemporaryPath and prints each as its own job
        /// through Print, in page order. It stops at the first page that fails.
        /// </summary>
        public static ResultData<string> PdfPrint(ModelFile model)
        {
            ResultData<string> result;
            string text;
            try
            {
                string filePath = model.FilePath;
                text = AppDomain.CurrentDomain.BaseDirectory + "TemporaryPath";
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                // Import mode is what allows pages to be copied into the new one-page documents
                // below.
                PdfSharp.Pdf.PdfDocument pdfSharp = PdfSharp.Pdf.IO.PdfReader.Open(filePath, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
                for (int i = 0; i < pdfSharp.PageCount; i++)
                {
                    PdfSharp.Pdf.PdfDocument pdfSharp2 = new PdfSharp.Pdf.PdfDocument();
                    pdfSharp2.AddPage(pdfSharp.Pages[i]);
                    // The temporary name is <TemporaryPath>\<GUID><page index>1.pdf, so page 2
                    // becomes …<guid>21.pdf. The fresh GUID keeps repeated or parallel prints from
                    // overwriting each other.
                    string text2 = string.Concat(new string[]
                    {
                        text,
                        "\\",
                        Guid.NewGuid().ToString(),
                        i.ToString(),
                        1.ToString(),
                        ".pdf"
                    });
                    pdfSharp2.Save(text2);
                    pdfSharp2.Close();
                    // Print deletes the one-page file after a successful print. A failing page
                    // ends the loop and returns its result, so later pages are not printed.
                    ResultData<string> resultData = Print(text2, model.PaperSize, model.PrinterName);
                    if (!resultData.Success)
                    {
                        result = resultData;
                        return result;
                    }
                }
                pdfSharp.Close();
                result = new ResultData<string>
                {
                    Success = true,
                    Message = "打印成功"
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("PDF打印", ex.Message);

                result = new ResultData<string>
                {
                    Success = false,
                    Message = "方法:PdfPrint   拆分pdf保存到本地临时路径然后打印后删除 错误信息:" + ex.Message
                };
            }
            return result;
        }

        private static ResultData<string> Print(string destinationPath, PaperSize size, string PrintName)
        {
            ResultData<string> result;
            try
            {
                FunLog.Info("进项打印记录", "进入打印方法3");

                PdfDocument pdfDocument = new PdfDocument();
                // StandardPrintController sends the job without the printing-progress dialog that
                // the default controller shows.
                pdfDocument.PrintSettings.PrintController = new StandardPrintController();
                pdfDocument.LoadFromFile(destinationPath);
                pdfDocument.PrintSettings.PrinterName = PrintName;
                ModelSetupBase baseData = ModelDataParameter.BaseDataSetup;
                // With BYFA "Y", the first page is rendered to a bitmap at its own size and added
                // as a new zero-margin page, and the original page is then removed. The printed
                // page is therefore an image of the PDF page.
                if (baseData.PrintSetup.BYFA == "Y")
                {
                    SizeF size2 = pdfDocument.Pages[0].Size;
                    using (Image image = pdfDocument.SaveAsImage(0, Spire.Pdf.Graphics.PdfImageType.Bitmap, (int)size2.Width, (int)size2.Height))
                    {
                        pdfDocument.PageSettings.SetMargins(0f);
                        PdfPageBase pdfPageBase = pdfDocument.Pages.Add(size2);
                        pdfPageBase.Canvas.DrawImage(Spire.Pdf.Graphics.PdfImage.FromImage(image), 0f, 0f);
                    }
                    if (pdfDocument.Pages.Count > 0)
                    {
                        pdfDocument.Pages.RemoveAt(0);
                    }
                }
                // Paper size, orientation, margins and scaling are set only when PrintSizeStatus
                // is "Y"; otherwise the document prints with the printer defaults.
                if (baseData.PrintSetup.PrintSizeStatus == "Y")
                {
                    // PaperSize width and height are in hundredths of an inch, and the page size
                    // is in the PDF's own units, so the ratios below compare the two directly.
                    pdfDocument.PrintSettings.PaperSize = size;

                    SizeF sizeF = pdfDocument.Pages[0].ActualSize;

                    FunLog.Info("纸张大小 宽,高", pdfDocument.PrintSettings.PaperSize.Width.ToString() + "," + pdfDocument.PrintSettings.PaperSize.Height.ToString());
                    FunLog.Info("pdf大小 宽,高", sizeF.Width.ToString() + "," + sizeF.Height.ToString());

                    //横向缩放
                    float suofangX = 100;
                    //纵向缩放
                    float suofangY = 100;
                    //缩放比例

                    decimal r = Math.Round((decimal)pdfDocument.PrintSettings.PaperSize.Width / pdfDocument.PrintSettings.PaperSize.Height, 2);
                    // r is paper width over height and p is page height over width, both rounded
                    // to two places. For A4 paper 827×1169 and a 595×842 page, r = 0.71 and p =
                    // 1.42.
                    decimal p = Math.Round((decimal)sizeF.Height / (decimal)sizeF.Width, 2);

                    FunLog.Info("缩放比", $"纸张宽高比例:{r},pdf高宽比例:{p}");


                    int diff = 0;
                    int diffScale = 68;
                    // With IsLandscape "Y" and a page whose orientation differs from the paper's,
                    // Landscape is flipped and the axes are swapped. For a 842×595 page on
                    // 827×1169 paper: suofangX = 1169/842 ≈ 1.39, suofangY = 827/595 ≈ 1.39, diff
                    // = |1169 − 842| = 327.
                    if (baseData.PrintSetup.IsLandscape == "Y" && (sizeF.Width > sizeF.Height) != (pdfDocument.PrintSettings.PaperSize.Width > pdfDocument.PrintSettings.PaperSize.Height))
                    {
                        FunLog.Info("是否自动旋转", "Y");
                        pdfDocument.PrintSettings.Landscape = !pdfDocument.PrintSettings.Landscape;
                        suofangX = (pdfDocument.PrintSettings.PaperSize.Height / sizeF.Width);
                        suofangY = (pdfDocument.PrintSettings.PaperSize.Width / sizeF.Height);

                        diff = Math.Abs(pdfDocument.PrintSettings.PaperSize.Height - (int)sizeF.Width);
                    }
                    else
                    {
                        FunLog.Info("是否自动旋转", "N");
                        // Same orientation: each axis is compared directly. For a 595×842 page on
                        // 827×1169 paper: suofangX ≈ 1.39, suofangY ≈ 1.39, diff = |827 − 595| =
                        // 232.
                        suofangX = (pdfDocument.PrintSettings.PaperSize.Width / sizeF.Width);
                        suofangY = (pdfDocument.PrintSettings.PaperSize.Height / sizeF.Height);

                        diff = Math.Abs(pdfDocument.PrintSettings.PaperSize.Width - (int)sizeF.Width);
                    }
                    //设置打印文件边边距,适配打印机
                    if (baseData.PrintSetup.UserPy == "Y")
                    {
                        // UserPy "Y" uses the four configured margins, parsed as integers and
                        // passed in top, bottom, left, right order. A non-numeric value throws;
                        // the catch returns a failure and the temporary page stays on disk.
                        int top = int.Parse(baseData.PrintSetup.ToUp);
                        int bottom = int.Parse(baseData.PrintSetup.ToDown);
                        int left = int.Parse(baseData.PrintSetup.ToLeft);
                        int right = int.Parse(baseData.PrintSetup.ToRight);
                        pdfDocument.PrintSettings.SetPaperMargins(top, bottom, left, right);

                        FunLog.Info("Margins", $"{top},{bottom},{left},{right}");
                    }
                    else if(r < p)
                    {
                        // The left margin is computed in integer arithmetic. With diff 232: 232 ×
                        // 68 = 15776, then /100 = 157, then /2 = 78, so the left margin is 78; any
                        // result below 20 is raised to 20.
                        var f1 = diff * diffScale / 100 / 2;
                        var f = f1 < 20 ? 20 : f1;

                        pdfDocument.PrintSettings.SetPaperMargins(0, 0, f, 0);
                        FunLog.Info("Margins", $"0, 0, {f}, 0");
                    }
                    else
                    {
                        // When r is not below p, only a fixed left margin of 20 is set.
                        pdfDocument.PrintSettings.SetPaperMargins(0, 0, 20, 0);
                        FunLog.Info("Margins", "0, 0, 20, 0");
                    }
                    //缩放比例
                    FunLog.Info("缩放比", string.Format("宽比:{0},高比:{1}", suofangX, suofangY));
                    // The smaller of the two axis ratios keeps the whole page on the paper. It is
                    // multiplied by diffScale and passed as the custom scale of the
                    // ShrinkOversized layout, e.g. 1.388 × 68 ≈ 94.4.
                    float suofang = Math.Min(suofangX, suofangY);
                    float result3 = suofang * diffScale;
                    FunLog.Info("缩放比", result3.ToString());
                    pdfDocument.PrintSettings.SelectSinglePageLayout(Spire.Pdf.Print.PdfSinglePageScalingMode.ShrinkOversized, false, suofang * diffScale);
                }
                // The temporary page is deleted only after Print returns. On any exception the
                // delete is skipped and the page file stays in TemporaryPath.
                pdfDocument.Print();
                File.Delete(destinationPath);
                result = new ResultData<string>
                {
                    Success = true
                };
            }
            catch (Exception ex)
            {
                result = new ResultData<string>
                {
                    Success = false,
                    Message = "方法:Print   实际打印方法 错误信息:" + ex.Message
                };
            }
            return result;
        }
        #endregion

        #region 下载程序
        /// <summary>
        /// 下载程序
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResultData<string> FunDownProgram(ModelProgramVersion model)
        {
            // The address joins ProgramUpdateWebUrl and DownLoaderFilePath with no separator
            // added. The local file is FileDown/DownLoader/<yyyyMMddHHmmss><extension of the
            // address>, so a .zip address gives <timestamp>.zip; that folder must already exist.
            string fileAddress = model.ProgramUpdateWebUrl + model.DownLoaderFilePath;
            string fileFolder = AppDomain.CurrentDomain.BaseDirectory + "/FileDown/DownLoader/" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(fileAddress);
            ResultData<string> recordDown = DownloadFile(fileAddress, fileFolder);
            if (!recordDown.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunDownProgram    下载程序 错误信息:文件下载失败"
                };
            }
            return new ResultData<string>
            {
                Success = true,
                DataModel = fileFolder
            };
        }

        public ResultData<string> FUnDownOSSFile(ModelProgramVersion model)
        {
            // The OSS client is built from the model's endpoint and key pair. Only the file-name
            // part of model.FilePath is used as the object key, so "pkg/app.zip" requests
            // "app.zip" from bucketName.
            var ossClient = new Aliyun.OSS.OssClient(model.endpoint, model.accessKeyId, model.accessKeySecret);
            try
            {
                string downloadFileName = Path.GetFileName(model.FilePath);
                var ossObject = ossClient.GetObject(model.bucketName, downloadFileName);
                // The local name is the timestamp followed directly by the object name, e.g.
                // <yyyyMMddHHmmss>app.zip, in FileDown/DownLoader.
                string downPath = AppDomain.CurrentDomain.BaseDirectory + "/FileDown/DownLoader/" + DateTime.Now.ToString("yyyyMMddHHmmss") + downloadFileName;

                using (var requestStream = ossObject.Content)
                {
                    byte[] buf = new byte[1024];
                    // The object content is copied to the local file in 1 KB blocks until Read
                    // returns 0. DataModel then carries the local path.
                    var fs = File.Open(downPath, FileMode.OpenOrCreate);   //下载文件路径
                    var len = 0;
                    while ((len = requestStream.Read(buf, 0, 1024)) != 0)
                    {
                        fs.Write(buf, 0, len);
                    }
                    fs.Close();
                }
                return new ResultData<string>
                {
                    Success = true,
                    DataModel = downPath
                };
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FUnDownOSSFile    从OSS下载文件 错误信息:" + ex.Message
                };
            }
        }

        #endregion

        #region 更新程序
        /// <summary>
        /// 更新本程序文件
        /// </summary>
        /// <returns></returns>
        public ResultData<string> RefThisForm(string fileUpdate, string fileOld)
        {
            // Copies every top-level file of fileUpdate over the same name in fileOld, skipping
            // files whose extension contains "zip". fileOld is joined directly to the name, so it
            // must end with a separator, e.g. "<target>\" + "a.dll". A failure midway returns an
            // error after the earlier files have already been replaced.
            try
            {
                DirectoryInfo di = new DirectoryInfo(fileUpdate);
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo file in files)
                {
                    if (!file.Extension.Contains("zip"))
                    {
                        File.Copy(fileUpdate + "/" + file.Name, fileOld + file.Name, true);
                    }
                }
                return new ResultData<string>
                {
                    Success = true
                };
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:RefThisForm    文件更新 错误信息:" + ex.Message
                };
            }
        }

        #endregion

        #region 清除日志文件

        /// <summary>
        /// 清除日志文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ResultData<string> DeleteFile(string filePath)
        {
            // Removes only the top-level files of filePath; subfolders stay. The first file that
            // cannot be deleted stops the loop, is logged together with the folder, and is
            // returned as a failure.
            try
            {
                DirectoryInfo di = new DirectoryInfo(filePath);
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo file in files)
                {
                    file.Delete();
                }
                return new ResultData<string>
                {
                    Success = true
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("FunFiles/DeleteFile", ex.Message + filePath);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:DeleteFile    清除日志文件 错误信息:" + ex.Message
                };
            }
        }

        #endregion

        #region 常用函数

        #region 解压文件(ZIP格式的文件)

        /// <summary>
        /// 解压文件(ZIP格式的文件)
        /// </summary>
        /// <param name="TargetFile">压缩包路径</param>
        /// <param name="fileDir">解压文件根目录</param>
        /// <returns></returns>
        public ResultData<string> FunUnZipFile(string TargetFile, string fileDir)
        {
            try
            {
                // Entries are read one by one until GetNextEntry returns null. The stream is
                // closed only on the success path.
                ZipInputStream zipInput = new ZipInputStream(File.OpenRead(TargetFile.Trim()));
                ZipEntry zipEntry;
                string tempFileDir = fileDir;
                string root = " ";
                while ((zipEntry = zipInput.GetNextEntry()) != null)
                {
                    // Every entry is checked before anything is written for it. A name such as
                    // "..\x.dll" resolves outside fileDir, so the method throws and the catch
                    // returns a failed result; files extracted from earlier entries stay on disk.
                    if (!IsInsideFolder(fileDir, fileDir + "\\" + zipEntry.Name))
                    {
                        throw new InvalidDataException("压缩包条目路径超出解压目录:" + zipEntry.Name);
                    }
                    // root becomes the entry's first directory segment. For "bin\x86\a.dll" it is
                    // "bin\"; for a single-level "bin\a.dll" it is "bin"; for an entry at the top
                    // of the archive it is empty.
                    root = Path.GetDirectoryName(zipEntry.Name);
                    if (root.IndexOf(@"\") >= 0)
                    {
                        root = root.Substring(0, root.IndexOf(@"\") + 1);
                    }
                    string ttDir = Path.GetDirectoryName(zipEntry.Name);//获取目录名称
                    string fileName = Path.GetFileName(zipEntry.Name);//获取文件名称
                    // Each entry is written to fileDir\<directory of the entry>, which is created
                    // when missing. "bin\x86\a.dll" goes to fileDir\bin\x86\a.dll, and a top-level
                    // "a.dll" goes to fileDir\a.dll.
                    if (ttDir != " ") //判断父目录是否存在，不存在则创建
                    {
                        tempFileDir = fileDir + "\\" + ttDir;
                        if (!Directory.Exists(tempFileDir))
                        {
                            Directory.CreateDirectory(tempFileDir);
                        }
                    }
                    else if (ttDir == " " && fileName != "")//判断是否为根目录下的文件
                    {
                        tempFileDir = fileDir;
                    }
                    else if (ttDir != " " && fileName != "" && ttDir.IndexOf(@"\") > 0)//判断是否是文件夹里的文件
                    {
                        tempFileDir = fileDir + "\\" + ttDir;
                    }
                    if (ttDir == root)
                    {
                        tempFileDir = fileDir + "\\" + root;
                    }
                    // Directory entries have an empty file name, so they only create folders.
                    if (fileName != String.Empty)
                    {
                        // The final write path is checked again, after the folder logic, before
                        // any file is created.
                        if (!IsInsideFolder(fileDir, tempFileDir + "\\" + fileName))
                        {
                            throw new InvalidDataException("压缩包条目路径超出解压目录:" + zipEntry.Name);
                        }
                        // File.Create overwrites an existing file. The entry's data is copied in 2
                        // KB blocks until Read returns 0, which marks the end of the current
                        // entry.
                        FileStream fileWriter = File.Create(tempFileDir + "\\" + fileName);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = zipInput.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                fileWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fileWriter.Close();
                    }
                }
                zipInput.Close();
                return new ResultData<string>
                {
                    Success = true
                };
            }
            catch (Exception ex)
            {
                FunLog.Error("FunFiles/FunUnZipFile", "文件解压失败" + ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:FunUnZipFile    解压文件  错误信息:文件解压失败" + ex.Message
                };
            }

        }

        /// <summary>
        /// 判断目标路径是否位于指定目录之内
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string target)
        {
            // Both paths are made absolute, and the base gets exactly one trailing separator, so
            // "C:\out" accepts "C:\out\a.txt" but rejects "C:\out2\a.txt" and "C:\out\..\a.txt"
            // (which resolves to C:\a.txt). The comparison ignores case, matching Windows paths.
            // An empty baseDir is treated as "\", the root of the current drive.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "\\" : baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullTarget = Path.GetFullPath(target);
            return fullTarget.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region 二进制转换为图片

        /// <summary>
        /// 二进制转换为图片
        /// </summary>
        /// <param name="strbase64"></param>
        /// <returns></returns>
        public Bitmap FunBase64toImage(string strbase64)
        {
            try
            {
                // The Bitmap keeps reading from the MemoryStream it was built on, so the stream is
                // left open. Invalid Base64 or non-image data is logged and returns null instead
                // of throwing.
                Byte[] bytes = Convert.FromBase64String(strbase64);
                MemoryStream memory = new MemoryStream(bytes);
                Bitmap bitmap = new Bitmap(memory);
                return bitmap;
            }
            catch (Exception ex)
            {
                FunLog.Error("FunFiles/FunBase64toImage", ex.Message);
                return null;
            }
        }

        #endregion

        #region 二维码生成

        //生成二维码图片
        public static MemoryStream FunCreateRQCode(string QrCode)
        {
            var qrcodeContent = QrCode;
            // Byte encoding mode, module scale 3 and error correction level H, the highest of the
            // four levels.
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qRCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder
            {
                QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE, //编码方法(注意：数字编码比普通编码小)
                QRCodeScale = 3,
                QRCodeVersion = 0,      // 设置版本 
                QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.H //错误效验、错误更正有4个等级   
            };
            var bitmap = qRCodeEncoder.Encode(qrcodeContent, System.Text.Encoding.UTF8);
            MemoryStream ms = new MemoryStream();
            // The image is saved as JPEG and Position is reset to 0, so the caller can read the
            // stream from its start.
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            ms.Flush();
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// base64字符串转图片格式
        /// </summary>
        public static Image Base64StringToImage(string base64String)
        {
            // 清除URL前缀和后缀
            base64String = base64String.Replace("data:", "").Replace("base64,", "");

            // "data:" and "base64," are removed wherever they appear before decoding. The stream
            // stays open because Image.FromStream needs it for the image's lifetime.
            var ms = new MemoryStream(Convert.FromBase64String(base64String));
            return Image.FromStream(ms);
        }

        #endregion

        #region 根据文件绝对路径读取发票文件并返回路径

        /// <summary>
        /// 根据发票HTTP文件路径读取文件并将文件保存到本地指定文件夹
        /// </summary>
        /// <param name="httpFilePath"></param>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public ResultData<string> GetInvoiceFile(string httpFilePath, string filePath, string fileName, string kpDate, string fphm)
        {
            try
            {
                // The target is <filePath>/<fileName>. An existing file there is returned at once,
                // without a download.
                filePath = filePath + "/" + fileName;
                if (File.Exists(filePath))
                {
                    return new ResultData<string>
                    {
                        Success = true,
                        DataModel = filePath
                    };
                }
                // A download is tried only when httpFilePath is not blank, and it counts only if
                // the file exists afterwards. fphm and kpDate are passed on for the API download
                // mode.
                if (!string.IsNullOrWhiteSpace(httpFilePath) && HttpDownloadFile(httpFilePath, filePath, fphm, kpDate).Success && System.IO.File.Exists(filePath))
                {
                    return new ResultData<string>
                    {
                        Success = true,
                        DataModel = filePath
                    };
                }
                else
                {
                    return new ResultData<string>
                    {
                        Success = true,
                        DataModel = filePath
                    };
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("ElsaVik/SaveInvoiceFile", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:GetInvoiceFile    保存发票文件  错误信息:文件读取错误" + ex.Message
                };
            }
        }

        /// <summary>
        /// The existing file is deleted first because FileMode.CreateNew throws when the target
        /// already exists.
        /// </summary>
        private void SaveByteToFile(byte[] buff, string savepath)
        {
            //将Byte保存为文件
            if (System.IO.File.Exists(savepath))
            {
                System.IO.File.Delete(savepath);
            }

            System.IO.FileStream f = new System.IO.FileStream(savepath, System.IO.FileMode.CreateNew);
            System.IO.BinaryWriter w = new System.IO.BinaryWriter(f);
            w.Write(buff, 0, buff.Length);
            w.Close();
            f.Close();
        }

        #endregion

        #region 文件上传

        /// <summary>
        /// 将本地文件上传到指定的服务器(HttpWebRequest方法)
        /// </summary>
        /// <param name="httpPath"></param>
        /// <param name="fileNamePath"></param>
        /// <param name="saveName"></param>
        /// <returns></returns>
        private ResultData<string> UploadRequest(string httpPath, string fileNamePath, string saveName)
        {
            //读取上传文件
            FileStream fs = new FileStream(fileNamePath, FileMode.Open, FileAccess.Read);
            // Posts one file as a multipart/form-data body with a single "file" part. The server's
            // first response line must be JSON whose "flag" field is "Y".
            BinaryReader r = new BinaryReader(fs);
            //时间戳
            string strBoundary = "----------" + DateTime.Now.Ticks.ToString("x");
            // The closing marker starts with CRLF, which ends the file part, and is written after
            // the last file byte. The part header below begins directly with "--" and the boundary
            // because it opens the body.
            byte[] boundaryBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + strBoundary + "\r\n");
            //请求头部信息
            StringBuilder sb = new StringBuilder();
            sb.Append("--");
            sb.Append(strBoundary);
            sb.Append("\r\n");
            sb.Append("Content-Disposition: form-data; name=\"");
            sb.Append("file");
            sb.Append("\"; filename=\"");
            sb.Append(saveName);
            sb.Append("\";");
            sb.Append("\r\n");
            sb.Append("Content-Type: ");
            sb.Append("application/octet-stream");
            sb.Append("\r\n");
            sb.Append("\r\n");
            string strPostHeader = sb.ToString();
            // The part header is encoded as UTF-8, so a non-ASCII saveName is sent as UTF-8 bytes
            // in the filename field.
            byte[] postHeaderBytes = System.Text.Encoding.UTF8.GetBytes(strPostHeader);

            HttpWebRequest httpWebRequest2 = (HttpWebRequest)HttpWebRequest.Create(new Uri(httpPath));
            httpWebRequest2.Method = "POST";
            // With write buffering off, the body is streamed as it is written, so ContentLength
            // must be known up front. For a 10,000-byte file with a 150-byte header and a 31-byte
            // trailer it is 10,181; a byte count that does not match makes the request fail.
            httpWebRequest2.AllowWriteStreamBuffering = false; //对发送的数据不使用缓存
            httpWebRequest2.Timeout = 300000;        //设置获得响应的超时时间（300秒）
            httpWebRequest2.ContentType = "multipart/form-data; boundary=" + strBoundary;
            long length = fs.Length + postHeaderBytes.Length + boundaryBytes.Length;
            httpWebRequest2.ContentLength = length;
            try
            {
                int bufferLength = 4096;//每次上传4k
                byte[] buffer = new byte[bufferLength];
                long offset = 0;
                // The file is read and sent in 4 KB chunks after the header, and the trailer is
                // written after the last chunk.
                int size = r.Read(buffer, 0, bufferLength);
                Stream postStream = httpWebRequest2.GetRequestStream();
                //发送请求头部消息
                postStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
                while (size > 0)
                {
                    postStream.Write(buffer, 0, size);
                    offset += size;
                    size = r.Read(buffer, 0, bufferLength);
                }
                //添加尾部的时间戳
                postStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                postStream.Close();

                Stream s2 = httpWebRequest2.GetResponse().GetResponseStream();
                StreamReader sr2 = new StreamReader(s2);
                // Only the first response line is read. A missing "flag" field, non-JSON text or
                // an empty response throws and is returned through the catch; any flag other than
                // "Y" returns the raw line as the message.
                string result = sr2.ReadLine().ToString();
                s2.Close();
                sr2.Close();
                if (JsonConvert.DeserializeObject<JObject>(result)["flag"].ToString() == "Y")
                {
                    return new ResultData<string>
                    {
                        Success = true
                    };
                }
                else
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "方法:UploadRequest     将本地文件上传到指定的服务器(HttpWebRequest方法)   错误信息:" + result
                    };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "方法:UploadRequest     将本地文件上传到指定的服务器(HttpWebRequest方法)   错误信息:" + ex.Message
                };
            }
            finally
            {
                // The file handle is released on every path through the try block, whether the
                // upload succeeded or not.
                fs.Close();
                r.Close();
            }
        }

        #endregion

        #region DVG保存位置记忆

        /// <summary>
        /// 保存到索引文件
        /// </summary>
        /// <param name="dgvName"></param>
        /// <param name="IndexValue"></param>
        public static void SetDgvIndex(string dgvName, string IndexValue)
        {
            // A new Ini object is created on every call, so nothing is cached between reads and
            // writes in this class.
            Ini Ini = new Ini();
            Ini.SetDgvIndex(dgvName, IndexValue);
        }

        /// <summary>
        /// 读取索引文件
        /// </summary>
        /// <param name="dgvName"></param>
        public static string GetDgvIndex(string dgvName)
        {
            Ini Ini = new Ini();
            return Ini.GetDgvIndex(dgvName);
        }
        #endregion

        #region 明细标签打印
        /// <summary>
        /// 明细标签打印
        /// </summary>
        /// <param name="Fpqqlsh"></param>
        /// <param name="fphm"></param>
        /// <returns></returns>
        public ResultData<string> MXPrint(string Fpqqlsh, string fphm)
        {
            // The detail query's result is not inspected, and the method always reports success.
            new BllOrderPretreatment().GetOrderPretreatmentDetailBll(Fpqqlsh);
            
            return new ResultData<string>
            {
                Success = true,
                Message = "打印成功"
            };

        }


        #endregion

        #endregion

    }
}
