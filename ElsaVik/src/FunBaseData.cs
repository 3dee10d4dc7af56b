/*
 * Loads, caches and saves the client's settings, which sit in XML files in the application base
 * directory: XmlSetupBaseData.xml for most options, XmlSetupUpdateData.xml for update data,
 * QueryParameter.xml for user-defined query parameters and XmlSetupSpflbm.xml for a serialized
 * code list. At start-up, SetDataParameter reads the base and update files into the shared static
 * ModelDataParameter. InitializeData then runs the table checks and loads the code list; for the
 * ZyApi back end it also refreshes the token, the login expiry and the face-auth state. The Set
 * methods work in the other direction: each reloads the base file, copies a fixed subset of fields
 * from ModelDataParameter.BaseDataSetup into elements that already exist, and saves, so the
 * in-memory model must be edited before they run. The remaining static helpers build sequential
 * codes from a database counter and convert timestamps and code values for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ApiZyInvoice;
using TelriNix;
using ZalleTorModel;
using System.Security.Principal;
using System.Security.AccessControl;

namespace ElsaVik
{
    /// <summary>
    /// Instances hold no fields, so callers create one with new FunBaseData() for each call; all
    /// shared state lives in ModelDataParameter and in the XML files beside the executable.
    /// </summary>
    public class FunBaseData
    {

        /// <summary>
        /// 初始化文件夹
        /// </summary>
        public static void FunCheckFile()
        {
            // All five folders sit under the application base directory; any I/O failure is only
            // logged, so start-up continues without them.
            try
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;

                //日志
                string path1 = strPath + "/log";
                if (!System.IO.File.Exists(path1))
                {
                    // Directory.CreateDirectory leaves a folder that already exists untouched, so
                    // repeated start-ups do not fail at this step.
                    System.IO.Directory.CreateDirectory(path1);
                }
                //下载
                string path2 = strPath + "/FileDown";
                if (!System.IO.File.Exists(path2))
                {
                    System.IO.Directory.CreateDirectory(path2);
                }
                //下载人
                string path3 = path2 + "/DownLoader";
                // DownLoader, DownProgram and FileInvoice nest inside FileDown; CreateDirectory
                // would also build FileDown if it were missing, so these blocks do not depend on
                // running in this order.
                if (!System.IO.File.Exists(path3))
                {
                    System.IO.Directory.CreateDirectory(path3);
                }
                //下载程序
                string path4 = path2 + "/DownProgram";
                if (!System.IO.File.Exists(path4))
                {
                    System.IO.Directory.CreateDirectory(path4);
                }
                //开票员下载的发票
                string path5 = path2 + "/FileInvoice";
                if (!System.IO.File.Exists(path5))
                {
                    System.IO.Directory.CreateDirectory(path5);
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("FrmMain/CheckFile", "文件初始化失败" + ex.Message);
            }
        }

        /// <summary>
        /// 设置文件权限
        /// </summary>
        public static void SetEveryoneFullControl()
        {
            // Runs at the start of GetModelSetupBaseData, before the settings file is read and
            // later rewritten; every exception, such as one raised when the process may not change
            // ACLs, is only logged.
            try
            {
                // On Unix the method returns before touching any ACL, so permissions stay as they
                // are.
                if (Environment.OSVersion.Platform == PlatformID.Unix) return; // Mono没有文件ACL
                string DirectoryPath = AppDomain.CurrentDomain.BaseDirectory;
                // 获取文件的当前权限设置
                FileSecurity fileSecurity = System.IO.File.GetAccessControl(DirectoryPath);

                // 检查所有用户是否存在未含完全控制的允许权限
                bool needAdd = true;
                // Both explicit and inherited rules are read in NTAccount form, so each identity
                // can be compared as an account-name string.
                foreach (FileSystemAccessRule rule in fileSecurity.GetAccessRules(true, true, typeof(NTAccount)))
                {
                    // The loop ends at the first Allow rule for Everyone whose rights lack some
                    // FullControl bits; finding such a rule clears needAdd, so nothing is added.
                    // If there is no Everyone rule, or only ones that already carry full control,
                    // needAdd stays true.
                    if (rule.IdentityReference.Value.Equals("Everyone") && rule.AccessControlType == AccessControlType.Allow && (rule.FileSystemRights & FileSystemRights.FullControl) != FileSystemRights.FullControl)
                    {
                        needAdd = false;
                        break;
                    }
                }
                // 添加所有用户完全控制权限
                if (needAdd)
                {
                    // The rule is added to the in-memory descriptor first and takes effect only
                    // when SetAccessControl writes the descriptor back to the path.
                    fileSecurity.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow));
                    // 将更新后的权限设置应用到文件
                    System.IO.File.SetAccessControl(DirectoryPath, fileSecurity);
                }
            }
            catch (Exception ex)
            {
                FunLog.Error("FunBaseData/SetEveryoneFullControl", "文件权限设置失败" + ex.Message);
            }
        }

        /// <summary>
        /// 检测用户信息登陆失效时间
        /// </summary>
        private static void CheckTaxAccountLoginTime()
        {
            // Expires the stored tax-account login after 7 hours. Only an active login ('Y') with
            // a recorded time is checked; an expired one is reset in memory and written to
            // XmlSetupBaseData.xml.
            ModelUserData userData = ModelDataParameter.BaseDataSetup.UserData;
            if (userData.TaxAccountLoginStatus != "Y")
            {
                return;
            }
            // An empty time leaves nothing to compare, so the status stays as it is even when it
            // is 'Y'.
            if (string.IsNullOrWhiteSpace(userData.TaxAccountLoginTime))
            {
                return;
            }
            // DateTime.Parse uses the current culture and throws on a malformed value; nothing
            // here catches it, so the exception reaches the caller of InitializeData.
            DateTime takSpan = DateTime.Parse(userData.TaxAccountLoginTime);
            // Elapsed time since login. For example, a login stored as 08:00 and checked at 15:30
            // gives 7.5 hours, which passes the threshold below.
            TimeSpan ts = new TimeSpan(System.DateTime.Now.Ticks - takSpan.Ticks);

            // Any span under 7 hours keeps the session, including a negative span from a login
            // time in the future.
            if (ts.TotalHours < 7)
            {
                return;
            }
            // Both fields are cleared together, so the saved status 'N' is never paired with an
            // old login time.
            userData.TaxAccountLoginStatus = "N";
            userData.TaxAccountLoginTime = "";

            ModelDataParameter.BaseDataSetup.UserData = userData;
            // SetApiLoginStatus reads these two fields back from
            // ModelDataParameter.BaseDataSetup.UserData and saves them. It has no try block, so a
            // file error propagates from here.
            new FunBaseData().SetApiLoginStatus();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public static void InitializeData()
        {
            // Needs SetDataParameter to have filled ModelDataParameter first, because the ZyApi
            // branch reads BaseDataSetup and ZyApiParmt without null checks. The FunCheckColumn
            // steps run in this fixed order before any API call.
            FunCheckColumn funCheckColumn = new FunCheckColumn();
            funCheckColumn.CheckTableOrderRelationshipDtBll();
            funCheckColumn.CheckTableOrderOldDataBll();
            funCheckColumn.SKFP_EepdjbhdeleteBll();//更新无效的Eepdjbh销账单号
            funCheckColumn.CheckTableAutomaticTaskBll();//检测自动化的配置的表
            funCheckColumn.CheckTableGoodsRatePolicykBll();
            funCheckColumn.CheckDataColumn();
            // A failed load of the code table gives an empty list rather than null, so later
            // lookups simply find no entries.
            ModelDataParameter.SpflbmList = GetListSpflbm();


            // Only the ZyApi back end gets the token, login-expiry and authentication checks; any
            // other ApiType ends the method here.
            if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
            {
                // The web token is requested before the login check, and its outcome is not
                // checked at this point.
                new ApiInvoiceZy().GetWebTokenBll();
                CheckTaxAccountLoginTime();
                // A 'Y' status already held skips the remote face-auth query. SetDataParameter
                // replaces ZyApiParmt with a new object, which discards whatever status the old
                // one held.
                if (ModelDataParameter.ZyApiParmt.AuthenticationStatus == "Y")
                {
                    return;
                }
                var result = new ApiInvoiceZy().GetFaceAuthStateBll();
                // A failed call and the S002 message code both count as not authenticated; every
                // other successful reply sets 'Y'.
                if (result.Success == false||result.MsgCode=="S002")
                {
                    ModelDataParameter.ZyApiParmt.AuthenticationStatus = "N";
                    return;
                }
                else
                {
                    ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";
                }
            }
        }

        /// <summary>
        /// 获取参数配置
        /// </summary>
        /// <returns></returns>
        public ResultData<string> SetDataParameter()
        {
            try
            {
                // Both files are read before any shared state changes. If either read fails, the
                // existing ModelDataParameter values stay in place and that reader's message is
                // appended to the error text.
                ResultData<ModelSetupBase> resBaseData = GetModelSetupBaseData();
                if (!resBaseData.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "系统配置信息读取错误" + resBaseData.Message
                    };
                }
                ResultData<ModelProgramVersion> reProgramVersion = GetModelProgramVersion();
                if (!reProgramVersion.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "系统配置信息读取错误" + reProgramVersion.Message
                    };
                }

                // The whole setup objects are replaced only after both reads have succeeded.
                ModelDataParameter.BaseDataSetup = resBaseData.DataModel;
                ModelDataParameter.ProgramUpdateSetup = reProgramVersion.DataModel;
                // A new RequestZyApiParmt drops all state held by the previous instance; the new
                // object's own WebUrl is passed as the default when ZyApiUrl is read from
                // SystemSetup.
                ModelDataParameter.ZyApiParmt = new RequestZyApiParmt();
                ModelDataParameter.ZyApiParmt.WebUrl = FunXmlDoc.GetXmlSingleNode("xml/SystemSetup", "ZyApiUrl", ModelDataParameter.ZyApiParmt.WebUrl, "XmlSetupBaseData.xml");
                return new ResultData<string>
                {
                    Success = true
                };
            }
            catch (Exception ex)
            {
                // This failure result carries no Message; the exception text reaches only the log.
                FunLog.Error("aaa", ex.Message);
                return new ResultData<string>
                {
                    Success = false
                };
            }
        }

        /// <summary>
        /// 获取或设置node
        /// </summary>
        /// <param name="NodeName"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        public XmlNode SetOrGetNode(string NodeName, XmlDocument xmlDocument)
        {
            // Called with a document loaded from XmlSetupBaseData.xml. If the root has no direct
            // child named NodeName, an empty element is appended, the document is saved over that
            // file and then loaded again before the node is selected.
            XmlNode node = xmlDocument.SelectSingleNode("xml/" + NodeName);
            if (node == null)
            {
                //创建Node 接点
                XmlElement root = xmlDocument.DocumentElement;
                XmlNode n = xmlDocument.CreateNode(XmlNodeType.Element, NodeName, "");
                root.AppendChild(n);
                //保存
                xmlDocument.Save(AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml");
                //重新读取
                xmlDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml");
                node = xmlDocument.SelectSingleNode("xml/" + NodeName);
            }
            return node;
        }

        /// <summary>
        /// 获取配置初始化
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelSetupBase> GetModelSetupBaseData()
        {
            try
            {
                // Directory permissions are adjusted before the settings file is read for the
                // first time.
                SetEveryoneFullControl();
                ModelSetupBase resModelSetupBase = new ModelSetupBase();
                //实例化一个文档对象
                XmlDocument xmlDoc = new XmlDocument();
                //加载xml文件
                xmlDoc.Load(AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml");

                // Required values are read through the element indexer: a missing element yields
                // null, the InnerText access throws, and the catch turns the whole load into
                // Success = false. Optional values go through FunXmlDoc.GetXmlSingleNode, with the
                // literal passed third as their default.
                XmlNode SystemNode = xmlDoc.SelectSingleNode("xml/SystemSetup");
                resModelSetupBase.SystemSetup = new ModelSetupSystem()
                {

                    DataBaseType = SystemNode["DataBaseType"].InnerText,
                    ApiType = SystemNode["ApiType"].InnerText,
                    DownFlog = FunXmlDoc.GetXmlSingleNode("xml/SystemSetup", "DownFlog", "默认方案", "XmlSetupBaseData.xml"),//非空判断
                    OnlyInvoiced = FunXmlDoc.GetXmlSingleNode("xml/SystemSetup", "OnlyInvoiced", "N", "XmlSetupBaseData.xml")
                };
                //邮件信息校验
                SetOrGetNode("EmailSetting", xmlDoc);
                // The SetOrGetNode call above makes sure the EmailSetting element exists on disk
                // before its four values are read; UserEmail defaults to 'N' and the SMTP values
                // default to an empty string.
                resModelSetupBase.EmailSetting = new EmailSetting
                {
                    smtpEmail = FunXmlDoc.GetXmlSingleNode("xml/EmailSetting", "smtpEmail", "", "XmlSetupBaseData.xml"),
                    smtpCode = FunXmlDoc.GetXmlSingleNode("xml/EmailSetting", "smtpCode", "", "XmlSetupBaseData.xml"),
                    smtpCodeType = FunXmlDoc.GetXmlSingleNode("xml/EmailSetting", "smtpCodeType", "", "XmlSetupBaseData.xml"),
                    UserEmail = FunXmlDoc.GetXmlSingleNode("xml/EmailSetting", "UserEmail", "N", "XmlSetupBaseData.xml")
                };




                // EnterpriseSetup must contain Name, TaxNum, Address, TelPhone and Account;
                // BankName and BankNumber are optional and default to an empty string.
                XmlNode EnterpriseNode = xmlDoc.SelectSingleNode("xml/EnterpriseSetup");

                resModelSetupBase.EnterpriseSetup = new ModelSetupEnterprise()
                {
                    Name = EnterpriseNode["Name"].InnerText,
                    TaxNum = EnterpriseNode["TaxNum"].InnerText,
                    Address = EnterpriseNode["Address"].InnerText,
                    TelPhone = EnterpriseNode["TelPhone"].InnerText,
                    Account = EnterpriseNode["Account"].InnerText
                };
                resModelSetupBase.EnterpriseSetup.BankName = FunXmlDoc.GetXmlSingleNode("xml/EnterpriseSetup", "BankName", "", "XmlSetupBaseData.xml");
                resModelSetupBase.EnterpriseSetup.BankNumber = FunXmlDoc.GetXmlSingleNode("xml/EnterpriseSetup", "BankNumber", "", "XmlSetupBaseData.xml");


                // Clerk, MachineCode and ExtensionNum are required children of InvoiceSetup; the
                // flags that follow are optional and mostly default to 'N' or 'Y'.
                XmlNode InvoiceNode = xmlDoc.SelectSingleNode("xml/InvoiceSetup");

                resModelSetupBase.InvoiceSetup = new ModelSetupInvoice()
                {
                    Clerk = InvoiceNode["Clerk"].InnerText,
                    MachineCode = InvoiceNode["MachineCode"].InnerText,
                    ExtensionNum = InvoiceNode["ExtensionNum"].InnerText
                };
                resModelSetupBase.InvoiceSetup.FHR = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "FHR", "", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.SHR = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "SHR", "", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsDifferentRate = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsDifferentRate", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsHbRemark = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsHbRemark", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsNoTaxNumberMadeTicket = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsNoTaxNumberMadeTicket", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsOrderdoubleSelection = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsOrderdoubleSelection", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsDifferentRateCd = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsDifferentRateCd", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsShowXsfYhzh = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsShowXsfYhzh", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsShowGfYhzh = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsShowGfYhzh", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsShowXsfdz = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsShowXsfdz", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsShowGfdz = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsShowGfdz", "N", "XmlSetupBaseData.xml");
                // int.Parse converts the stored day count (default "14") and interval (default
                // "10"). A non-numeric value throws and fails the entire load, not just this
                // field.
                resModelSetupBase.InvoiceSetup.AutomaticTaskDay = int.Parse(FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutomaticTaskDay", "14", "XmlSetupBaseData.xml"));
                resModelSetupBase.InvoiceSetup.AutomaticTaskInterval = int.Parse(FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutomaticTaskInterval", "10", "XmlSetupBaseData.xml"));
                resModelSetupBase.InvoiceSetup.AutomaticPrintInvoice = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutomaticPrintInvoice", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.FirstAuto = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "FirstAuto", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.AutoProcPrint = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutoProcPrint", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.AutoMinShow = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutoMinShow", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsFileUploadServer = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsFileUploadServer", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.FileServerPath = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "FileServerPath", "", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsRemarkAddCode = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsRemarkAddCode", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsHbRemark = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsHbRemark", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsPiHaoHeBing = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsPiHaoHeBing", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.SendEmail = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "SendEmail", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsZkhHb = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsZkhHb", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsbZkhcf = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsbZkhcf", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsbZkhdx = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsbZkhdx", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsOrderGoodsCd = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsOrderGoodsCd", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.ManualInvoice = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "ManualInvoice", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.AutoInvoice = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutoInvoice", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsGoodsRatePolicy = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsGoodsRatePolicy", "N", "XmlSetupBaseData.xml");
                // zpxe, InvoiveShowSplit and BS stay strings here even though their defaults look
                // numeric ('10000', '0.75', '0').
                resModelSetupBase.InvoiceSetup.zpxe = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "zpxe", "10000", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.Mergename = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "Mergename", "清单模式", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.IsMerge = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "IsMerge", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.DWDJHB = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "DWDJHB", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.InvoiveShowSplit = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "InvoiveShowSplit", "0.75", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.CallBack = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "CallBack", "", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.JXFP = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "JXFP", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.CheckTax = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "CheckTax", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.CheckOpen = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "CheckOpen", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.DLXDJBTPHHB = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "DLXDJBTPHHB", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.BS = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "BS", "0", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.NOHB = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "NOHB", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.RedLJ = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "RedLJ", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.SendCloud = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "SendCloud", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.SendPhone = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "SendPhone", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.ckhztb = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "ckhztb", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.sljy = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "sljy", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.AutoGetHH = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "AutoGetHH", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.InvoiceSetup.ZRShowNum = FunXmlDoc.GetXmlSingleNode("xml/InvoiceSetup", "ZRShowNum", "Y", "XmlSetupBaseData.xml");



                #region  系统日志
                //系统日志
                SetOrGetNode("Log", xmlDoc);
                // When the Log section has no value, LogTime defaults to today's date in
                // yyyy-MM-dd form and LogIndex to '1'.
                resModelSetupBase.LogTime = FunXmlDoc.GetXmlSingleNode("xml/Log", "LogTime", DateTime.Now.ToString("yyyy-MM-dd"), "XmlSetupBaseData.xml");


                resModelSetupBase.LogIndex = FunXmlDoc.GetXmlSingleNode("xml/Log", "LogIndex", "1", "XmlSetupBaseData.xml");

                // NstApiSetup and all four of its children are required; the values are stored as
                // PubApiSetup.
                XmlNode ApiNode = xmlDoc.SelectSingleNode("xml/NstApiSetup");
                resModelSetupBase.PubApiSetup = new ModelSetupNstApi()
                {

                    RequestPath = ApiNode["RequestPath"].InnerText,
                    AppKey = ApiNode["AppKey"].InnerText,
                    AppSecret = ApiNode["AppSecret"].InnerText,
                    Token = ApiNode["Token"].InnerText
                };
                #endregion

                #region 打印信息
                XmlNode PrintNode = xmlDoc.SelectSingleNode("xml/PrintSetup");
                string InvoicePrintName = PrintNode["InvoicePrintName"].InnerText;
                string InvoicePrintSize = null;
                string PrintSizeStatus = null;
                // InvoicePrintSize and PrintSizeStatus are taken straight from the element when it
                // exists; only a missing element goes through GetXmlSingleNode, with the defaults
                // 'A4' and 'Y'.
                if (PrintNode["InvoicePrintSize"] != null)
                {
                    InvoicePrintSize = PrintNode["InvoicePrintSize"].InnerText;
                }
                else
                {
                    InvoicePrintSize = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "InvoicePrintSize", "A4", "XmlSetupBaseData.xml");
                }
                if (PrintNode["PrintSizeStatus"] != null)
                {
                    PrintSizeStatus = PrintNode["PrintSizeStatus"].InnerText;
                }
                else
                {
                    PrintSizeStatus = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "PrintSizeStatus", "Y", "XmlSetupBaseData.xml");
                }

                // A new PrinterSettings starts on the system default printer; its PrinterName
                // changes only if the configured printer is installed.
                System.Drawing.Printing.PrinterSettings printDoc = new System.Drawing.Printing.PrinterSettings();
                System.Drawing.Printing.PaperSize paperSize = new System.Drawing.Printing.PaperSize();
                bool isname = false;
                // A blank printer name skips the printer lookup and leaves PrintSetup as a default
                // ModelSetupPrint, whose name and paper size come from that type's own initial
                // values.
                if (InvoicePrintName.Trim() != "")
                {
                    // Names are compared exactly, including case and spaces, against the list of
                    // installed printers.
                    foreach (String defalutPirnterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    {
                        if (defalutPirnterName == InvoicePrintName)
                        {
                            isname = true;
                            break;
                        }
                    }
                    if (isname)
                    {
                        printDoc.PrinterName = InvoicePrintName;
                    }

                    // Paper sizes come from the printer printDoc now points at, so an unknown
                    // configured name means the default printer's papers are searched. The loop
                    // never breaks, so the last size whose name equals InvoicePrintSize wins; with
                    // no match, the bare new PaperSize() remains.
                    foreach (System.Drawing.Printing.PaperSize ps in printDoc.PaperSizes)
                    {
                        if (ps.PaperName == InvoicePrintSize)
                        {
                            paperSize = ps;
                        }
                    }
                    // A configured printer that is not installed is replaced by the first
                    // installed printer. With no printers installed, InstalledPrinters[0] throws
                    // and the whole load fails.
                    resModelSetupBase.PrintSetup = new ModelSetupPrint()
                    {
                        InvoicePrintName = isname ? InvoicePrintName : System.Drawing.Printing.PrinterSettings.InstalledPrinters[0],
                        PaperSize = paperSize

                    };
                }
                else
                {
                    resModelSetupBase.PrintSetup = new ModelSetupPrint();
                }
                // These print values are applied in both branches, after PrintSetup has been
                // created.
                resModelSetupBase.PrintSetup.PrintSizeStatus = PrintSizeStatus;
                resModelSetupBase.PrintSetup.FileType = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "FileType", "PDF", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.PrintNum = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "PrintNum", "1", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.IsLandscape = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "IsLandscape", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.SMDY = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "SMDY", "N", "XmlSetupBaseData.xml");

                resModelSetupBase.PrintSetup.UserPy = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "UserPy", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.ToUp = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "ToUp", "0", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.ToDown = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "ToDown", "0", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.ToLeft = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "ToLeft", "0", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.ToRight = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "ToRight", "0", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.AutoPrintZP = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "AutoPrintZP", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.PrintFimaly = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "PrintFimaly", "宋体", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.BYFA = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "BYFA", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.PrintSetup.BYFA2 = FunXmlDoc.GetXmlSingleNode("xml/PrintSetup", "BYFA2", "N", "XmlSetupBaseData.xml");
                #endregion


                // Each ProcedureList entry needs DataType, ProcedureName and SqlType children;
                // GetElementsByTagName(...)[0] is null for a missing child, and the read then
                // throws. Entries keep their file order, and duplicates stay as separate items.
                XmlNodeList ProcedureList = xmlDoc.SelectNodes("xml/DataBaseSqlSetup/ProcedureList");

                resModelSetupBase.ProcedureSetupList = new List<ModelSetupProcedure>();
                foreach (XmlElement xmltx in ProcedureList)
                {
                    resModelSetupBase.ProcedureSetupList.Add(new ModelSetupProcedure()
                    {
                        DataType = xmltx.GetElementsByTagName("DataType")[0].InnerText,
                        ProcedureName = xmltx.GetElementsByTagName("ProcedureName")[0].InnerText,
                        SqlType = xmltx.GetElementsByTagName("SqlType")[0].InnerText
                    });
                }

                #region 用户信息
                // IsDefault, UserName and PassWord are required. The tax-account values below are
                // optional: TaxAccountLoginStatus defaults to 'N' and TaxAccountLoginTime to
                // empty, which CheckTaxAccountLoginTime treats as no active login.
                XmlNode UserDataNode = xmlDoc.SelectSingleNode("xml/UserData");

                resModelSetupBase.UserData = new ModelUserData
                {
                    IsDefault = UserDataNode["IsDefault"].InnerText,
                    UserName = UserDataNode["UserName"].InnerText,
                    PassWord = UserDataNode["PassWord"].InnerText,
                };

                resModelSetupBase.UserData.TaxAccountNumber = FunXmlDoc.GetXmlSingleNode("xml/UserData", "TaxAccountNumber", "", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.TaxAccountPwd = FunXmlDoc.GetXmlSingleNode("xml/UserData", "TaxAccountPwd", "", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.taxsf = FunXmlDoc.GetXmlSingleNode("xml/UserData", "taxsf", "01", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.IsMDL = FunXmlDoc.GetXmlSingleNode("xml/UserData", "IsMDL", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.TaxAccountLoginStatus = FunXmlDoc.GetXmlSingleNode("xml/UserData", "TaxAccountLoginStatus", "N", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.TaxAccountLoginTime = FunXmlDoc.GetXmlSingleNode("xml/UserData", "TaxAccountLoginTime", "", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.IsLoginStatus = FunXmlDoc.GetXmlSingleNode("xml/UserData", "IsLoginStatus", "Y", "XmlSetupBaseData.xml");
                resModelSetupBase.UserData.TimeSpan = FunXmlDoc.GetXmlSingleNode("xml/UserData", "TimeSpan", "123", "XmlSetupBaseData.xml");
                #endregion


                #region  可用的参数
                // Parses the parameters the same way as LoadParameter, but fills the new model
                // instead of the shared one; a missing QueryParameter.xml fails the whole settings
                // load.
                XmlDocument queydoc = new XmlDocument();
                queydoc.Load(AppDomain.CurrentDomain.BaseDirectory + "/QueryParameter.xml");
                List<ModelSetupBase.Parameter> parameters = new List<ModelSetupBase.Parameter>();
                XmlNodeList nodeList = queydoc.SelectNodes("/xml/QueryParameter/Parameter");
                foreach (XmlNode node in nodeList)
                {
                    ModelSetupBase.Parameter parameter = new ModelSetupBase.Parameter();
                    parameter.EnglishName = node.SelectSingleNode("EnglishName").InnerText;
                    parameter.ChinaName = node.SelectSingleNode("ChinaName").InnerText;
                    parameter.ParameterType = node.SelectSingleNode("ParameterType").InnerText;
                    parameters.Add(parameter);
                }
                resModelSetupBase.QueryParameter = parameters;
                #endregion

                return new ResultData<ModelSetupBase>
                {
                    Success = true,
                    DataModel = resModelSetupBase
                };

            }
            catch (Exception ex)
            {
                FunLog.Error("GetModelSetupBaseData", ex.Message);
                return new ResultData<ModelSetupBase>
                {
                    Success = false,
                    Message = "系统错误,配置读取失败" + ex.Message
                };
            }
        }

        /// <summary>
        /// 获取配置-更新
        /// </summary>
        /// <returns></returns>
        public ResultData<ModelProgramVersion> GetModelProgramVersion()
        {
            try
            {
                //实例化一个文档对象
                XmlDocument xmlDoc = new XmlDocument();
                //加载xml文件
                xmlDoc.Load(AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupUpdateData.xml");

                // ProgramUpdateWebUrl and ProductVersion are required; ProductVersion is stored as
                // DownLoaderVersion. Any error returns a generic message, and the details go only
                // to the log.
                XmlNode root = xmlDoc.SelectSingleNode("xml/SystemSetup");

                ModelProgramVersion model = new ModelProgramVersion()
                {
                    ProgramUpdateWebUrl = root["ProgramUpdateWebUrl"].InnerText,
                    DownLoaderVersion = root["ProductVersion"].InnerText
                };
                return new ResultData<ModelProgramVersion>
                {
                    Success = true,
                    DataModel = model
                };
            }

            catch (Exception ex)
            {
                FunLog.Error("FunBaseData/GetModelProgramVersion", ex.Message);
                return new ResultData<ModelProgramVersion>
                {
                    Success = false,
                    Message = "配置信息读取错误"
                };
            }
        }

        /// <summary>
        /// 获取发票的编码表
        /// </summary>
        /// <returns></returns>
        public static List<ModelSpflbm> GetListSpflbm()
        {
            try
            {
                // XmlSerializer reads the whole file as a List<ModelSpflbm>, so its root and item
                // element names must match that type's XML mapping; any failure is logged and
                // replaced by an empty list.
                string tjPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupSpflbm.xml";
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<ModelSpflbm>));
                XmlTextReader xr = new XmlTextReader(tjPath);
                return (List<ModelSpflbm>)xmlSerializer.Deserialize(xr);
            }
            catch (Exception ex)
            {
                FunLog.Error("FunBaseData/GetListSpflbm", ex.Message);
                return new List<ModelSpflbm>();
            }
        }
        /// <summary>
        /// Writes the editable part of ModelDataParameter.BaseDataSetup back to
        /// XmlSetupBaseData.xml. Values such as DataBaseType, OnlyInvoiced, the automatic-task
        /// settings, FileType and most user fields are not written here; some of them are saved by
        /// SetAutomaticSetup, SetDownFileType, SetModelUserData and SetApiLoginStatus.
        /// </summary>
        public ResultData<string> SetModelSetupBaseData()
        {
            try
            {
                ModelSetupBase modelBase = ModelDataParameter.BaseDataSetup;
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml";
                XmlDocument xmldoc = new XmlDocument();

                // The stream is closed right after loading, so Save at the end can reopen the same
                // file; FileMode.Open throws if the file does not exist.
                System.IO.FileStream stream = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
                xmldoc.Load(stream);
                stream.Close();

                #region  系统
                //获取节点
                XmlNode root = xmldoc.SelectSingleNode("xml/SystemSetup");
                // Every target element must already exist: the indexer returns null for a missing
                // one and the assignment throws. Because Save is the last step, such a failure
                // leaves the file unchanged.
                root["ApiType"].InnerText = modelBase.SystemSetup.ApiType;
                root["DownFlog"].InnerText = modelBase.SystemSetup.DownFlog;
                #endregion

                #region  企业
                //获取节点
                XmlNode EnterpriseSetup = xmldoc.SelectSingleNode("xml/EnterpriseSetup");
                EnterpriseSetup["Name"].InnerText = modelBase.EnterpriseSetup.Name;
                EnterpriseSetup["TaxNum"].InnerText = modelBase.EnterpriseSetup.TaxNum;
                EnterpriseSetup["Address"].InnerText = modelBase.EnterpriseSetup.Address;
                EnterpriseSetup["TelPhone"].InnerText = modelBase.EnterpriseSetup.TelPhone;
                EnterpriseSetup["BankName"].InnerText = modelBase.EnterpriseSetup.BankName;
                EnterpriseSetup["BankNumber"].InnerText = modelBase.EnterpriseSetup.BankNumber;
                EnterpriseSetup["Account"].InnerText = modelBase.EnterpriseSetup.Account;


                #endregion

                #region  发票
                //获取节点
                XmlNode InvoiceSetup = xmldoc.SelectSingleNode("xml/InvoiceSetup");
                InvoiceSetup["Clerk"].InnerText = modelBase.InvoiceSetup.Clerk;


                InvoiceSetup["RedLJ"].InnerText = modelBase.InvoiceSetup.RedLJ;
                InvoiceSetup["FHR"].InnerText = modelBase.InvoiceSetup.FHR;
                InvoiceSetup["SHR"].InnerText = modelBase.InvoiceSetup.SHR;
                InvoiceSetup["MachineCode"].InnerText = modelBase.InvoiceSetup.MachineCode;
                InvoiceSetup["ExtensionNum"].InnerText = modelBase.InvoiceSetup.ExtensionNum;

                InvoiceSetup["IsDifferentRate"].InnerText = modelBase.InvoiceSetup.IsDifferentRate;
                InvoiceSetup["IsDifferentRateCd"].InnerText = modelBase.InvoiceSetup.IsDifferentRateCd;
                InvoiceSetup["sljy"].InnerText = modelBase.InvoiceSetup.sljy;

                InvoiceSetup["IsOrderGoodsCd"].InnerText = modelBase.InvoiceSetup.IsOrderGoodsCd;
                InvoiceSetup["IsOrderdoubleSelection"].InnerText = modelBase.InvoiceSetup.IsOrderdoubleSelection;

                InvoiceSetup["IsNoTaxNumberMadeTicket"].InnerText = modelBase.InvoiceSetup.IsNoTaxNumberMadeTicket;

                InvoiceSetup["IsShowXsfYhzh"].InnerText = modelBase.InvoiceSetup.IsShowXsfYhzh;
                InvoiceSetup["IsShowGfYhzh"].InnerText = modelBase.InvoiceSetup.IsShowGfYhzh;
                InvoiceSetup["IsShowXsfdz"].InnerText = modelBase.InvoiceSetup.IsShowXsfdz;
                InvoiceSetup["IsShowGfdz"].InnerText = modelBase.InvoiceSetup.IsShowGfdz;


                InvoiceSetup["IsFileUploadServer"].InnerText = modelBase.InvoiceSetup.IsFileUploadServer;
                InvoiceSetup["FileServerPath"].InnerText = modelBase.InvoiceSetup.FileServerPath;

                InvoiceSetup["IsRemarkAddCode"].InnerText = modelBase.InvoiceSetup.IsRemarkAddCode;

                InvoiceSetup["IsHbRemark"].InnerText = modelBase.InvoiceSetup.IsHbRemark;

                InvoiceSetup["IsPiHaoHeBing"].InnerText = modelBase.InvoiceSetup.IsPiHaoHeBing;

                InvoiceSetup["SendEmail"].InnerText = modelBase.InvoiceSetup.SendEmail;
                InvoiceSetup["IsZkhHb"].InnerText = modelBase.InvoiceSetup.IsZkhHb;

                InvoiceSetup["IsbZkhcf"].InnerText = modelBase.InvoiceSetup.IsbZkhcf;

                InvoiceSetup["IsbZkhdx"].InnerText = modelBase.InvoiceSetup.IsbZkhdx;

                InvoiceSetup["SendPhone"].InnerText = modelBase.InvoiceSetup.SendPhone;
                InvoiceSetup["ManualInvoice"].InnerText = modelBase.InvoiceSetup.ManualInvoice;
                InvoiceSetup["AutoInvoice"].InnerText = modelBase.InvoiceSetup.AutoInvoice;
                InvoiceSetup["IsGoodsRatePolicy"].InnerText = modelBase.InvoiceSetup.IsGoodsRatePolicy;
                InvoiceSetup["zpxe"].InnerText = modelBase.InvoiceSetup.zpxe;
                InvoiceSetup["Mergename"].InnerText = modelBase.InvoiceSetup.Mergename;
                InvoiceSetup["IsMerge"].InnerText = modelBase.InvoiceSetup.IsMerge;
                InvoiceSetup["DWDJHB"].InnerText = modelBase.InvoiceSetup.DWDJHB;
                InvoiceSetup["InvoiveShowSplit"].InnerText = modelBase.InvoiceSetup.InvoiveShowSplit;
                InvoiceSetup["AutoGetHH"].InnerText = modelBase.InvoiceSetup.AutoGetHH;
                InvoiceSetup["CallBack"].InnerText = modelBase.InvoiceSetup.CallBack;
                InvoiceSetup["CheckTax"].InnerText = modelBase.InvoiceSetup.CheckTax;
                InvoiceSetup["DLXDJBTPHHB"].InnerText = modelBase.InvoiceSetup.DLXDJBTPHHB;
                InvoiceSetup["BS"].InnerText = modelBase.InvoiceSetup.BS;
                InvoiceSetup["NOHB"].InnerText = modelBase.InvoiceSetup.NOHB;
                InvoiceSetup["SendCloud"].InnerText = modelBase.InvoiceSetup.SendCloud;
                InvoiceSetup["ckhztb"].InnerText = modelBase.InvoiceSetup.ckhztb;
                InvoiceSetup["ZRShowNum"].InnerText = modelBase.InvoiceSetup.ZRShowNum;



                #endregion
                #region 用户
                // IsLoginStatus is the only user field saved here; the account and tax-login
                // values go through SetModelUserData and SetApiLoginStatus.
                xmldoc.SelectSingleNode("xml/UserData")["IsLoginStatus"].InnerText = modelBase.UserData.IsLoginStatus;
                #endregion
                #region 公共接口
                //获取节点
                XmlNode ApiNode = xmldoc.SelectSingleNode("xml/NstApiSetup");
                ApiNode["RequestPath"].InnerText = modelBase.PubApiSetup.RequestPath;
                ApiNode["AppKey"].InnerText = modelBase.PubApiSetup.AppKey;
                ApiNode["AppSecret"].InnerText = modelBase.PubApiSetup.AppSecret;
                ApiNode["Token"].InnerText = modelBase.PubApiSetup.Token;
                #endregion
                #region 打印
                //获取节点
                XmlNode PrintSetup = xmldoc.SelectSingleNode("xml/PrintSetup");
                PrintSetup["InvoicePrintName"].InnerText = modelBase.PrintSetup.InvoicePrintName;
                // The paper size is stored by its PaperName, which is the string
                // GetModelSetupBaseData later matches against the printer's paper list.
                PrintSetup["InvoicePrintSize"].InnerText = modelBase.PrintSetup.PaperSize.PaperName;
                PrintSetup["PrintSizeStatus"].InnerText = modelBase.PrintSetup.PrintSizeStatus;
                PrintSetup["SMDY"].InnerText = modelBase.PrintSetup.SMDY;
                PrintSetup["PrintNum"].InnerText = modelBase.PrintSetup.PrintNum;
                PrintSetup["IsLandscape"].InnerText = modelBase.PrintSetup.IsLandscape;
                PrintSetup["UserPy"].InnerText = modelBase.PrintSetup.UserPy;
                PrintSetup["ToUp"].InnerText = modelBase.PrintSetup.ToUp;
                PrintSetup["ToDown"].InnerText = modelBase.PrintSetup.ToDown;
                PrintSetup["ToLeft"].InnerText = modelBase.PrintSetup.ToLeft;
                PrintSetup["ToRight"].InnerText = modelBase.PrintSetup.ToRight;
                PrintSetup["AutoPrintZP"].InnerText = modelBase.PrintSetup.AutoPrintZP;
                PrintSetup["PrintFimaly"].InnerText = modelBase.PrintSetup.PrintFimaly;

                PrintSetup["BYFA"].InnerText = modelBase.PrintSetup.BYFA;
                PrintSetup["BYFA2"].InnerText = modelBase.PrintSetup.BYFA2;
                #endregion
                //邮件配置
                XmlNode EmailSettingNode = xmldoc.SelectSingleNode("xml/EmailSetting");
                // GetModelSetupBaseData creates the EmailSetting element on disk through
                // SetOrGetNode, but the four child elements written here still have to be present.
                EmailSettingNode["UserEmail"].InnerText = modelBase.EmailSetting.UserEmail;
                EmailSettingNode["smtpEmail"].InnerText = modelBase.EmailSetting.smtpEmail;
                EmailSettingNode["smtpCode"].InnerText = modelBase.EmailSetting.smtpCode;
                EmailSettingNode["smtpCodeType"].InnerText = modelBase.EmailSetting.smtpCodeType;

                // Save rewrites the whole document, so any change made to the file by someone else
                // since the load above is overwritten.
                xmldoc.Save(strPath);
                return new ResultData<string>
                {
                    Success = true,
                    Message = "修改成功"
                };
            }
            catch (Exception ex)
            {

                FunLog.Error("ElsaVik/SetModelSetupBaseData", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "系统错误,更新失败" + ex.Message
                };
            }
        }
        /// <summary>
        /// 获取自定义参数
        /// </summary>
        public static void LoadParameter()
        {
            //实例化一个文档对象
            XmlDocument queydoc = new XmlDocument();
            //加载xml文件
            queydoc.Load(AppDomain.CurrentDomain.BaseDirectory + "/QueryParameter.xml");
            // Rebuilds the shared QueryParameter list from disk. There is no try block, so a
            // missing file, or a Parameter without EnglishName, ChinaName or ParameterType, throws
            // to the caller; BaseDataSetup must already be set.
            List<ModelSetupBase.Parameter> parameters = new List<ModelSetupBase.Parameter>();
            XmlNodeList nodeList = queydoc.SelectNodes("/xml/QueryParameter/Parameter");
            foreach (XmlNode node in nodeList)
            {
                ModelSetupBase.Parameter parameter = new ModelSetupBase.Parameter();
                parameter.EnglishName = node.SelectSingleNode("EnglishName").InnerText;
                parameter.ChinaName = node.SelectSingleNode("ChinaName").InnerText;
                parameter.ParameterType = node.SelectSingleNode("ParameterType").InnerText;
                parameters.Add(parameter);
            }
            ModelDataParameter.BaseDataSetup.QueryParameter = parameters;
        }
        /// <summary>
        /// 删除自定义参数
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public static bool DelParameters(ModelSetupBase.Parameter parameter)
        {
            XmlDocument queydoc = new XmlDocument();
            queydoc.Load(AppDomain.CurrentDomain.BaseDirectory + "/QueryParameter.xml");
            XmlNodeList nodeList = queydoc.SelectNodes("/xml/QueryParameter/Parameter");
            bool isdel = false;
            // Entries are matched on EnglishName, and the loop stops at the first match, so any
            // duplicates after it stay in the file.
            foreach (XmlNode node in nodeList)
            {
                if (node.SelectSingleNode("EnglishName").InnerText == parameter.EnglishName)
                {
                    XmlNode rootNode = queydoc.SelectSingleNode("xml/QueryParameter");
                    rootNode.RemoveChild(node);
                    isdel = true;
                    break;
                }
            }
            // With no match, the file is neither saved nor reloaded, and false is returned.
            if (!isdel) { return false; }
            queydoc.Save(AppDomain.CurrentDomain.BaseDirectory + "/QueryParameter.xml");
            // Reloading keeps ModelDataParameter.BaseDataSetup.QueryParameter in step with the
            // file after the removal.
            LoadParameter();
            return true;
        }
        /// <summary>
        /// 修改或者新增自定义参数
        /// </summary>
        /// <param name="OldPar"></param>
        /// <param name="NewPar"></param>
        /// <returns></returns>
        public static bool SetParameters(ModelSetupBase.Parameter OldPar, ModelSetupBase.Parameter NewPar)
        {
            XmlDocument queydoc = new XmlDocument();
            queydoc.Load(AppDomain.CurrentDomain.BaseDirectory + "/QueryParameter.xml");
            XmlNodeList nodeList = queydoc.SelectNodes("/xml/QueryParameter/Parameter");

            // A null OldPar.EnglishName means add: a new Parameter with its three children is
            // appended to the end of QueryParameter, with no check for an existing entry of the
            // same EnglishName.
            if (OldPar.EnglishName == null)
            {
                XmlElement Parameter = queydoc.CreateElement("Parameter");
                XmlElement EnglishName = queydoc.CreateElement("EnglishName");
                XmlElement ChinaName = queydoc.CreateElement("ChinaName");
                XmlElement ParameterType = queydoc.CreateElement("ParameterType");
                EnglishName.InnerText = NewPar.EnglishName;
                ChinaName.InnerText = NewPar.ChinaName;
                ParameterType.InnerText = NewPar.ParameterType;
                Parameter.AppendChild(EnglishName);
                Parameter.AppendChild(ChinaName);
                Parameter.AppendChild(ParameterType);
                queydoc.SelectSingleNode("xml/QueryParameter").AppendChild(Parameter);
            }
            else
            {
                // Otherwise, the first entry whose EnglishName equals the old name has all three
                // values replaced, its name included. If no entry matches, nothing changes, but
                // the file is still saved and true is returned.
                foreach (XmlNode node in nodeList)
                {
                    if (node.SelectSingleNode("EnglishName").InnerText == OldPar.EnglishName)
                    {
                        node.SelectSingleNode("ChinaName").InnerText = NewPar.ChinaName;
                        node.SelectSingleNode("ParameterType").InnerText = NewPar.ParameterType;
                        node.SelectSingleNode("EnglishName").InnerText = NewPar.EnglishName;
                        break;
                    }
                }
            }
            // The method always returns true; errors show up only as exceptions, since there is no
            // try block.
            queydoc.Save(AppDomain.CurrentDomain.BaseDirectory + "/QueryParameter.xml");
            LoadParameter();
            return true;
        }
        /// <summary>
        /// 保存ERP端存储过程配置
        /// </summary>
        /// <returns></returns>
        public ResultData<string> SetModelProcedureSetup()
        {
            try
            {
                // Copies procedure settings from memory into the file, but only for existing
                // entries whose DataType is SaleOutMt, SaleOutDt or ErpOrderUpdate. Other entries
                // are kept as they are, and no entry is added even when the in-memory list holds
                // one that the file lacks.
                List<ModelSetupProcedure> oldmodel = ModelDataParameter.BaseDataSetup.ProcedureSetupList;
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml";
                XmlDocument xmldoc = new XmlDocument();

                System.IO.FileStream stream = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
                xmldoc.Load(stream);
                stream.Close();

                XmlNodeList ProcedureList = xmldoc.SelectNodes("xml/DataBaseSqlSetup/ProcedureList");
                foreach (XmlElement xmltx in ProcedureList)
                {

                    // For each matching XML entry, the first in-memory item with the same DataType
                    // supplies ProcedureName and SqlType; if no such item exists, the entry keeps
                    // its stored values.
                    if (xmltx.GetElementsByTagName("DataType")[0].InnerText == "SaleOutMt")
                    {
                        ModelSetupProcedure model12 = oldmodel.FirstOrDefault(a => a.DataType == "SaleOutMt");
                        if (model12 != null)
                        {
                            xmltx.GetElementsByTagName("ProcedureName")[0].InnerText = model12.ProcedureName;
                            xmltx.GetElementsByTagName("SqlType")[0].InnerText = model12.SqlType;
                        }
                    }
                    else if (xmltx.GetElementsByTagName("DataType")[0].InnerText == "SaleOutDt")
                    {
                        ModelSetupProcedure model12 = oldmodel.FirstOrDefault(a => a.DataType == "SaleOutDt");
                        if (model12 != null)
                        {
                            xmltx.GetElementsByTagName("ProcedureName")[0].InnerText = model12.ProcedureName;
                            xmltx.GetElementsByTagName("SqlType")[0].InnerText = model12.SqlType;
                        }
                    }
                    else if (xmltx.GetElementsByTagName("DataType")[0].InnerText == "ErpOrderUpdate")
                    {
                        ModelSetupProcedure model12 = oldmodel.FirstOrDefault(a => a.DataType == "ErpOrderUpdate");
                        if (model12 != null)
                        {
                            xmltx.GetElementsByTagName("ProcedureName")[0].InnerText = model12.ProcedureName;
                            xmltx.GetElementsByTagName("SqlType")[0].InnerText = model12.SqlType;
                        }
                    }
                }
                xmldoc.Save(strPath);
                return new ResultData<string>
                {
                    Success = true,
                    Message = "修改成功"
                };
            }
            catch (Exception ex)
            {

                FunLog.Error("ElsaVik/SetModelProcedureSetup", ex.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "系统错误,更新失败" + ex.Message
                };
            }
        }

        /// <summary>
        /// Saves the account fields of the shared user model into the UserData section.
        /// </summary>
        public ResultData<string> SetModelUserData()
        {
            // A null user model is replaced by a new, empty ModelUserData before its properties
            // are written.
            ModelUserData model = ModelDataParameter.BaseDataSetup.UserData;
            if (model == null)
            {
                model = new ModelUserData();
            }
            string strPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml";
            XmlDocument xmldoc = new XmlDocument();

            System.IO.FileStream stream = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
            xmldoc.Load(stream);
            stream.Close();

            //获取节点
            XmlNode root = xmldoc.SelectSingleNode("xml/UserData");
            // Writes the account-related user fields but not IsLoginStatus or the tax-login status
            // and time. There is no try block, so a missing element or a file error throws to the
            // caller.
            root["IsDefault"].InnerText = model.IsDefault;
            root["UserName"].InnerText = model.UserName;
            root["PassWord"].InnerText = model.PassWord;
            root["TaxAccountNumber"].InnerText = model.TaxAccountNumber;
            root["TaxAccountPwd"].InnerText = model.TaxAccountPwd;
            root["taxsf"].InnerText = model.taxsf;
            root["IsMDL"].InnerText = model.IsMDL;
            root["TimeSpan"].InnerText = model.TimeSpan;



            xmldoc.Save(strPath);

            return new ResultData<string>
            {
                Success = true,
                Message = "修改成功"
            };
        }
        /// <summary>
        /// Saves only the tax-login status and time of the shared user model.
        /// </summary>
        public ResultData<string> SetApiLoginStatus()
        {
            // Unlike SetModelUserData, this method reports a null user model as a failure instead
            // of replacing it.
            ModelUserData model = ModelDataParameter.BaseDataSetup.UserData;
            if (model == null)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "数据读取失败"
                };
            }
            string strPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml";
            XmlDocument xmldoc = new XmlDocument();

            System.IO.FileStream stream = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
            xmldoc.Load(stream);
            stream.Close();

            //获取节点
            XmlNode root = xmldoc.SelectSingleNode("xml/UserData");
            // Only these two fields are written, which lets CheckTaxAccountLoginTime save an
            // expiry without touching any other setting.
            root["TaxAccountLoginStatus"].InnerText = model.TaxAccountLoginStatus;
            root["TaxAccountLoginTime"].InnerText = model.TaxAccountLoginTime;

            xmldoc.Save(strPath);

            return new ResultData<string>
            {
                Success = true,
                Message = "修改成功"
            };
        }
        public ResultData<string> SetAutomaticSetup()
        {
            try
            {
                // Saves the six automatic-task settings of InvoiceSetup; the two integers are
                // written with ToString, so GetModelSetupBaseData can read them back with
                // int.Parse.
                ModelSetupBase model = ModelDataParameter.BaseDataSetup;
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml";
                XmlDocument xmldoc = new XmlDocument();

                System.IO.FileStream stream = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
                xmldoc.Load(stream);
                stream.Close();

                //获取节点
                XmlNode root = xmldoc.SelectSingleNode("xml/InvoiceSetup");
                root["AutomaticTaskDay"].InnerText = model.InvoiceSetup.AutomaticTaskDay.ToString();
                root["AutomaticTaskInterval"].InnerText = model.InvoiceSetup.AutomaticTaskInterval.ToString();
                root["AutomaticPrintInvoice"].InnerText = model.InvoiceSetup.AutomaticPrintInvoice;
                root["AutoProcPrint"].InnerText = model.InvoiceSetup.AutoProcPrint;
                root["AutoMinShow"].InnerText = model.InvoiceSetup.AutoMinShow;
                root["FirstAuto"].InnerText = model.InvoiceSetup.FirstAuto;


                xmldoc.Save(strPath);

                return new ResultData<string>
                {
                    Success = true,
                    Message = "修改成功"
                };
            }
            catch (Exception ex)
            {
                // The error goes back to the caller but is not written to the log.
                return new ResultData<string>
                {
                    Success = false,
                    Message = "系统错误" + ex.Message
                };
            }
        }




        /// <summary>
        /// 修改文件下载的类型
        /// </summary>
        /// <param name="fileType"></param>
        public void SetDownFileType(string fileType)
        {
            try
            {
                // The in-memory value changes before the file is touched. If the write below
                // fails, the running program keeps the new type while the file keeps the old one.
                ModelDataParameter.BaseDataSetup.PrintSetup.FileType = fileType;

                string strPath = AppDomain.CurrentDomain.BaseDirectory + "/XmlSetupBaseData.xml";
                XmlDocument xmldoc = new XmlDocument();

                System.IO.FileStream stream = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
                xmldoc.Load(stream);
                stream.Close();
                //获取节点
                XmlNode root = xmldoc.SelectSingleNode("xml/PrintSetup");
                root["FileType"].InnerText = fileType;
                xmldoc.Save(strPath);
            }
            catch (Exception ex)
            {
                FunLog.Error("FunBaseData/SetDownFileType", ex.Message);
            }
        }

        #region SQLite数据库处理
        /// <summary>
        /// 获取最大编号
        /// </summary>
        public ResultData<string> GetMaxCodeFun(string codeType, int len, string top = "")
        {
            // Asks the database layer for one new counter value of this type; a failure is logged
            // and its message passed on.
            ResultData<int> maxResData = new BaseConfigDal().GetMaxCodeDal(codeType, 1);
            if (!maxResData.Success)
            {
                FunLog.Error("/FunBaseDataGetMaxCodeBll", codeType + maxResData.Message);
                return new ResultData<string> { Success = false, Message = maxResData.Message };
            }
            // Pads the counter on the left with 17 zeros, so the Substring below can take as many
            // trailing digits as the code needs.
            string codenew = "00000000000000000" + maxResData.DataModel;
            // The prefix is the trimmed codeType followed by the trimmed top value; the comparison
            // with "LSH" uses codeType untrimmed.
            string strrtn = (codeType.Trim() + top.Trim());
            if (codeType == "LSH")
            {
                // LSH codes also carry the current date as yyyyMMdd, which takes 8 of the len
                // characters.
                strrtn += DateTime.Now.ToString("yyyyMMdd");
            }
            // The digits fill len minus the prefix length. Example: codeType 'ABC', top '', len 10
            // and counter 42 leave room for 7 digits; codenew is '0000000000000000042' (19 chars),
            // Substring(12) gives '0000042', and the result is 'ABC0000042'. A counter longer than
            // the room keeps only its last digits. A prefix longer than len, or room for more than
            // 19 digits, makes Substring throw.
            strrtn += codenew.Substring(codenew.Length - (len - strrtn.Length));
            return new ResultData<string>
            {
                Success = true,
                DataModel = strrtn
            };
        }
        /// <summary>
        /// 获取不可重复：预留num个编号，返回其中第一个
        /// </summary>
        /// <returns></returns>
        public ResultData<int> GetMaxNumFun(string codeType, int num)
        {
            // The database layer is asked to advance the counter by num, and its returned value is
            // treated as the last number of the reserved block.
            ResultData<int> maxResData = new BaseConfigDal().GetMaxCodeDal(codeType, num);
            if (!maxResData.Success)
            {
                FunLog.Error("/FunBaseDataGetMaxCodeBll", codeType + maxResData.Message);
                return new ResultData<int> { Success = false, Message = maxResData.Message };
            }
            // Returns the first number of the block: for example, num 5 with a returned 105 gives
            // 101, so the caller may use 101 through 105.
            return new ResultData<int>
            {
                Success = true,
                DataModel = maxResData.DataModel - num + 1
            };
        }

        #endregion


        /// <summary>
        /// Parses a Unix timestamp given in milliseconds as a string and returns it as a local
        /// DateTime.
        /// </summary>
        public static DateTime ConvertStringToDateTime(string timeStamp)
        {
            // The Unix epoch is moved into local time once; the timestamp is then added to it as a
            // plain span.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending four zeros multiplies the millisecond count by 10,000: '1500' becomes
            // 15,000,000 ticks, 1.5 seconds after the epoch. An empty string gives '0000', the
            // epoch itself; non-digits throw FormatException, and values too large for long throw
            // OverflowException.
            long lTime = long.Parse(timeStamp + "0000");                //将精度转为0.1毫秒的级别
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        /// <summary>
        /// 获取一个可以存储导数据库的字符串
        /// </summary>
        public static string NullToString(object value)
        {
            // Null becomes an empty string; any other value uses its own ToString, so DBNull.Value
            // also comes out empty.
            if (value == null)
            {
                return "";
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// 发票类型转化
        /// </summary>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public static string GetZyFplxdm(string fplxdm)
        {
            string rtn = fplxdm;
            // Only 002 and 026 are remapped, to 81 and 82; any other code, null included, is
            // returned unchanged.
            switch (fplxdm)
            {
                case "002":
                    rtn = "81";
                    break;
                case "026":
                    rtn = "82";
                    break;
                default:
                    break;
            }
            return rtn;
        }

        public static string GetGoodsStatus(int status)
        {
            string rtn = status.ToString();
            // 0, 1 and 2 map to their Chinese status labels; any other number is returned as its
            // decimal text, so 5 gives '5'.
            switch (status)
            {
                case 0:
                    rtn = "删除";
                    break;
                case 1:
                    rtn = "禁用";
                    break;
                case 2:
                    rtn = "启用";
                    break;
                default:
                    break;
            }
            return rtn;
        }
    }
}
