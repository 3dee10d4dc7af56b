/*
 * Runs one invoice task for an order behind a small borderless progress form. Loading the form
 * starts a background STA thread that runs PerformTask, while a one-second timer on the UI thread
 * waits for that thread to stop, then sets DialogResult from ResultData, shows the failure text
 * when IsShow is set, and closes the form. PerformTask picks one of seven workflows from the
 * configured ApiType (ZyApi, BwApi, NstApi), ParmtModel.TaskType (issue or red reversal) and, for
 * ZyApi reversals, whether RedFPHM is given. Every workflow reads the order by TaskOrderNo, calls
 * its platform's API, caches and saves the invoice record, and may also email, forward, upload or
 * print it. Each step reports through SetProcessBarValue, which marshals onto the UI thread and
 * advances the shared ProgressBarTaskNum counter, capped at the bar's maximum of 10.
 */
using Newtonsoft.Json;
using ElsaVik;
using ElsaVik.Invoice;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;


namespace ZalleTor
{
    public partial class FrmOrderTask : Form
    {
        /// <summary>
        /// 开票邮件
        /// </summary> 
        public string Email { get; set; } = "";
        /// <summary>
        /// 发票号
        /// 
        /// </summary>
        public string InvoiceNumber { get; set; } = "";
        /// <summary>
        /// 发票代码
        /// </summary>
        public string InvoiceCode { get; set; } = "";
        /// <summary>
        /// 凭证代码
        /// </summary>
        public string InvoicepzDm { get; set; } = "";
        /// <summary>
        /// 收款人
        /// </summary>
        public string skr { get; set; } = "";
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhr { get; set; } = "";
        /// <summary>
        /// 是否弹出错误弹窗
        /// </summary>
        public bool IsShow { get; set; } = true;
        private System.Drawing.Font font = new System.Drawing.Font("宋体", 10, System.Drawing.FontStyle.Regular);
        /// <summary>
        /// Takes the task description that every workflow reads, such as TaskType and TaskOrderNo;
        /// nothing runs here, because the work only starts when the form loads.
        /// </summary>
        public FrmOrderTask(ModelFormParmt parmtModel)
        {
            InitializeComponent();
            this.ParmtModel = parmtModel;
        }
        /// <summary>
        /// Set only by the constructor; the workflows read TaskType, TaskOrderNo, Remark,
        /// ElecInvoiceNumber, CHtype, FPDM, RedFPHM, fjxxlist, Email and Phone from it on the
        /// worker thread.
        /// </summary>
        private ModelFormParmt ParmtModel { get; set; }

        /// <summary>
        /// Step counter shared by all workflows. Each call site passes ProgressBarTaskNum++, so the
        /// bar receives the value before the increment. ThreadTask resets it to 0 and nothing
        /// resets it during a run, so a long workflow can pass values above 10, which
        /// SetProcessBarValue clamps.
        /// </summary>
        public int ProgressBarTaskNum { get; set; }

        /// <summary>
        /// Worker thread created in ThreadTask; TaskTimer_Tick tests its state to decide when
        /// ResultData is final.
        /// </summary>
        private System.Threading.Thread TaskThread;

        /// <summary>
        /// Written by PerformTask on the worker thread and read by TaskTimer_Tick on the UI thread
        /// only after the worker has stopped. Because it is public, it still holds the final
        /// Success and Message after the form closes.
        /// </summary>
        public ResultData<string> ResultData { get; set; }

        private void FrmOrderTask_Load(object sender, EventArgs e)
        {
            // Started from Load, when the form's window handle already exists, so the worker's
            // first Invoke in SetProcessBarValue has a window to marshal onto.
            this.ThreadTask();
        }

        private void FrmOrderTask_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the UI thread once a second (the designer sets Interval to 1000) and does
        /// nothing until the worker has finished; the first tick after that ends the form.
        /// </summary>
        private void TaskTimer_Tick(object sender, EventArgs e)
        {
            // ThreadState is a bit-flag value that can hold Background together with Stopped for
            // this background thread, so the Stopped bit is tested rather than compared for
            // equality.
            if (this.TaskThread == null || (this.TaskThread.ThreadState & System.Threading.ThreadState.Stopped) != 0)
            {
                // ResultData is complete at this point: PerformTask assigned it before any
                // workflow ran, and the worker has stopped writing.
                if (this.ResultData.Success)
                {
                    // The caller tells the outcome apart by DialogResult: OK when the workflow
                    // reported success, No otherwise.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                }
                // The timer is stopped before the message box. The box pumps messages while it is
                // open, so without this, later ticks would see the same stopped thread and open
                // the box again.
                this.TaskTimer.Stop();
                // IsShow only suppresses this box; a caller that sets it to false still gets
                // DialogResult No and the failure Message in ResultData.
                if (this.ResultData.Success == false && this.IsShow)
                {
                    MessageBox.Show("发票开具失败" + this.ResultData.Message, "错误");
                }
                // Close runs only after the box is dismissed, so on failure the form stays up
                // until the user acknowledges the error.
                this.Close();
            }
        }


        /// <summary>
        /// Resets the bar and step counter, then starts the worker and the polling timer. It is
        /// called from Load, so each form instance runs one task.
        /// </summary>
        protected void ThreadTask()
        {

            // The maximum of 10 matches the clamp in SetProcessBarValue and the final
            // SetProcessBarValue(10) in PerformTask, so a finished task ends with a full bar.
            ProgressBarTask.Maximum = 10;
            ProgressBarTask.Value = 0;
            ProgressBarTaskNum = 0;
            this.TaskThread = new System.Threading.Thread((new ThreadStart(this.PerformTask)));
            // As a background thread it does not keep the process alive if the application exits
            // while a platform call is still running.
            this.TaskThread.IsBackground = true;
            this.TaskThread.ApartmentState = ApartmentState.STA;
            this.TaskThread.Start();
            // The timer starts after the thread, so its first tick, one second later, already has
            // a TaskThread to examine.
            TaskTimer.Start();
        }

        /// <summary>
        /// Worker-thread entry point. It chooses the workflow from the configured ApiType and
        /// ParmtModel.TaskType, stores that workflow's result in ResultData, and then fills the
        /// progress bar.
        /// </summary>
        protected void PerformTask()
        {
            // Replaced by the workflow's result below. If ApiType or TaskType matches none of the
            // branches, this default instance is what TaskTimer_Tick reads.
            ResultData = new ResultData<string>();

            // ApiType and TaskType are compared as exact, case-sensitive strings, so a value with
            // different case or extra spaces selects no workflow.
            if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
            {
                if (ParmtModel.TaskType == "发票开具")
                {
                    ResultData = TaskZyApiMadeBlueTicket();
                }
                else if (ParmtModel.TaskType == "发票冲红")
                {
                    // When a red invoice number is supplied in RedFPHM, the ZyApi branch looks up
                    // that invoice's file and writes it back instead of requesting a new reversal.
                    if (ParmtModel.RedFPHM != null && ParmtModel.RedFPHM.Length > 0)
                    {
                        ResultData = this.手动负数发票回写();
                    }
                    else
                    {
                        ResultData = TaskZyApiMadeRedTicket();
                    }

                }
            }
            else if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "BwApi")
            {
                // These are two separate ifs rather than else-if, but a TaskType can equal at most
                // one of the two strings, so at most one BwApi workflow runs.
                if (ParmtModel.TaskType == "发票开具")
                {
                    this.ResultData = this.TaskBwApiMadeBlueTicket();
                }
                if (ParmtModel.TaskType == "发票冲红")
                {
                    this.ResultData = this.TaskkBwApiMadeRedTicket();
                }

            }
            else if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "NstApi")
            {
                if (ParmtModel.TaskType == "发票开具")
                {
                    this.ResultData = this.TaskOrderInvoicing();
                }
                else if (ParmtModel.TaskType == "发票冲红")
                {
                    this.ResultData = this.TaskOrderInvoicingRed();
                }
            }

            // On failure, the message goes to the label with the next step value, and then the bar
            // is filled. The empty message at the end leaves the failure text on screen. For
            // example, a workflow that fails after three steps leaves the counter at 3, so this
            // shows the message at value 3 before the jump to 10.
            if (ResultData.Success == false)
            {
                this.SetProcessBarValue(ProgressBarTaskNum++, ResultData.Message);
            }
            this.SetProcessBarValue(10, "");
            return;
        }



        #region 订单开票
        /// <summary>
        /// 诺诺订单发票开具
        /// </summary>
        /// <returns></returns>
        public ResultData<string> TaskOrderInvoicing()
        {
            // Any exception in this workflow is logged and returned as a failed result whose
            // Message starts with 系统错误, so the worker ends normally and the timer still closes the
            // form.
            try
            {
                // The successful path with both optional flags off reports eight steps (values 0
                // to 7). SendCloud adds two steps and IsFileUploadServer one or two more, and any
                // value past 10 is clamped when shown.
                SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
                //读取订单信息
                ResultData<TableOrderPretreatmentMt> pretreatmenTable = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);

                // Lot-number merging rewrites the detail lines before validation, so the
                // empty-lines check and the invoice request both see the merged list.
                pretreatmenTable.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
                // Three guards must pass before anything is sent: the read succeeded, the order
                // has at least one detail line, and its Status is 1. Each failure returns without
                // calling the platform.
                if (pretreatmenTable.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" + pretreatmenTable.Message };
                }
                if (pretreatmenTable.DataModel == null || pretreatmenTable.DataModel.OrderDt == null || pretreatmenTable.DataModel.OrderDt.Count == 0)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" };
                }
                //判断单据状态
                if (pretreatmenTable.DataModel.Status != 1)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据状态错误" };
                }
                // The caller's Remark and ElecInvoiceNumber overwrite the values on the in-memory
                // order, which is what the platform request is built from.
                pretreatmenTable.DataModel.Remark = ParmtModel.Remark;
                string fphm = ParmtModel.ElecInvoiceNumber;


                pretreatmenTable.DataModel.Fphm = fphm;//2024.9.12增加开票时指定红冲发票号的功能


                // A step with an empty message advances the bar, but the label keeps its previous
                // text, because SetProcessBarValue ignores blank messages.
                SetProcessBarValue(ProgressBarTaskNum++, "");

                // 初始化API
                ApiInvoiceNst apiInvoice = new ApiInvoiceNst();


                SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");

                // skr and fhr come from this form's properties and are set on the order that
                // ApiMadeInvoice receives.
                pretreatmenTable.DataModel.skr = this.skr;
                pretreatmenTable.DataModel.fhr = this.fhr;
                //开票
                var isApiOrder = apiInvoice.ApiMadeInvoice(pretreatmenTable.DataModel);
                // A rejected submission stops the workflow here; nothing has been cached or saved
                // yet.
                if (!isApiOrder.Success)
                {
                    return new ResultData<string> { Success = false, Message = "开票失败," + isApiOrder.Message };
                }
                // The platform's own reply text is shown as this step's label.
                SetProcessBarValue(ProgressBarTaskNum++, isApiOrder.Message + "......");



                SetProcessBarValue(ProgressBarTaskNum++, "查询开票结果......");
                //调用查询发票结果接口

                ResultData<TableOrderInvoice> isQueryAndGetFile = new ResultData<TableOrderInvoice>();
                // The issue call returns before the result is final, so the result is polled.
                // There are up to 11 queries (ti from 0 to 10), with a 2-second sleep after each
                // unfinished one, which is about 22 seconds of waiting at most. The loop ends
                // early on a failed query or on MsgCode S001, the code this loop treats as
                // finished.
                for (int ti = 0; ti <= 10; ti++)
                {
                    // Each query is keyed by the order's Fpqqlsh and Fplxdm plus whatever
                    // ApiMadeInvoice returned in its DataModel.
                    isQueryAndGetFile = apiInvoice.ApiQueryInvoice(pretreatmenTable.DataModel.Fpqqlsh, pretreatmenTable.DataModel.Fplxdm, isApiOrder.DataModel);
                    if (isQueryAndGetFile.Success == false || (isQueryAndGetFile.Success == true && isQueryAndGetFile.MsgCode == "S001"))
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(2000);
                }
                // After the loop, a failed query and a query still lacking S001 are reported
                // separately, the second telling the user to retry later. Nothing is cached or
                // saved in either case.
                if (isQueryAndGetFile.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = "发票状态查询失败," + isApiOrder.Message };
                }
                if (isQueryAndGetFile.Success == true && isQueryAndGetFile.MsgCode != "S001")
                {
                    return new ResultData<string> { Success = false, Message = "诺诺发票正在处理中,请稍后重试" };
                }

                SetProcessBarValue(ProgressBarTaskNum++, "");

                CacheInvoiceData qzServerData = new CacheInvoiceData();
                // The buyer name in the order's Ghdwmch is copied onto the invoice record before
                // it is cached and saved.
                isQueryAndGetFile.DataModel.BusinessName = pretreatmenTable.DataModel.Ghdwmch;
                // The record is cached before email and saving; the later steps keep working on
                // the same isQueryAndGetFile.DataModel object.
                qzServerData.SetModelOrderInvoiceCase(isQueryAndGetFile.DataModel);

                // An empty Email skips sending. When UserEmail is Y, the mail goes through
                // luckycolaHelper keyed by Fpqqlsh; otherwise the platform's delivery call is used
                // with the enterprise TaxNum and the invoice number. A failed send is not fatal
                // either way: it only leaves the record's Email unset.
                if (this.Email != "")
                {
                    if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                    {
                        var rel = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = isQueryAndGetFile.DataModel.Fpqqlsh, tomail = this.Email });
                        if (rel.Success)
                        {
                            // The address is set on the record before SaveOrderInvoiceDetail
                            // below, so the save receives it only when the send succeeded.
                            isQueryAndGetFile.DataModel.Email = this.Email;
                        }
                    }
                    else
                    {
                        var rel = new ElsaVik.ApiInvoiceNst().ApideliveryInvoice(new ModelNstApideliveryInvoice() { taxnum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum, invoiceNum = isQueryAndGetFile.DataModel.Fphm, mail = this.Email });
                        if (rel.Success)
                        {
                            isQueryAndGetFile.DataModel.Email = this.Email;
                        }
                    }

                }

                SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
                //保存发票数据
                SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
                // The 手动 argument is passed to every SaveOrderInvoiceDetail call in this form. A
                // failed save ends the workflow with its message even though the platform has
                // already issued the invoice.
                ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(isQueryAndGetFile.DataModel, "手动");
                if (!saveInvoiceDataResult.Success)
                {
                    return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
                }


                // SendCloud forwards the invoice by Fpqqlsh through PipeClient. The outcome is not
                // checked: its Message is only shown as the next step.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");

                    var connect2Server = new PipeClient().ConnectToServer(isQueryAndGetFile.DataModel.Fpqqlsh);

                    SetProcessBarValue(ProgressBarTaskNum++, connect2Server.Message);
                }

                // File upload is optional and non-fatal: a failure adds a label message, and the
                // workflow still reports success.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                    //开票后文件复制到指定目录
                    ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                    if (cacheInvoiceFile.Success == false)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                    }
                }

                SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
                // Success is reported once saving has succeeded; the email, forwarding and upload
                // outcomes do not affect it.
                return new ResultData<string> { Success = true, Message = "开票完成" };
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, under the tag FrmOrderTask/TaskOrderInvoicing.
                FunLog.Error("FrmOrderTask/TaskOrderInvoicing", ex.Message);
                return new ResultData<string> { Success = false, Message = "系统错误" + ex.Message };
            }
        }

        /// <summary>
        /// 诺诺订单发票冲红
        /// </summary>
        /// <returns></returns>
        public ResultData<string> TaskOrderInvoicingRed()
        {
            // Works in two platform phases: first a red confirmation request with its own status
            // polling, then the red issue with the same result polling as the blue workflow.
            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
            //单据读取
            ResultData<TableOrderPretreatmentMt> pretreatmenTable = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);

            // Here the read result is checked before lot-number merging, so a failed read returns
            // its message without touching DataModel.
            if (pretreatmenTable.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" + pretreatmenTable.Message };
            }
            pretreatmenTable.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
            if (pretreatmenTable.DataModel == null || pretreatmenTable.DataModel.OrderDt == null || pretreatmenTable.DataModel.OrderDt.Count == 0)
            {
                return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" };
            }
            //判断单据状态
            if (pretreatmenTable.DataModel.Status != 1)
            {
                return new ResultData<string> { Success = false, Message = "发票开具失败,单据状态错误" };
            }
            pretreatmenTable.DataModel.Remark = ParmtModel.Remark;
            string fphm = ParmtModel.ElecInvoiceNumber;

            pretreatmenTable.DataModel.Fphm = fphm;//2024.9.12增加开票时指定红冲发票号的功能

            SetProcessBarValue(ProgressBarTaskNum++, "");

            // The order's Status must be 1 here too, so a reversal runs against an order in the
            // same state the blue workflow requires.
            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单......");
            ApiInvoiceNst apiInvoice = new ApiInvoiceNst();

            // CHtype must be an integer string here. The batch issue sets none; it then falls back
            // to "01" as the Zy path does (here 01 is 销货退回).
            pretreatmenTable.DataModel.KpType = int.Parse(ParmtModel.CHtype ?? "01");
            //发起红字确认单
            var isMadeRedConfirm = apiInvoice.ApiMadeInvoiceRedConfirm(pretreatmenTable.DataModel);
            // A rejected confirmation request ends the workflow before anything is issued.
            if (!isMadeRedConfirm.Success)
            {
                return new ResultData<string> { Success = false, Message = "红字确认申请单失败" + isMadeRedConfirm.Message };
            }

            SetProcessBarValue(ProgressBarTaskNum++, "");
            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单状态查询......");
            //查询红字确认单信息
            ResultData<ModelNstApiMadeRedBody> isMadeRedBody = new ResultData<ModelNstApiMadeRedBody>();
            // Confirmation status is polled like issue results: at most 11 queries, 2 seconds
            // apart, stopping on a failure or on S001. Each query is keyed by TaskOrderNo and the
            // DataModel that the confirmation request returned.
            for (int s = 0; s <= 10; s++)
            {
                isMadeRedBody = apiInvoice.ApiQueryInvoiceRedConfirm(ParmtModel.TaskOrderNo, isMadeRedConfirm.DataModel);
                if (isMadeRedBody.Success == false || (isMadeRedBody.Success == true && isMadeRedBody.MsgCode == "S001"))
                {
                    break;
                }
                System.Threading.Thread.Sleep(2000);
            }

            if (isMadeRedBody.Success == false)
            {
                return new ResultData<string> { Success = false, Message = isMadeRedBody.Message };
            }
             

            if (isMadeRedBody.Success == true && isMadeRedBody.MsgCode != "S001")
            {
                return new ResultData<string> { Success = false, Message = "诺诺发票正在处理中,请稍后重试" };
            }

            SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");
            // The red invoice is issued from the confirmation body returned by the status query,
            // not from the order itself.
            ResultData<string> madeRedResult = apiInvoice.ApiMadeInvoiceRed(isMadeRedBody.DataModel);
            if (!madeRedResult.Success)
            {
                return new ResultData<string> { Success = false, Message = "开票失败," + madeRedResult.Message };
            }
            SetProcessBarValue(ProgressBarTaskNum++, madeRedResult.Message + "......");



            SetProcessBarValue(ProgressBarTaskNum++, "查询开票结果......");
            //调用查询发票结果接口

            ResultData<TableOrderInvoice> isQueryAndGetFile = new ResultData<TableOrderInvoice>();
            // Result polling matches the blue workflow, except that it is keyed with the DataModel
            // returned by ApiMadeInvoiceRed.
            for (int ti = 0; ti <= 10; ti++)
            {
                isQueryAndGetFile = apiInvoice.ApiQueryInvoice(pretreatmenTable.DataModel.Fpqqlsh, pretreatmenTable.DataModel.Fplxdm, madeRedResult.DataModel);
                if (isQueryAndGetFile.Success == false || (isQueryAndGetFile.Success == true && isQueryAndGetFile.MsgCode == "S001"))
                {
                    break;
                }
                System.Threading.Thread.Sleep(2000);
            }
            if (isQueryAndGetFile.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "发票状态查询失败," + madeRedResult.Message };
            }
            if (isQueryAndGetFile.Success == true && isQueryAndGetFile.MsgCode != "S001")
            {
                return new ResultData<string> { Success = false, Message = "诺诺发票正在处理中,请稍后重试" };
            }

            SetProcessBarValue(ProgressBarTaskNum++, "");
            CacheInvoiceData qzServerData = new CacheInvoiceData();
            // From here on, the steps mirror the blue workflow: cache, optional email, save, then
            // optional forwarding and upload.
            qzServerData.SetModelOrderInvoiceCase(isQueryAndGetFile.DataModel);

            if (this.Email != "")
            {
                if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                {
                    var rel = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = isQueryAndGetFile.DataModel.Fpqqlsh, tomail = this.Email });
                    if (rel.Success)
                    {
                        isQueryAndGetFile.DataModel.Email = this.Email;
                    }
                }
                else
                {
                    var rel = new ElsaVik.ApiInvoiceNst().ApideliveryInvoice(new ModelNstApideliveryInvoice() { taxnum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum, invoiceNum = isQueryAndGetFile.DataModel.Fphm, mail = this.Email });
                    if (rel.Success)
                    {
                        isQueryAndGetFile.DataModel.Email = this.Email;
                    }
                }

            }

            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
            //保存发票数据
            SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
            ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(isQueryAndGetFile.DataModel, "手动");
            if (!saveInvoiceDataResult.Success)
            {
                return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
            }


            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");

                var connect2Server = new PipeClient().ConnectToServer(isQueryAndGetFile.DataModel.Fpqqlsh);

                SetProcessBarValue(ProgressBarTaskNum++, connect2Server.Message);
            }

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
            {

                SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                //开票后文件复制到指定目录
                ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                if (cacheInvoiceFile.Success == false)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                }
            }

            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
            return new ResultData<string> { Success = true, Message = "开票完成" };

        }
        #endregion

        #region 中云票奔
        /// <summary>
        /// 中云发票开具
        /// </summary>
        /// <returns></returns>
        public ResultData<string> TaskZyApiMadeBlueTicket()
        {
            // Exceptions are logged under FrmOrderTask/TaskZyApiMadeBlueTicket and returned as a
            // failed result starting with 系统错误.
            try
            {
                // One BllOrderPretreatment instance serves both the order read and the
                // classification-code check.
                BllOrderPretreatment bllOrderPretre = new BllOrderPretreatment();


                SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
                //订单读取
                ResultData<TableOrderPretreatmentMt> pretreatmenTable = bllOrderPretre.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
                pretreatmenTable.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
                if (pretreatmenTable.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" + pretreatmenTable.Message };
                }
                if (pretreatmenTable.DataModel == null || pretreatmenTable.DataModel.OrderDt == null || pretreatmenTable.DataModel.OrderDt.Count == 0)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" };
                }
                //判断单据状态
                if (pretreatmenTable.DataModel.Status != 1)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据状态错误" };
                }

                pretreatmenTable.DataModel.Remark = ParmtModel.Remark;
                string fphm = ParmtModel.ElecInvoiceNumber;

                pretreatmenTable.DataModel.Fphm = fphm;//2024.9.12增加开票时指定红冲发票号的功能

                SetProcessBarValue(ProgressBarTaskNum++, "校验商品分类编码.....");
                //检查分类编码
                ResultData<TableOrderPretreatmentDt> checkTaxPeId = bllOrderPretre.CheckOrderPretreatmentDtSpflbm(pretreatmenTable.DataModel.OrderDt);

                // A failed classification-code check returns the checker's message unchanged.
                if (!checkTaxPeId.Success)
                {
                    return new ResultData<string> { Success = false, Message = checkTaxPeId.Message };
                }

                // The checker returns its own list of lines, which must have exactly as many
                // entries as the order has details; any difference stops the workflow.
                if (pretreatmenTable.DataModel.OrderDt.Count != checkTaxPeId.DataList.Count)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据明细加载错误" };
                }
                // The checked list replaces OrderDt, so the invoice is built from the lines the
                // checker returned.
                pretreatmenTable.DataModel.OrderDt = checkTaxPeId.DataList;

                SetProcessBarValue(ProgressBarTaskNum++, "连接开票平台");

                // A web token from GetWebTokenBll is required before issuing, and a failed login
                // ends the workflow with the platform's message.
                ApiInvoiceZy invoiceZy = new ApiInvoiceZy();
                //获取第三方平台token
                var isLogIn = invoiceZy.GetWebTokenBll();
                if (isLogIn.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = "开票平台连接失败" + isLogIn.Message };
                }

                SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");

                //功能：后台开具红蓝票，并上传邮件保存下载到数据库

                pretreatmenTable.DataModel.skr = this.skr;
                pretreatmenTable.DataModel.fhr = this.fhr;
                // fjxxlist from ParmtModel replaces the order's list only when it has entries; a
                // null or empty list leaves whatever the order already carries.
                if (ParmtModel.fjxxlist != null && ParmtModel.fjxxlist.Count > 0)
                {
                    pretreatmenTable.DataModel.fjxxlist = ParmtModel.fjxxlist;
                }
                // InvoicepzDm, InvoiceCode and InvoiceNumber come from this form's properties and
                // are empty strings unless the caller set them.
                var madeData = invoiceZy.MadeBlueTicketBll(pretreatmenTable.DataModel, InvoicepzDm, InvoiceCode, InvoiceNumber);

                if (madeData.Success == false)
                {
                    // MsgCode 302 with IsMDL set to Y gets one recovery attempt. MDLLoginBll is
                    // called on a separate ApiInvoiceZy instance with empty strings, false and
                    // "0", and then the same issue request is repeated once on invoiceZy. Any
                    // other failure, or a failed retry, ends the workflow.
                    if (madeData.MsgCode == "302" && ModelDataParameter.BaseDataSetup.UserData.IsMDL == "Y")
                    {
                        ApiInvoiceZy apiRf = new ApiInvoiceZy();
                        apiRf.MDLLoginBll("", "", false, "0");
                        madeData = invoiceZy.MadeBlueTicketBll(pretreatmenTable.DataModel, InvoicepzDm, InvoiceCode, InvoiceNumber);
                        if (!madeData.Success)
                        {
                            return new ResultData<string> { Success = false, Message = "开票失败," + madeData.Message };
                        }
                    }
                    else
                    {
                        return new ResultData<string> { Success = false, Message = "开票失败," + madeData.Message };
                    }

                }

                SetProcessBarValue(ProgressBarTaskNum++, madeData.Message + "......");

                SetProcessBarValue(ProgressBarTaskNum++, "发票信息保存......");
                //发票数据缓存
                SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
                // The issued invoice is saved with SaveOrderInvoiceBll before the file lookup. A
                // failure here stops the workflow even though the platform has already issued the
                // invoice.
                ResultData<string> saveInvoice = saveInvoiceData.SaveOrderInvoiceBll(madeData.DataModel);
                if (!saveInvoice.Success)
                {
                    return new ResultData<string> { Success = false, Message = "发票信息保存失败," + saveInvoice.Message };
                }

                //发票文件加载
                ResultData<TableOrderInvoice> toIresult = new ResultData<TableOrderInvoice>();
                // The condition reduces to InvoiceNumber being the empty string. Only then is the
                // file location polled; when an invoice number was supplied, or is null, the issue
                // result itself becomes the record.
                if (InvoiceNumber == "" && (InvoiceNumber != null && InvoiceNumber == ""))
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");

                    // Up to 11 lookups are made, 2 seconds apart, stopping at the first success.
                    for (int s = 0; s <= 10; s++)
                    {
                        toIresult = invoiceZy.GetInvoiceFilePath(madeData.DataModel);
                        if (toIresult.Success == true)
                        {
                            // A successful lookup without a record falls back to the issue result,
                            // so the later steps still have an invoice model.
                            if (toIresult.DataModel == null)
                            {
                                toIresult.DataModel = madeData.DataModel;
                            }

                            break;
                        }
                        System.Threading.Thread.Sleep(2000);
                    }
                    // When every lookup fails, only a progress message is shown, and the workflow
                    // carries on with toIresult as the last lookup returned it.
                    if (toIresult.Success == false)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
                    }
                }
                else
                {
                    toIresult = madeData;
                }
                // From here on, every step reads and updates toIresult.DataModel, whichever way it
                // was obtained.
                CacheInvoiceData qzServerData = new CacheInvoiceData();
                qzServerData.SetModelOrderInvoiceCase(toIresult.DataModel);


                //发送邮件

                if (pretreatmenTable.DataModel.Fplxdm.Trim() != "005" && pretreatmenTable.DataModel.Fplxdm.Trim() != "007" && pretreatmenTable.DataModel.Fplxdm.Trim() != "004")
                {
                    // Email is tried only for types other than 004, 005 and 007, the same three
                    // codes that take the PrintZP branch below instead of file upload. An empty
                    // Email skips sending.
                    if (this.Email != "")
                    {
                        if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                        {
                            var rel = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = toIresult.DataModel.Fpqqlsh, tomail = this.Email });
                            if (rel.Success)
                            {
                                toIresult.DataModel.Email = this.Email;
                            }
                        }
                        else
                        {
                            ResultData<string> sendResult = new ResultData<string>();
                            string tomail = this.Email;
                            // The route without the helper maps the stored type code with
                            // FunBaseData.GetZyFplxdm and sends by invoice number through
                            // InvoiceSendEmail. It takes both values from madeData while setting
                            // the address on toIresult.
                            string fwqfplxdm = FunBaseData.GetZyFplxdm(madeData.DataModel.Fplxdm);
                            var rel = new ApiInvoiceZy().InvoiceSendEmail(madeData.DataModel.Fphm, fwqfplxdm, tomail);
                            if (rel.Success)
                            {
                                toIresult.DataModel.Email = this.Email;
                            }
                        }
                    }
                }


                SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
                //保存发票数据
                ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(toIresult.DataModel, "手动");
                if (!saveInvoiceDataResult.Success)
                {
                    return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
                }


                // Types other than 004, 005 and 007 are uploaded when IsFileUploadServer is Y, and
                // those three are printed through PrintZP when AutoPrintZP is Y. Neither outcome
                // changes the result.
                if (pretreatmenTable.DataModel.Fplxdm.Trim() != "005" && pretreatmenTable.DataModel.Fplxdm.Trim() != "007" && pretreatmenTable.DataModel.Fplxdm.Trim() != "004")
                {
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                        //开票后文件复制到指定目录
                        ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                        if (cacheInvoiceFile.Success == false)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                        }
                    }
                }
                else
                {
                    if (ModelDataParameter.BaseDataSetup.PrintSetup.AutoPrintZP == "Y")
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "数电纸票打印......");
                        //打印纸票
                        ResultData<string> printZP = new FunFiles().PrintZP(ParmtModel.TaskOrderNo, true);
                        if (printZP.Success == false)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + printZP.Message);
                        }
                    }
                }


                // In this workflow, forwarding through PipeClient happens after saving; its
                // Message is shown but not checked.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");

                    var connect2Server = new PipeClient().ConnectToServer(toIresult.DataModel.Fpqqlsh);

                    SetProcessBarValue(ProgressBarTaskNum++, connect2Server.Message);
                }

                SetProcessBarValue(ProgressBarTaskNum++, "开票完成");

                return new ResultData<string> { Success = true, Message = "开票完成" };
            }
            catch (Exception ex)
            {
                FunLog.Error("FrmOrderTask/TaskZyApiMadeBlueTicket", ex.Message);
                return new ResultData<string> { Success = false, Message = "系统错误" + ex.Message };
            }
        }
        #endregion

        #region 百旺发票开具
        /// <summary>
        /// 百旺发票开具
        /// </summary>
        /// <returns></returns>
        public ResultData<string> TaskBwApiMadeBlueTicket()
        {
            try
            {
                // The same three order guards, classification-code check and line replacement as
                // the ZyApi workflow run first; this platform has no separate token step.
                ElsaVik.BllOrderPretreatment bllOrderPretre = new ElsaVik.BllOrderPretreatment();

                SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
                //订单读取
                var pretreatmenTable = bllOrderPretre.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
                pretreatmenTable.DataModel.OrderDt = new ElsaVik.BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
                if (pretreatmenTable.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" + pretreatmenTable.Message };
                }
                if (pretreatmenTable.DataModel == null || pretreatmenTable.DataModel.OrderDt == null || pretreatmenTable.DataModel.OrderDt.Count == 0)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" };
                }
                //判断单据状态
                if (pretreatmenTable.DataModel.Status != 1)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据状态错误" };
                }

                pretreatmenTable.DataModel.Remark = this.ParmtModel.Remark;
                // ElecInvoiceNumber is set as Fphm on the order before the request is built.
                pretreatmenTable.DataModel.Fphm = this.ParmtModel.ElecInvoiceNumber;

                SetProcessBarValue(ProgressBarTaskNum++, "校验商品分类编码.....");
                //检查分类编码
                var checkTaxPeId = bllOrderPretre.CheckOrderPretreatmentDtSpflbm(pretreatmenTable.DataModel.OrderDt);
                if (!checkTaxPeId.Success)
                {
                    return new ResultData<string> { Success = false, Message = checkTaxPeId.Message };
                }

                if (pretreatmenTable.DataModel.OrderDt.Count != checkTaxPeId.DataList.Count)
                {
                    return new ResultData<string> { Success = false, Message = "发票开具失败,单据明细加载错误" };
                }
                pretreatmenTable.DataModel.OrderDt = checkTaxPeId.DataList;


                SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");

                //功能：后台开具红蓝票，并上传邮件保存下载到数据库

                pretreatmenTable.DataModel.skr = skr;
                pretreatmenTable.DataModel.fhr = fhr;
                if (ParmtModel.fjxxlist != null && ParmtModel.fjxxlist.Count > 0)
                {
                    pretreatmenTable.DataModel.fjxxlist = ParmtModel.fjxxlist;
                }

                // The request bundles the order with this form's InvoicepzDm, InvoiceCode and
                // InvoiceNumber and with ParmtModel's Email and Phone. The address here comes from
                // ParmtModel, while the email step below uses this form's Email property.
                ZalleTorModel.Param.MadeInvoiceParam madeInvoiceParam = new ZalleTorModel.Param.MadeInvoiceParam { OrderData = pretreatmenTable.DataModel, VoucherCode = InvoicepzDm, InvoiceCode = InvoiceCode ,InvoiceNo= InvoiceNumber , Email = ParmtModel.Email, Phone = ParmtModel.Phone };
                // The returned DataModel becomes madeData, the invoice record used by every later
                // step.
                var isMadeBlue = new ElsaVik.ApiBw.MadeInvoiceBll().ApiMadeInvoiceAsync(madeInvoiceParam);
                if (isMadeBlue.Success == false)
                {
                    return new ResultData<string> { Success = false, Message = "开票失败," + isMadeBlue.Message };
                }

                SetProcessBarValue(ProgressBarTaskNum++, isMadeBlue.Message + "......");

                SetProcessBarValue(ProgressBarTaskNum++, "发票信息保存......");
                //发票数据缓存 
                var madeData = isMadeBlue.DataModel;
                // The record is saved and cached right after issuing; this workflow has no file
                // lookup or polling.
                var saveInvoice = new SaveInvoiceData().SaveOrderInvoiceBll(madeData);
                if (!saveInvoice.Success)
                {
                    return new ResultData<string> { Success = false, Message = "发票信息保存失败," + saveInvoice.Message };
                }

                CacheInvoiceData qzServerData = new CacheInvoiceData();
                qzServerData.SetModelOrderInvoiceCase(madeData);

                var cachekpType = ZalleTorModel.Instence.BwInvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == madeData.Fplxdm);
                // Email goes only through luckycolaHelper, and only when UserEmail is Y and Email
                // is not blank; there is no other route here.
                if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y" && !string.IsNullOrWhiteSpace(this.Email))
                {
                    var rel = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = madeData.Fpqqlsh, tomail = this.Email });
                    if (rel.Success)
                    {
                        madeData.Email = this.Email;
                    }
                }

                // Here forwarding runs before the detail save, which is the reverse of the ZyApi
                // order.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                    var connect2Server = new PipeClient().ConnectToServer(madeData.Fpqqlsh);
                    SetProcessBarValue(ProgressBarTaskNum++, connect2Server.Message);
                }

                SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
                //保存发票数据
                SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
                ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(madeData, "手动");
                if (!saveInvoiceDataResult.Success)
                {
                    return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
                }



                // This uses the same type split as the ZyApi workflow: 004, 005 and 007 go to
                // optional printing, and the others to optional upload.
                if (pretreatmenTable.DataModel.Fplxdm.Trim() != "005" && pretreatmenTable.DataModel.Fplxdm.Trim() != "007" && pretreatmenTable.DataModel.Fplxdm.Trim() != "004")
                {
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                        //开票后文件复制到指定目录
                        ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                        if (cacheInvoiceFile.Success == false)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                        }
                    }
                }
                else
                {
                    if (ModelDataParameter.BaseDataSetup.PrintSetup.AutoPrintZP == "Y")
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "数电纸票打印......");
                        //打印纸票
                        ResultData<string> printZP = new FunFiles().PrintZP(ParmtModel.TaskOrderNo, true);
                        if (printZP.Success == false)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + printZP.Message);
                        }
                    }
                }


                SetProcessBarValue(ProgressBarTaskNum++, "开票完成");

                return new ResultData<string> { Success = true, Message = "开票完成" };
            }
            catch (Exception ex)
            {
                FunLog.Error("FrmOrderTask/TaskZyApiMadeBlueTicket", ex.Message);
                return new ResultData<string> { Success = false, Message = "系统错误" + ex.Message };
            }
        }
        #endregion

        #region 百旺冲红
        /// <summary>
        /// 百旺发票冲红
        /// </summary>
        /// <returns></returns>
        public ResultData<string> TaskkBwApiMadeRedTicket()
        {
            // Requests a red confirmation and reads it back once. It then builds the red invoice
            // record locally from that reply and looks up its files before caching, emailing,
            // saving and uploading or printing.
            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
            //单据读取
            ResultData<TableOrderPretreatmentMt> pretreatmenTable = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
            // The read is checked before lot-number merging, as in the other reversal workflows.
            if (pretreatmenTable.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "红字确认申请单失败,单据信息读取错误" + pretreatmenTable.Message };
            }
            pretreatmenTable.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
            if (pretreatmenTable.DataModel == null || pretreatmenTable.DataModel.OrderDt == null || pretreatmenTable.DataModel.OrderDt.Count == 0)
            {
                return new ResultData<string> { Success = false, Message = "红字确认申请单失败,单据信息读取错误" };
            }
            //判断单据状态
            if (pretreatmenTable.DataModel.Status != 1)
            {
                return new ResultData<string> { Success = false, Message = "红字确认申请单失败,单据状态错误" };
            }

            // summaryMt is the same object as pretreatmenTable.DataModel, so the Remark, Fphm and
            // KpType set through it are what the request carries.
            var summaryMt = pretreatmenTable.DataModel;

            summaryMt.Remark = this.ParmtModel.Remark;
            summaryMt.Fphm = this.ParmtModel.ElecInvoiceNumber;

            SetProcessBarValue(ProgressBarTaskNum++, "");

            SetProcessBarValue(ProgressBarTaskNum++, "红字确认单申请......");

            var invoice = new ElsaVik.ApiBw.MadeInvoiceBll();
            //发起红字确认单
            // The batch issue sets no CHtype; it then falls back to "01" as the Nuonuo path does (here
            // 1 is 销货退回).
            summaryMt.KpType = int.Parse(ParmtModel.CHtype ?? "01");
            // The confirmation request wraps only the order; none of this form's invoice code,
            // number or email fields are passed.
            ZalleTorModel.Param.MadeInvoiceParam invoiceParam = new ZalleTorModel.Param.MadeInvoiceParam { OrderData = summaryMt };
            var isMadeRedConfirm = invoice.ApiMadeInvoiceRedConfirm(invoiceParam);
            if (!isMadeRedConfirm.Success)
            {
                return new ResultData<string> { Success = false, Message = "红字确认申请单失败" + isMadeRedConfirm.Message };
            }

            SetProcessBarValue(ProgressBarTaskNum++, "");

            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单状态查询......");
            //查询红字确认信息
            var ageinApiOrder = invoice.ApiQueryInvoiceRedConfirm(isMadeRedConfirm.DataModel);
            // Unlike the other platforms, the confirmation is queried once without polling, and a
            // failed query ends the workflow.
            if (!ageinApiOrder.Success)
            {
                return new ResultData<string> { Success = false, Message = ageinApiOrder.Message };
            }
            ZalleTorModel.Invoice.ApiReadInvoiceData infoRs = ageinApiOrder.DataModel;
            SetProcessBarValue(ProgressBarTaskNum++, "红字发票加载......");

            // The invoice record is assembled here rather than returned by an issue call. Fpqqlsh,
            // Fplxdm and the buyer name come from the order, the invoice number and date come from
            // RedInvoiceNo and RedInvoiceDate, the request id becomes ApiOrder, and Status is 1.
            TableOrderInvoice madeData = new TableOrderInvoice();
            madeData.Fpqqlsh = invoiceParam.OrderData.Fpqqlsh;
            madeData.Fplxdm = invoiceParam.OrderData.Fplxdm;
            madeData.Status = 1;
            // Lastmodifytime is stored as local time in yyyy-MM-dd HH:mm:ss text.
            madeData.Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            madeData.ApiOrder = infoRs.RequestId;
            madeData.Fphm = infoRs.RedInvoiceNo;
            madeData.KpTime = infoRs.RedInvoiceDate;
            madeData.BusinessName = invoiceParam.OrderData.Ghdwmch;
            // The default file name is Bw_, then the red invoice date as yyyyMMdd, an underscore,
            // the red invoice number and .pdf. DateTime.Parse requires RedInvoiceDate to be a
            // parseable date string.
            madeData.FileName = "Bw_" + DateTime.Parse(infoRs.RedInvoiceDate).ToString("yyyyMMdd") + "_" + infoRs.RedInvoiceNo + ".pdf";

            SetProcessBarValue(ProgressBarTaskNum++, "查询发票文件下载地址......");

            var fileResult = invoice.ApiQueryInvoiceFile(summaryMt.Fpqqlsh, madeData.Fphm, madeData.KpTime);
            // When the file query succeeds, its name and the PDF, OFD and XML URLs replace the
            // defaults. When it fails, the composed name stays and the file paths are left unset.
            if (fileResult.Success)
            {
                var fileInfo = fileResult.DataModel;
                madeData.FileName = fileInfo.FileName;
                madeData.FilePath = fileInfo.PdfUrl;
                madeData.OfdFilePath = fileInfo.OfdUrl;
                madeData.XmlFilePath = fileInfo.XmlUrl;


            }
            SetProcessBarValue(ProgressBarTaskNum++, "发票信息保存......");
            // The record is saved with SaveOrderInvoiceBll first and then cached, as in the blue
            // workflow.
            var saveInvoice = new SaveInvoiceData().SaveOrderInvoiceBll(madeData);
            if (!saveInvoice.Success)
            {
                return new ResultData<string> { Success = false, Message = "发票信息保存失败," + saveInvoice.Message };
            }

            CacheInvoiceData qzServerData = new CacheInvoiceData();
            qzServerData.SetModelOrderInvoiceCase(madeData);

            // Email needs the type code to be found in the BwInvoiceType cache with IsPaper other
            // than Y, plus a non-blank Email. An unknown type code skips email.
            var cachekpType = ZalleTorModel.Instence.BwInvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == madeData.Fplxdm);
            if (cachekpType != null && cachekpType.IsPaper != "Y" && !string.IsNullOrWhiteSpace(this.Email))
            {
                if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                {
                    var rel = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = madeData.Fpqqlsh, tomail = this.Email });
                    if (rel.Success)
                    {
                        madeData.Email = this.Email;
                    }
                }
                else
                {
                    // Without the helper, the mail goes out through ApiInvoiceZy.InvoiceSendEmail,
                    // with the type code mapped by FunBaseData.GetZyFplxdm.
                    ResultData<string> sendResult = new ResultData<string>();
                    string tomail = this.Email; string fwqfplxdm = FunBaseData.GetZyFplxdm(madeData.Fplxdm);
                    var rel = new ApiInvoiceZy().InvoiceSendEmail(madeData.Fphm, fwqfplxdm, tomail);
                    if (rel.Success)
                    {
                        madeData.Email = this.Email;
                    }
                }

            }


            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");

                var connect2Server = new PipeClient().ConnectToServer(madeData.Fpqqlsh);

                SetProcessBarValue(ProgressBarTaskNum++, connect2Server.Message);
            }

            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
            //保存发票数据
            SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
            ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(madeData, "手动");
            if (!saveInvoiceDataResult.Success)
            {
                return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
            }

            // This is the same type split as the blue workflows: 004, 005 and 007 may be printed,
            // and all other types may be uploaded.
            if (pretreatmenTable.DataModel.Fplxdm.Trim() != "005" && pretreatmenTable.DataModel.Fplxdm.Trim() != "007" && pretreatmenTable.DataModel.Fplxdm.Trim() != "004")
            {
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                    //开票后文件复制到指定目录
                    ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                    if (cacheInvoiceFile.Success == false)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                    }
                }
            }
            else
            {
                if (ModelDataParameter.BaseDataSetup.PrintSetup.AutoPrintZP == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "数电纸票打印......");
                    //打印纸票
                    ResultData<string> printZP = new FunFiles().PrintZP(ParmtModel.TaskOrderNo, true);
                    if (printZP.Success == false)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + printZP.Message);
                    }
                }
            }

            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
            return new ResultData<string> { Success = true, Message = "开票完成" };

        }
        #endregion

        #region 中云发票冲红
        /// <summary>
        /// Sets each order line's HH to the blue invoice line (xh) it reverses, using the blue
        /// lines in queryMx.mxzb. It returns Success false with the unmatched row numbers when any
        /// line finds no partner, and every return carries the order in DataModel. The list in
        /// queryMx is changed in place: quantities and amounts are negated, and matched lines are
        /// removed.
        /// </summary>
        public ResultData<TableOrderPretreatmentMt> GetXh(ZalleTorModel.QueryMxModel queryMx, TableOrderPretreatmentMt pretreatmentMt)
        {
            // When AutoGetHH is anything other than Y, the call succeeds and leaves any HH values
            // already on the lines untouched.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoGetHH != "Y")
            {
                return new ResultData<TableOrderPretreatmentMt> { Success = true, Message = "手动模式", DataModel = pretreatmentMt };
            }
            // An empty or null blue-line list counts as a failure only in automatic mode.
            if (queryMx.mxzb == null || queryMx.mxzb.Count == 0)
            {
                return new ResultData<TableOrderPretreatmentMt> { Success = false, Message = "查询到的蓝票明细信息为空", DataModel = pretreatmentMt };
            }

            // isrev starts true and becomes false at the first line without a match, while message
            // collects every such row.
            string message = "";
            bool isrev = true;
            //如果蓝票选择的红冲明细只有1行， 并且中云查询到的明细也只有1行， 金额满足， 通过确认窗口，跳过验证， 直接按1行处理
            if (queryMx.mxzb.Count == 1 && pretreatmentMt.OrderDt.Count == 1 && (decimal)queryMx.mxzb[0].je >= pretreatmentMt.OrderDt[0].Amount)
            {
                // This box runs on the worker thread and blocks it until answered. Yes sets HH to
                // 1 and returns at once; No falls through to the normal matching below.
                if (MessageBox.Show("蓝票只有一行明细：" + queryMx.mxzb[0].spmc + ",请确认是否冲红该行", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    pretreatmentMt.OrderDt[0].HH = 1;
                    return new ResultData<TableOrderPretreatmentMt> { Success = isrev, Message = "原明细只有一行，并且要冲红明细也只有一行，跳过校验", DataModel = pretreatmentMt };
                }
            }

            // A red line's quantity and amount are negative and the blue line's positive, so each
            // blue line is compared as its reversal: its quantity and amount negated.
            queryMx.mxzb.ForEach(x => { x.spsl = (-Convert.ToDecimal(x.spsl)).ToString(); x.je = -x.je; });
            // Order lines are matched in order, so an earlier line gets first pick. If two lines
            // fit the same blue line, the first takes it and the second must match another line or
            // fail.
            for (int i = 0; i < pretreatmentMt.OrderDt.Count; ++i)
            {
                List<ZalleTorModel.QueryMxModel.Mxitem> queryMxs = new List<ZalleTorModel.QueryMxModel.Mxitem>();
                // Tier 1 needs all of these: spmc contains GoodsName and ggxh contains Unit; unit
                // price and rate are equal; the reversed blue quantity and amount are not above the
                // order's. A red line may cover part of a blue line but never more of it.
                queryMxs = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim()) && x.ggxh.Trim().Contains(pretreatmentMt.OrderDt[i].Unit?.Trim()) && Convert.ToDecimal(x.spdj) == pretreatmentMt.OrderDt[i].Price && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                // The first candidate in list order is taken, so when several blue lines fit, the
                // earliest remaining one wins.
                if (queryMxs.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = queryMxs[0].xh;
                    // Removing the chosen blue line means no blue line is ever assigned to two
                    // order lines.
                    queryMx.mxzb.Remove(queryMxs[0]);
                    continue;
                }

                // Tier 2 drops the ggxh and Unit comparison and keeps the rest of tier 1.
                queryMxs = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim()) && Convert.ToDecimal(x.spdj) == pretreatmentMt.OrderDt[i].Price && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                if (queryMxs.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = queryMxs[0].xh;
                    queryMx.mxzb.Remove(queryMxs[0]);
                    continue;
                }

                // Tier 3 loosens the price: the blue unit price may be lower than or equal to the
                // order's, instead of equal.
                queryMxs = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())  && Convert.ToDecimal(x.spdj) <= pretreatmentMt.OrderDt[i].Price && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                if (queryMxs.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = queryMxs[0].xh;
                    queryMx.mxzb.Remove(queryMxs[0]);
                    continue;
                }

                // Tier 4 is tier 3 without the quantity limit.
                queryMxs = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim()) && Convert.ToDecimal(x.spdj) <= pretreatmentMt.OrderDt[i].Price && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate  && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                if (queryMxs.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = queryMxs[0].xh;
                    queryMx.mxzb.Remove(queryMxs[0]);
                    continue;
                }

                // Tier 5 ignores price altogether but again requires the quantity and amount
                // limits.
                queryMxs = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())  && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate && Convert.ToDecimal(x.spsl) <= pretreatmentMt.OrderDt[i].Num && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                if (queryMxs.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = queryMxs[0].xh;
                    queryMx.mxzb.Remove(queryMxs[0]);
                    continue;
                }

                // Tier 6, the loosest, needs only the name, an equal rate and the amount limit.
                // For example, a blue line of 3 and 300 is reversed to -3 and -300. Against an
                // order line of quantity -2 and amount -200 it passes the limits, since -3 <= -2
                // and -300 <= -200; against an order line of -4 and -400 it would not.
                queryMxs = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim())  && (decimal)x.sl == pretreatmentMt.OrderDt[i].Rate  && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                if (queryMxs.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = queryMxs[0].xh;
                    queryMx.mxzb.Remove(queryMxs[0]);
                    continue;
                }

                // HH -1 marks a line with no partner. Rows are counted from 1, so failures on the
                // second and fourth lines produce 第2行,第4行, ahead of the closing text.
                pretreatmentMt.OrderDt[i].HH = -1;
                isrev = false;
                message += string.Format("第{0}行,", i + 1);
            }

            return new ResultData<TableOrderPretreatmentMt> { Success = isrev, Message = isrev?"": message + "在对应蓝票信息中找不到相匹配的行", DataModel = pretreatmentMt };
        }

        /// <summary>
        /// 中云发票冲红
        /// </summary>
        /// <returns></returns>
        public ResultData<string> TaskZyApiMadeRedTicket()
        {
            // Works in up to three phases: an optional red confirmation request (full or partial),
            // the red issue, and the file lookup, followed by caching, optional email, saving,
            // forwarding, upload and printing. A partial reversal that needs the other party's
            // confirmation ends after the first phase.
            BllOrderPretreatment bllOrderPretre = new BllOrderPretreatment();

            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
            //单据读取
            ResultData<TableOrderPretreatmentMt> pretreatmenTable = bllOrderPretre.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
            if (pretreatmenTable.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" + pretreatmenTable.Message };
            }
            pretreatmenTable.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
            if (pretreatmenTable.DataModel == null || pretreatmenTable.DataModel.OrderDt == null || pretreatmenTable.DataModel.OrderDt.Count == 0)
            {
                return new ResultData<string> { Success = false, Message = "发票开具失败,单据信息读取错误" };
            }
            //判断单据状态
            if (pretreatmenTable.DataModel.Status != 1)
            {
                return new ResultData<string> { Success = false, Message = "发票开具失败,单据状态错误" };
            }

            var summaryMt = pretreatmenTable.DataModel;

            summaryMt.Remark = ParmtModel.Remark;
            summaryMt.Fphm = ParmtModel.ElecInvoiceNumber;


            SetProcessBarValue(ProgressBarTaskNum++, "");


            ApiInvoiceZy apiInvoice = new ApiInvoiceZy();

            SetProcessBarValue(ProgressBarTaskNum++, "连接开票平台");

            //获取第三方平台token
            var isLogInThree = apiInvoice.GetWebTokenBll();
            // A token is required before any lookup or request, and a failure ends the workflow
            // with the platform's message.
            if (isLogInThree.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "开票平台连接失败" + isLogInThree.Message };
            }

            // An order that already carries a RedConfirmOrder skips the blue-invoice lookup and
            // the confirmation request, and goes straight to issuing against that confirmation.
            if (string.IsNullOrWhiteSpace(pretreatmenTable.DataModel.RedConfirmOrder))
            {
                //蓝票信息获取

                SetProcessBarValue(ProgressBarTaskNum++, "读取原单蓝票信息......");
                // The original blue invoice is looked up with the order and ParmtModel.FPDM; its
                // DataModel holds the blue lines that GetXh matches against.
                var queryblue = apiInvoice.QueryBlueTicketBll(pretreatmenTable.DataModel, ParmtModel.FPDM);
                if (!queryblue.Success)
                {
                    return new ResultData<string> { Success = false, Message = queryblue.Message };
                }
                SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单......");

                // The lookup's Message must hold a decimal string, the value compared against the
                // order's TaxAmount; decimal.Parse throws on anything else.
                decimal blueRev = decimal.Parse(queryblue.Message);
                decimal nowRev = pretreatmenTable.DataModel.TaxAmount;
                FunLog.Info( "记录红字类型" , blueRev.ToString() + "  " + nowRev.ToString());
                ResultData <string> MadeRedConfirmResult = new ResultData <string> ();
                // Magnitudes are compared, so signs do not matter. A blue value of 1000 against a
                // TaxAmount of -400 gives 1000 > 400, which is a partial reversal. A TaxAmount of
                // -1000 gives equal magnitudes and a full reversal without line matching.
                if (Math.Abs(blueRev) > Math.Abs(nowRev))
                {
                    // Each order line is tied to its blue-invoice line number (HH, sent as xh)
                    // before a partial reversal is requested.
                    var getXh = GetXh(queryblue.DataModel, pretreatmenTable.DataModel);
                    // Unmatched lines stop the request, and the message names them by 1-based row
                    // number.
                    if (!getXh.Success)
                    {
                        return new ResultData<string> { Success = false, Message = "红字确认申请单失败" + getXh.Message };
                    }
                    //部分发票冲红的时候
                    MadeRedConfirmResult = apiInvoice.MadeRedConfirmBll(pretreatmenTable.DataModel , true, ParmtModel.CHtype ?? "01", ParmtModel.FPDM);
                    // A successful partial request whose message does not contain 无需确认 returns
                    // success at once, with the confirmation number in the text; no red invoice is
                    // issued in this run.
                    if (MadeRedConfirmResult.Success && !MadeRedConfirmResult.Message.Contains("无需确认"))
                    {
                        return new ResultData<string> { Success = true, Message = "部分冲红红字信息表:" + MadeRedConfirmResult.DataModel+ "已经申请成功,请等待对方确认即可,"   };
                    }
                }
                else
                {
                    MadeRedConfirmResult = apiInvoice.MadeRedConfirmBll(pretreatmenTable.DataModel, false, ParmtModel.CHtype ?? "01", ParmtModel.FPDM);
                }
                // This check covers both the full request and a failed partial one. A partial
                // request that reported 无需确认 reaches this point and continues to issuing.
                if (!MadeRedConfirmResult.Success)
                {
                    return new ResultData<string> { Success = false, Message = "红字确认申请单失败" + MadeRedConfirmResult.Message };
                }
                // The new confirmation number is set on the in-memory order, which
                // MadeRedTicketBll receives next.
                pretreatmenTable.DataModel.RedConfirmOrder = MadeRedConfirmResult.DataModel;

                SetProcessBarValue(ProgressBarTaskNum++, "");
            }

            SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");
            //获取开票信息

            ResultData<TableOrderInvoice> madeData = apiInvoice.MadeRedTicketBll(pretreatmenTable.DataModel, ParmtModel.FPDM);
            // A failed issue ends the workflow; the confirmation number obtained above is only on
            // the in-memory order.
            if (madeData.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "开票失败," + madeData.Message };
            }

            SetProcessBarValue(ProgressBarTaskNum++, madeData.Message + "......");

            SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");

            ResultData<TableOrderInvoice> toIresult = new ResultData<TableOrderInvoice>();
            // The file location is polled up to 11 times, 2 seconds apart, and a success without a
            // record falls back to the issue result.
            for (int s = 0; s <= 10; s++)
            {
                toIresult = apiInvoice.GetInvoiceFilePath(madeData.DataModel);
                if (toIresult.Success == true)
                {
                    if (toIresult.DataModel == null)
                    {
                        toIresult.DataModel = madeData.DataModel;
                    }

                    break;
                }
                System.Threading.Thread.Sleep(2000);
            }
            // If every lookup fails, only a progress message is shown, and the workflow continues
            // with toIresult as the last lookup left it.
            if (toIresult.Success == false)
            {
                SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
            }

            SetProcessBarValue(ProgressBarTaskNum++, "");



            // zzfpdm and zzfphm on the red record are filled from this form's InvoiceCode and
            // InvoiceNumber properties, which are empty strings unless the caller set them.
            toIresult.DataModel.zzfpdm = InvoiceCode;
            toIresult.DataModel.zzfphm = InvoiceNumber;
            CacheInvoiceData qzServerData = new CacheInvoiceData();
            qzServerData.SetModelOrderInvoiceCase(toIresult.DataModel);

            // Unlike the ZyApi blue workflow, email here is not limited by invoice type; only an
            // empty Email skips it.
            if (this.Email != "")
            {
                if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                {
                    var rel = luckycolaHelper.SendEmail(new SendEmail { KeyFPHM = toIresult.DataModel.Fpqqlsh, tomail = this.Email });
                    if (rel.Success)
                    {
                        toIresult.DataModel.Email = this.Email;
                    }
                }
                else
                {
                    ResultData<string> sendResult = new ResultData<string>();
                    string tomail = this.Email;
                    string fwqfplxdm = FunBaseData.GetZyFplxdm(madeData.DataModel.Fplxdm);
                    var rel = new ApiInvoiceZy().InvoiceSendEmail(madeData.DataModel.Fphm, fwqfplxdm, tomail);
                    if (rel.Success)
                    {
                        toIresult.DataModel.Email = this.Email;
                    }
                }
            }

            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
            //保存发票数据
            SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
            ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(toIresult.DataModel, "手动");
            if (!saveInvoiceDataResult.Success)
            {
                return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
            }

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");

                var connect2Server = new PipeClient().ConnectToServer(toIresult.DataModel.Fpqqlsh);

                SetProcessBarValue(ProgressBarTaskNum++, connect2Server.Message);
            }


            // Upload here is not limited by invoice type either, while the printing below still
            // applies only to 004, 005 and 007 when AutoPrintZP is Y.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                //开票后文件复制到指定目录
                ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                if (cacheInvoiceFile.Success == false)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                }
            }

            if (pretreatmenTable.DataModel.Fplxdm.Trim() != "005" && pretreatmenTable.DataModel.Fplxdm.Trim() != "007" && pretreatmenTable.DataModel.Fplxdm.Trim() != "004")
            {

            }
            else
            {
                if (ModelDataParameter.BaseDataSetup.PrintSetup.AutoPrintZP == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "数电纸票打印......");
                    //打印纸票
                    ResultData<string> printZP = new FunFiles().PrintZP(ParmtModel.TaskOrderNo, true);
                    if (printZP.Success == false)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + printZP.Message);
                    }
                }
            }


            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");

            return new ResultData<string> { Success = true, Message = "开票完成" };
        }
        #endregion

        #region 中云手动负数发票回写
        /// <summary>
        /// 手动负数发票回写
        /// </summary>
        /// <returns></returns>
        public ResultData<string> 手动负数发票回写()
        {
            // Writes back a red invoice identified by ParmtModel.RedFPHM. It reads the order, gets
            // a token, looks up that invoice's file by number, attaches the result to the order's
            // Fpqqlsh and saves it. Beyond the token and the lookup it requests nothing from the
            // platform, and it sends no email and does no forwarding.
            BllOrderPretreatment bllOrderPretre = new BllOrderPretreatment();

            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");

            //单据读取
            ResultData<TableOrderPretreatmentMt> pretreatmenTable = bllOrderPretre.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
            pretreatmenTable.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(pretreatmenTable.DataModel.OrderDt);
            var summaryMt = pretreatmenTable.DataModel;

            summaryMt.Remark = ParmtModel.Remark;
            summaryMt.Fphm = ParmtModel.ElecInvoiceNumber;

            SetProcessBarValue(ProgressBarTaskNum++, "");


            ApiInvoiceZy apiInvoice = new ApiInvoiceZy();

            SetProcessBarValue(ProgressBarTaskNum++, "连接开票平台");

            //获取第三方平台token
            var isLogInThree = apiInvoice.GetWebTokenBll();
            if (isLogInThree.Success == false)
            {
                return new ResultData<string> { Success = false, Message = "开票平台连接失败" + isLogInThree.Message };
            }
            SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");


            ResultData<TableOrderInvoice> toIresult = new ResultData<TableOrderInvoice>();
            // Each attempt builds a fresh record holding only Fphm, so the lookup is by invoice
            // number alone, with up to 11 attempts 2 seconds apart.
            for (int s = 0; s <= 10; s++)
            {
                TableOrderInvoice testdata = new TableOrderInvoice();
                testdata.Fphm = ParmtModel.RedFPHM;
                toIresult = apiInvoice.GetInvoiceFilePath(testdata);
                if (toIresult.Success == true)
                {
                    // A success without a record keeps that number-only record for the later
                    // steps.
                    if (toIresult.DataModel == null)
                    {
                        toIresult.DataModel = testdata;
                    }

                    break;
                }
                System.Threading.Thread.Sleep(2000);
            }
            if (toIresult.Success == false)
            {
                SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
            }

            SetProcessBarValue(ProgressBarTaskNum++, "");


            // As in the ZyApi reversal, zzfpdm and zzfphm come from this form's InvoiceCode and
            // InvoiceNumber.
            toIresult.DataModel.zzfpdm = InvoiceCode;
            toIresult.DataModel.zzfphm = InvoiceNumber;
            // The red invoice is cached and saved under the return order itself, as an issued red
            // invoice is, so the save brings the order and its ERP order to invoiced.
            toIresult.DataModel.Fpqqlsh = summaryMt.Fpqqlsh;
            CacheInvoiceData qzServerData = new CacheInvoiceData();
            qzServerData.SetModelOrderInvoiceCase(toIresult.DataModel);

            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
            SaveInvoiceData saveInvoiceData = new SaveInvoiceData();
            ResultData<string> saveInvoiceDataResult = saveInvoiceData.SaveOrderInvoiceDetail(toIresult.DataModel, "手动");
            if (!saveInvoiceDataResult.Success)
            {
                return new ResultData<string> { Success = false, Message = saveInvoiceDataResult.Message };
            }

            // The optional upload is keyed by TaskOrderNo, and a failure is only reported on the
            // label.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                //开票后文件复制到指定目录
                ResultData<string> cacheInvoiceFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                if (cacheInvoiceFile.Success == false)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + cacheInvoiceFile.Message);
                }
            }

            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
            return new ResultData<string> { Success = true, Message = "开票完成" };
        }

        #endregion

        private delegate void SetValueCallback(int value);
        /// <summary>
        /// Updates the bar and, when message is not blank, the label. Called from the worker
        /// thread, it waits 100 ms and then marshals the update onto the UI thread with Invoke,
        /// which blocks the worker until the update has run.
        /// </summary>
        private void SetProcessBarValue(int value, string message = "")
        {
            if (ProgressBarTask.InvokeRequired)
            {
                // The pause runs on the worker before each update, so a task with about ten steps
                // spends roughly one second in these pauses.
                System.Threading.Thread.Sleep(100);
                // 使用委托执行
                Invoke(new EventHandler((a, b) =>
                {
                    // ProgressBar.Value throws when set above Maximum (10), so values are clamped
                    // first: a step passing 11 or 12 shows 10.
                    if (value > 10)
                        value = 10;
                    this.ProgressBarTask.Value = value;
                    // A blank message leaves the label's previous text. This lets empty steps
                    // advance the bar without erasing the last status, and keeps a failure message
                    // visible after the final fill to 10.
                    if (!string.IsNullOrWhiteSpace(message))
                        this.LabMessage.Text = message;
                }));
            }
            else
            {
                // On the UI thread, the value is set without the clamp and the message argument is
                // ignored.
                this.ProgressBarTask.Value = value;
            }
        }
    }
}
