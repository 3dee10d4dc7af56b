/*
 * Runs a list of automatic invoice tasks one at a time on a background thread while a small
 * borderless form shows progress, and closes the form when the thread ends. Loading starts the
 * worker and a one-second timer; for each task TazalleTor gets a request number if needed, fills
 * ParmtModel and Email, and calls one of six issuing methods chosen by the ApiType setting and the
 * amount's sign. Those methods share ParmtModel, Email and the step counter ProgressBarTaskNum,
 * reset per task, and update controls through Invoke. TaskStop, read between tasks, makes the
 * timer close with DialogResult No instead of OK.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElsaVik;
using ElsaVik.ApiBw;
using ElsaVik.Invoice;
using ZalleTorModel;
using ZalleTorModel.Instence;
using ZalleTorModel.Invoice;
using ZalleTorModel.Param;

namespace ZalleTor
{
    public partial class FrmAutomaticTask : Form
    {
        #region 属性 构造函数

        /// <summary>
        /// 任务列表
        /// </summary>
        List<ModelAutomaticInvoiceMt> TaskList { get; set; }

        /// <summary>
        /// 发送邮件
        /// </summary>
        private string Email { get; set; } = "";

        /// <summary>
        /// Per-task parameters built in TazalleTor and read by every issuing method: TaskOrderNo
        /// (the request number), TaskType, Remark and ElecInvoiceNumber. The initializer there sets
        /// only these four, so fjxxlist and CHtype, read by the BwApi methods, are not filled in
        /// this form.
        /// </summary>
        ModelFormParmt ParmtModel { get; set; }

        /// <summary>
        /// 任务主线程
        /// </summary>
        private Thread TaskThread = null;

        /// <summary>
        /// Used by the worker to create the request number for a task and to record a failed task's
        /// status and message.
        /// </summary>
        BllAutomaticInvoice BllTask = new BllAutomaticInvoice();

        private Font font = new Font("宋体", 10, FontStyle.Regular);

        /// <summary>
        /// Step counter for the progress bar, reset to 0 by LoadProcessBarValue before each task.
        /// Issuing methods pass it with a postfix ++, so each call shows the old value and the next
        /// call shows one more; SetProcessBarValue caps the shown value at 10, the bar maximum.
        /// </summary>
        int ProgressBarTaskNum { get; set; }

        /// <summary>
        /// Stop request. Set by BtnTaskStop_Click on the UI thread and by TaskZyApiMadeBlueTicket
        /// on the worker when issuing fails with code 2041 or a message containing 未认证. PerformTask
        /// checks it before each task, and TaskTimer_Tick uses it to choose the dialog result.
        /// </summary>
        public bool TaskStop { get; set; }

        /// <summary>
        /// The caller passes the tasks; they run in list order, and the worker changes their
        /// PerformNum and Fpqqlsh fields in place.
        /// </summary>
        public FrmAutomaticTask(List<ModelAutomaticInvoiceMt> taskList)
        {
            InitializeComponent();

            this.TaskList = taskList;
            // Default result; TaskTimer_Tick sets the final value just before closing.
            DialogResult = DialogResult.OK;
            // With AutoMinShow "Y" the form starts minimized and is kept off the taskbar, so the
            // batch runs without showing the window.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoMinShow == "Y")
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
            }


        }
        #endregion


        /// <summary>
        /// Each time the form loads, a new worker is started; nothing here waits for it, and the
        /// timer takes over from there.
        /// </summary>
        private void FrmAutomaticTask_Load(object sender, EventArgs e)
        {
            // 多线程后台任务
            ThreadTask();
        }

        #region 控件事件


        /// <summary>
        /// Only requests a stop: PerformTask reads the flag before starting each task, so the task
        /// in progress runs to its end, and the form closes once the thread has returned. Disabling
        /// the button keeps a second click from doing anything.
        /// </summary>
        private void BtnTaskStop_Click(object sender, EventArgs e)
        {
            TaskStop = true;
            BtnTaskStop.Text = "正在结束任务";
            BtnTaskStop.Enabled = false;
        }

        /// <summary>
        /// Runs on the UI thread every 1000 ms while the timer is on. ThreadState is a set of flags
        /// and a background thread also carries the Background bit, so the code masks for Stopped
        /// instead of comparing for equality.
        /// </summary>
        private void TaskTimer_Tick(object sender, EventArgs e)
        {
            if (TaskThread == null || (TaskThread.ThreadState & System.Threading.ThreadState.Stopped) != 0)
            {
                // Stopping the timer first keeps later ticks from calling Close again while the
                // form is closing.
                TaskTimer.Stop();
                // No when a stop was requested, whether from the button or from the 2041 failure
                // in TaskZyApiMadeBlueTicket; OK otherwise, even when some tasks failed.
                if (TaskStop)
                {
                    DialogResult = DialogResult.No;

                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                this.Close();
            }

        }
        #endregion

        #region  ThreadTask未优化前的代码

        /// <summary>
        /// Starts the worker and then the polling timer. IsBackground lets the process exit without
        /// waiting for the thread.
        /// </summary>
        protected void ThreadTask()
        {
            TaskThread = new Thread(new ThreadStart(PerformTask));
            TaskThread.IsBackground = true;
            // Set before Start, because the apartment of a thread cannot be changed once it runs;
            // the worker runs in STA.
            TaskThread.ApartmentState = ApartmentState.STA;
            TaskThread.Start();
            // Started after the thread, so the first tick, about a second later, polls a thread
            // that has already been started.
            TaskTimer.Start();

        }



        /// <summary>
        /// Worker body. For each task it checks TaskStop, resets the bar, shows the request number
        /// and the count so far, raises PerformNum and runs TazalleTor, then shows the outcome with
        /// a full bar. A failed task gets status 0 and its message written back through BllTask;
        /// success is not written here, because the issuing methods save the invoice themselves. A
        /// failure does not stop the loop unless its MsgCode is E002.
        /// </summary>
        protected void PerformTask()
        {
            // Counts tasks started before the current one. With three tasks the label reads
            // 共3条任务，已执行1 while the second task runs, because the text is built before the
            // increment.
            int taskNum = 0;
            foreach (var task in TaskList)
            {
                // Checked only here, between tasks; returning ends the thread, which the timer
                // then detects.
                if (TaskStop)
                {
                    // The bar is filled to show the run has ended before the thread returns.
                    SetProcessBarValue(10, $"正在结束任务...");
                    return;
                }

                // Goes through Invoke, so the bar and counter are reset before any step of this
                // task is shown.
                LoadProcessBarValue();
                SetLabMessage(task.OrderNo, "OrderNo");
                SetLabMessage($"共{TaskList.Count}条任务，已执行{taskNum}", "TaskMsg");
                taskNum++;
                // Raised before TazalleTor runs, which refuses a task once the count passes 3.
                task.PerformNum++;
                var madeResult = TazalleTor(task);
                // Every outcome is shown with a full bar, successes and refusals alike.
                SetProcessBarValue(10, madeResult.Message);
                if (!madeResult.Success && madeResult.MsgCode == "E002")
                {
                    return;
                }
                if (!madeResult.Success)
                {
                    // 0 is the status written for a failed task, together with the failure
                    // message.
                    int MadeTaskStatus = 0;
                    BllTask.EditAutomaticTaskStatusBll(task.OrderNo, MadeTaskStatus, madeResult.Message);
                }

            }
        }

        /// <summary>
        /// Decides whether and how to issue one task. It returns at once for a finished task or one
        /// tried too often, makes the request number when the task has none, fills ParmtModel and
        /// Email, and hands off to the issuing method that matches ApiType and the amount's sign,
        /// copying back its Success and Message.
        /// </summary>
        private ResultData<string> TazalleTor(ModelAutomaticInvoiceMt task)
        {
           
            // A task already marked 已完成 counts as a success without any call to the platform.
            if (task.MadeTaskStatus == "已完成")
            {
                return new ResultData<string> { Success = true, Message = "已完成" };
            }
            else
            {
              
                // PerformTask raises PerformNum before calling, so a task that arrives with 3 is
                // seen here as 4 and refused, while one that arrives with 0 runs as attempt 1.
                if (task.PerformNum > 3)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "连续失败三次自动取消"
                    };
                }

            }
            // Without a request number the order is first processed into one; the number returned
            // is kept on the task object.
            if (string.IsNullOrWhiteSpace(task.Fpqqlsh))
            {
                SetProcessBarValue(ProgressBarTaskNum++, "单据执行.....");
                // On failure the task ends here, and PerformTask records the returned message.
                var result = BllTask.AutomaticOrderProcessing(task);
                if (!result.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = result.Message
                    };
                }
                // Kept on the task, so a later attempt on the same object skips this processing.
                task.Fpqqlsh = result.DataModel;
            }

            // Also catches a processing call that succeeded but returned a blank number.
            if (string.IsNullOrWhiteSpace(task.Fpqqlsh))
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "开票单号读取失败",
                };
            }

            // A zero or positive amount issues a normal invoice; only a negative amount takes the
            // red path. Example: Amount -50 gives 发票冲红.
            var result1 = "发票开具";
            if (task.Amount < 0)
            {
                result1 = "发票冲红";
            }
            // Rebuilt for every task, because the issuing methods take no arguments and read this
            // task's values from here.
            ParmtModel = new ModelFormParmt
            {
                TaskOrderNo = task.Fpqqlsh,
                TaskType = result1,
                Remark = task.Remark,
                ElecInvoiceNumber = task.Fphm
            };
            // Cleared per task so an address from the previous task is never reused. It is filled
            // only when SendEmail is "Y" and the lookup succeeds with a non-blank address, which
            // is stored trimmed.
            Email = "";
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendEmail == "Y")
            {
                var resultEmail = new BllOrderPretreatment().EmailHelper("Get", ParmtModel.TaskOrderNo, "");
                if (resultEmail.Success && resultEmail.DataModel.Trim() != "")
                {
                    Email = resultEmail.DataModel.Trim();
                }
            }

            // ZyApi uses the ApiInvoiceZy methods, BwApi the ElsaVik.ApiBw ones, and any other
            // ApiType value the ApiInvoiceNst methods.
            if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
            {

                if (ParmtModel.TaskType == "发票开具")
                {
                    var resutl = TaskZyApiMadeBlueTicket();
                    // The result message is logged at error level whatever the outcome.
                    FunLog.Error("发票开具", resutl.Message);
                    return new ResultData<string>
                    {
                        Success = resutl.Success,
                        Message = resutl.Message
                    };
                }
                else if (ParmtModel.TaskType == "发票冲红")
                {
                    var resutl = TaskZyApiMadeRedTicket();
                    FunLog.Error("发票开具", resutl.Message);
                    return new ResultData<string>
                    {
                        Success = resutl.Success,
                        Message = resutl.Message
                    };
                }
            }
            else if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "BwApi")
            {

                if (ParmtModel.TaskType == "发票开具")
                {
                    var resutl = TaskBwApiMadeBlueTicket();
                    FunLog.Error("发票开具", resutl.Message);
                    return new ResultData<string>
                    {
                        Success = resutl.Success,
                        Message = resutl.Message
                    };
                }
                else if (ParmtModel.TaskType == "发票冲红")
                {
                    var resutl = TaskkBwApiMadeRedTicket();
                    FunLog.Error("发票开具", resutl.Message);
                    return new ResultData<string>
                    {
                        Success = resutl.Success,
                        Message = resutl.Message
                    };
                }

            }
            else
            {

                if (ParmtModel.TaskType == "发票开具")
                {
                    var resutl = TaskOrderInvoicing();
                    FunLog.Error("发票开具", resutl.Message);
                    return new ResultData<string>
                    {
                        Success = resutl.Success,
                        Message = resutl.Message
                    };
                }
                else if (ParmtModel.TaskType == "发票冲红")
                {
                    var resutl = TaskOrderInvoicingRed();
                    FunLog.Error("发票开具", resutl.Message);
                    return new ResultData<string>
                    {
                        Success = resutl.Success,
                        Message = resutl.Message
                    };
                }


            }
            return new ResultData<string>
            {
                Success = false,
               
                Message = "接口类型匹配失败"+task.Amount.ToString()
            };
        }

        #endregion

        #region 开票操作


        /// <summary>
        /// 诺诺蓝票开具
        /// </summary>
        public ResultData<string> TaskOrderInvoicing()
        {
            // Issues a normal invoice through ApiInvoiceNst. It reads and validates the order,
            // merges lot numbers, asks the platform to issue, polls until the result is final,
            // then mails, caches and saves it and runs the optional sending, printing and
            // uploading. Steps after saving only report failures on the label and never make the
            // result fail. Any exception is logged and turned into a failed result.
            try
            {


                SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");

                // Read by the request number taken from the task, not by the task's order number.
                var detailResult = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);

                if (!detailResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误" + detailResult.Message
                    };
                }
                // An order must exist, have at least one line and be in status 1 before it is
                // issued.
                if (detailResult.DataModel == null || detailResult.DataModel.OrderDt == null || detailResult.DataModel.OrderDt.Count == 0)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误"
                    };
                }
                if (detailResult.DataModel.Status != 1)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据状态错误"
                    };
                }

                // Lines are merged before the remark and invoice number are copied onto the order
                // and before the issue call.
                detailResult.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(detailResult.DataModel.OrderDt);

                detailResult.DataModel.Remark = ParmtModel.Remark;
                detailResult.DataModel.Fphm = ParmtModel.ElecInvoiceNumber;
                new BllOrderPretreatment().CheckAutoOrder(ParmtModel.TaskOrderNo);
                // An empty message only advances the bar and keeps the previous text on the label.
                SetProcessBarValue(ProgressBarTaskNum++, "");


                var bll = new ApiInvoiceNst();
                SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");
                // The returned DataModel is passed to each status query below, along with Fpqqlsh
                // and Fplxdm.
                var result = bll.ApiMadeInvoice(detailResult.DataModel);
                if (!result.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "开票失败," + result.Message,
                    };
                }
                SetProcessBarValue(ProgressBarTaskNum++, result.Message + "......");
                SetProcessBarValue(ProgressBarTaskNum++, "查询开票结果......");
                var result1 = new ResultData<TableOrderInvoice>();
                // Up to 11 queries (i from 0 to 10), with a 2-second sleep after each one that is
                // still pending, so the wait can reach about 22 seconds. The loop leaves early on
                // a failed query or on a success with MsgCode S001, which is taken as the final
                // state.
                for (var i = 0; i <= 10; i++)
                {
                    result1 = bll.ApiQueryInvoice(detailResult.DataModel.Fpqqlsh, detailResult.DataModel.Fplxdm, result.DataModel);
                    if (result1.Success == false || (result1.Success == true && result1.MsgCode == "S001"))
                    {
                        break;
                    }
                    Thread.Sleep(2000);
                }
                if (!result1.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票状态查询失败," + result.Message
                    };
                }
                // A query that succeeded but never reached S001 means the invoice is still being
                // processed, and the task fails with that message.
                if (result1.Success && result1.MsgCode != "S001")
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "诺诺发票正在处理中,请稍后重试"
                    };
                }
                SetProcessBarValue(ProgressBarTaskNum++, "");
                // The buyer name from the order is copied onto the invoice record before it is
                // cached and saved.
                result1.DataModel.BusinessName = detailResult.DataModel.Ghdwmch;
                // This method looks up the address again instead of using Email, so delivery is
                // tried whenever the lookup succeeds, whatever the SendEmail setting. The address
                // is recorded on the invoice only if delivery succeeded.
                var resultEmail = new BllOrderPretreatment().EmailHelper("Get", ParmtModel.TaskOrderNo, "");
                if (resultEmail.Success)
                {
                    var modelApide = new ModelNstApideliveryInvoice
                    {
                        taxnum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                        invoiceNum = result1.DataModel.Fphm,
                        mail = resultEmail.DataModel
                    };
                    // Delivery goes through ApiInvoiceNst with the enterprise tax number from
                    // settings, the issued invoice number and the looked-up address.
                    var resulteliver = new ApiInvoiceNst().ApideliveryInvoice(modelApide);
                    if (resulteliver.Success)
                    {
                        result1.DataModel.Email = resultEmail.DataModel;
                    }
                }
                // Cached before saving, so the cache holds the record even if the save below
                // fails.
                new CacheInvoiceData().SetModelOrderInvoiceCase(result1.DataModel);
                SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
                var bllInvoice = new SaveInvoiceData();
                // "自动" is passed to the save as it stands; the BwApi methods pass "手动" instead.
                var saveResult = bllInvoice.SaveOrderInvoiceDetail(result1.DataModel, "自动");
                if (!saveResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = saveResult.Message,
                    };
                }


                // Sending to the pipe server happens only when SendCloud is "Y"; its result
                // message is shown but never fails the task.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                    // The pipe server is given the request number of the saved invoice.
                    var pipeResult = new PipeClient().ConnectToServer(result1.DataModel.Fpqqlsh);
                    SetProcessBarValue(ProgressBarTaskNum++, pipeResult.Message);
                }


                // The two print settings are read as a pair: Y with N prints at once, N with Y
                // prints only when ProcGetPrint succeeds, and any other pair prints nothing here.
                // Print errors are only shown on the label.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "Y" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "N")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                    var result2 = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                    if (!result2.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                    }
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "N" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "Y")
                {

                    // The print decision is left to ProcGetPrint for this order; a failed result
                    // skips printing with no message.
                    var resultProc = new BllOrderPretreatment().ProcGetPrint(ParmtModel.TaskOrderNo);
                    if (resultProc.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                        var result2 = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                        if (!result2.Success)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                        }
                    }


                }
                // Upload failures are only shown on the label.
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                    var resultFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                    if (!resultFile.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + resultFile.Message);
                    }
                }
                // Reached even when printing or uploading failed, since those steps only update
                // the label.
                SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
                return new ResultData<string>
                {
                    Success = true,
                    Message = "开票完成"
                };

            }
            catch (Exception exception)
            {
                // Only the exception message is logged.
                FunLog.Error("FrmOrderTask/TaskOrderInvoicing", exception.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "系统错误" + exception.Message
                };
            }
        }

        /// <summary>
        /// 诺诺发票红字开票
        /// </summary>
        public ResultData<string> TaskOrderInvoicingRed()
        {
            // Issues a red invoice through ApiInvoiceNst in two stages: a red confirmation request
            // polled until final, then the red invoice itself, polled the same way. The rest
            // matches the blue path, except that mail goes to the Email field and 开票完成 is shown
            // before the optional steps.
            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");

            var detailResult = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
            if (!detailResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票开具失败,单据信息读取错误" + detailResult.Message
                };
            }
            detailResult.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(detailResult.DataModel.OrderDt);
            if (detailResult.DataModel == null || detailResult.DataModel.OrderDt == null || detailResult.DataModel.OrderDt.Count == 0)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票开具失败,单据信息读取错误"
                };
            }
            if (detailResult.DataModel.Status != 1)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票开具失败,单据状态错误"
                };
            }

            // Both values always overwrite the order's, unlike the ApiInvoiceZy blue path, which
            // keeps an existing remark.
            detailResult.DataModel.Remark = ParmtModel.Remark;
            detailResult.DataModel.Fphm = ParmtModel.ElecInvoiceNumber;
            SetProcessBarValue(ProgressBarTaskNum++, "");

            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单......");
            var bll = new ApiInvoiceNst();
            // The confirmation's DataModel is the key for the status queries below.
            var result = bll.ApiMadeInvoiceRedConfirm(detailResult.DataModel);
            if (!result.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "红字确认申请单失败" + result.Message
                };
            }
            SetProcessBarValue(ProgressBarTaskNum++, "");
            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单状态查询......");
            var redResult = new ResultData<ModelNstApiMadeRedBody>();
            // Same polling rule as the invoice query: up to 11 tries, 2 seconds apart while
            // pending, stopping early on a failure or on S001.
            for (var i = 0; i <= 10; i++)
            {
                redResult = bll.ApiQueryInvoiceRedConfirm(ParmtModel.TaskOrderNo, result.DataModel);
                if (redResult.Success == false || (redResult.Success && redResult.MsgCode == "S001"))
                {
                    break;
                }
                Thread.Sleep(2000);
            }
            if (!redResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = redResult.Message
                };
            }
            if (redResult.Success && redResult.MsgCode != "S001")
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "诺诺发票正在处理中,请稍后重试"
                };
            }
            SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");

            // The red invoice is made from the confirmed data returned by the last confirmation
            // query, not from the order.
            var redInvResult = bll.ApiMadeInvoiceRed(redResult.DataModel);
            if (!redInvResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "开票失败," + redInvResult.Message,
                };
            }
            SetProcessBarValue(ProgressBarTaskNum++, redInvResult.Message + "......");
            SetProcessBarValue(ProgressBarTaskNum++, "查询开票结果......");

            var result1 = new ResultData<TableOrderInvoice>();
            for (var i = 0; i <= 10; i++)
            {
                // Queried with the order's request number and type and the id returned by the red
                // issue call.
                result1 = bll.ApiQueryInvoice(detailResult.DataModel.Fpqqlsh, detailResult.DataModel.Fplxdm, redInvResult.DataModel);
                if (result1.Success == false || (result1.Success == true && result1.MsgCode == "S001"))
                {
                    break;
                }
                Thread.Sleep(2000);
            }
            if (!result1.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票状态查询失败," + redInvResult.Message
                };
            }
            if (result1.Success == true && result1.MsgCode != "S001")
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "诺诺发票正在处理中,请稍后重试"
                };
            }
            SetProcessBarValue(ProgressBarTaskNum++, "");
            // Mail goes only to the address found in TazalleTor, so none is sent unless
            // SendEmail is "Y".
            if (Email != "")
            {

                var modelApide = new ModelNstApideliveryInvoice
                {
                    taxnum = ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum,
                    invoiceNum = result1.DataModel.Fphm,
                    mail = Email
                };
                // Delivery happens after the final query and before caching and saving, so the
                // saved record carries the address only when delivery worked.
                var resulteliver = new ApiInvoiceNst().ApideliveryInvoice(modelApide);
                if (resulteliver.Success)
                {
                    result1.DataModel.Email = Email;
                }
            }
            result1.DataModel.BusinessName = detailResult.DataModel.Ghdwmch;
            new CacheInvoiceData().SetModelOrderInvoiceCase(result1.DataModel);
            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");

            var bllInvoice = new SaveInvoiceData();
            var saveResult = bllInvoice.SaveOrderInvoiceDetail(result1.DataModel, "自动");
            if (!saveResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = saveResult.Message,
                };
            }


            // The label reads 开票完成 before the optional sending, printing and uploading below have
            // run.
            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                var pipeResult = new PipeClient().ConnectToServer(result1.DataModel.Fpqqlsh);
                SetProcessBarValue(ProgressBarTaskNum++, pipeResult.Message);
            }

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "Y" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "N")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                var result2 = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                if (!result2.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                }
            }
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "N" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "Y")
            {

                var resultProc = new BllOrderPretreatment().ProcGetPrint(ParmtModel.TaskOrderNo);
                if (resultProc.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                    var result2 = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                    if (!result2.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                    }
                }


            }

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                var resultFile = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                if (!resultFile.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + resultFile.Message);
                }
            }
            return new ResultData<string>
            {
                Success = true,
                Message = "开票完成"
            };
        }

        /// <summary>
        /// 中原蓝票开具
        /// </summary>
        public ResultData<string> TaskZyApiMadeBlueTicket()
        {
            // Issues a normal invoice through ApiInvoiceZy. It runs CheckAutoOrder and stops if
            // that fails, then reads, merges and validates the order, checks goods classification
            // codes, gets a token, issues, saves the invoice, polls for its file, mails, caches,
            // saves again and runs the optional steps. Exceptions are logged and returned as a
            // failure.
            try
            {


                var bllZyInvoice = new BllOrderPretreatment();
                SetProcessBarValue(ProgressBarTaskNum++, "单据重开拦截校验.....");
                // Unlike the other paths, a failed CheckAutoOrder here ends the task, with its
                // message shown and returned.
                var checkMade = bllZyInvoice.CheckAutoOrder(ParmtModel.TaskOrderNo);
                if (!checkMade.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, checkMade.Message);
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误" + checkMade.Message
                    };
                }
                SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");

                var detailResult = bllZyInvoice.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);

                // The line count is logged before and after merging, so the log shows how many
                // lines the merge combined.
                FunLog.Info("读取单据明细", detailResult.DataModel.OrderDt.Count().ToString());
                detailResult.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(detailResult.DataModel.OrderDt);
                FunLog.Info("读取单据明细", detailResult.DataModel.OrderDt.Count().ToString());
                if (!detailResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误" + detailResult.Message
                    };
                }
                if (detailResult.DataModel == null || detailResult.DataModel.OrderDt == null || detailResult.DataModel.OrderDt.Count == 0)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误"
                    };
                }
                if (detailResult.DataModel.Status != 1)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据状态错误"
                    };
                }
                // The order's own remark is kept when present; ParmtModel.Remark only fills a
                // blank one. The invoice number always comes from ParmtModel.
                if (string.IsNullOrWhiteSpace(detailResult.DataModel.Remark))
                {
                    detailResult.DataModel.Remark = ParmtModel.Remark;
                }
                detailResult.DataModel.Fphm = ParmtModel.ElecInvoiceNumber;

                SetProcessBarValue(ProgressBarTaskNum++, "校验商品分类编码.....");
                // The check returns its own list of lines; it must have the same count as the
                // order, and then it replaces the order's lines.
                var spflbmResult = bllZyInvoice.CheckOrderPretreatmentDtSpflbm(detailResult.DataModel.OrderDt);
                if (!spflbmResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = spflbmResult.Message
                    };
                }

                // A count mismatch ends the task with a line-loading error instead of issuing from
                // a different set of lines.
                if (detailResult.DataModel.OrderDt.Count != spflbmResult.DataList.Count)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据明细加载错误"
                    };
                }
                else
                {
                    // From here the checked lines are what gets issued.
                    detailResult.DataModel.OrderDt = spflbmResult.DataList;
                }

                //开票操作

                SetProcessBarValue(ProgressBarTaskNum++, "连接开票平台");
                var bllApiZyInvoice = new ApiInvoiceZy();


                //连接开票平台
                var resultConnect = bllApiZyInvoice.GetWebTokenBll();
                // A failed token call ends the task before anything is issued.
                if (!resultConnect.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        MsgCode = resultConnect.Message,
                        Message = "开票平台连接失败" + resultConnect.Message
                    };
                }
                SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");
                //生成蓝票
                var resultMade = bllApiZyInvoice.MadeBlueTicketBll(detailResult.DataModel, "", "", "");
                // On failure, the 2041 or 未认证 block below does not return by itself; the 302 check
                // after it decides what happens next.
                if (!resultMade.Success)
                {

                    // Shows the message in a box from the worker thread, which waits there until
                    // it is dismissed, and sets TaskStop so no further task starts and the form
                    // closes with No.
                    if (resultMade.MsgCode == "2041" || resultMade.Message.Contains("未认证"))
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, resultMade.Message);
                        MessageBox.Show(resultMade.Message);
                        TaskStop = true;

                    }
                    // With code 302 and IsMDL "Y" the login is redone once and the issue retried
                    // with the same order; a successful retry carries on as if the first call had
                    // worked. Any other failure ends the task.
                    if (resultMade.MsgCode == "302" && ModelDataParameter.BaseDataSetup.UserData.IsMDL == "Y")
                    {
                        //重新登录
                        new ApiInvoiceZy().MDLLoginBll("", "", false, "0");
                        resultMade = bllApiZyInvoice.MadeBlueTicketBll(detailResult.DataModel, "", "", "");
                        if (!resultMade.Success)
                        {
                            return new ResultData<string>
                            {
                                Success = false,
                                MsgCode = resultConnect.MsgCode,
                                Message = "开票失败," + resultMade.Message
                            };
                        }
                    }
                    else
                    {
                        return new ResultData<string>
                        {
                            Success = false,
                            MsgCode = resultConnect.MsgCode,
                            Message = "开票失败," + resultMade.Message
                        }; ;
                    }

                }
                // After a retry this shows the retry's message.
                SetProcessBarValue(ProgressBarTaskNum++, resultMade.Message + "......");

                var bll = new SaveInvoiceData();
                SetProcessBarValue(ProgressBarTaskNum++, "发票信息保存......");
                // The issued invoice is saved here, and saved again after the file lookup below
                // with the mail and buyer name added.
                var saveResult = bll.SaveOrderInvoiceBll(resultMade.DataModel);
                if (!saveResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票信息保存失败," + saveResult.Message
                    };
                }
                SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
                var modelInvoice = new ResultData<TableOrderInvoice>();
                //700-读取发票路径
                for (var i = 0; i <= 10; i++)
                {
                    // Up to 11 tries, 2 seconds apart, until a lookup succeeds.
                    modelInvoice = bllApiZyInvoice.GetInvoiceFilePath(resultMade.DataModel);
                    if (modelInvoice.Success)
                    {
                        if (modelInvoice.DataModel != null)
                        {
                            break;
                        }
                        else
                        {
                            // A success with no data falls back to the invoice returned by the
                            // issue call, so the later steps have a record to fill.
                            modelInvoice.DataModel = resultMade.DataModel;
                            break;
                        }

                    }
                    Thread.Sleep(2000);
                }
                // If every try failed, the label only repeats the reading text and the task goes
                // on.
                if (!modelInvoice.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
                }

                // The address is looked up again here rather than taken from Email, and the mail
                // goes through ApiInvoiceZy with the invoice type code converted by GetZyFplxdm.
                var resultEmail = new BllOrderPretreatment().EmailHelper("Get", ParmtModel.TaskOrderNo, "");
                if (resultEmail.Success)
                {
                    var email = resultEmail.DataModel;
                    var fplxdm = FunBaseData.GetZyFplxdm(resultMade.DataModel.Fplxdm);
                    var resultModel = new ApiInvoiceZy().InvoiceSendEmail(resultMade.DataModel.Fphm, fplxdm, email);
                    if (resultModel.Success)
                    {
                        modelInvoice.DataModel.Email = resultEmail.DataModel;
                    }
                }
                modelInvoice.DataModel.BusinessName = detailResult.DataModel.Ghdwmch;
                FunLog.Info("记录", modelInvoice.DataModel.BusinessName);
                // Cached before the second save, so the cache has the record even if that save
                // fails.
                new CacheInvoiceData().SetModelOrderInvoiceCase(modelInvoice.DataModel);
                SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
                var saveResult1 = bll.SaveOrderInvoiceDetail(modelInvoice.DataModel, "自动");
                if (!saveResult1.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = saveResult1.Message
                    };
                }

                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                    var pipeResult = new PipeClient().ConnectToServer(modelInvoice.DataModel.Fpqqlsh);
                    SetProcessBarValue(ProgressBarTaskNum++, pipeResult.Message);
                }

                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "Y" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "N")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                    var result = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                    if (!result.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result.Message);

                    }
                }
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "N" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "Y")
                {

                    var resultProc = new BllOrderPretreatment().ProcGetPrint(ParmtModel.TaskOrderNo);
                    if (resultProc.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                        var result2 = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                        if (!result2.Success)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                        }
                    }


                }

                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                    var result1 = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                    if (!result1.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + result1.Message);
                    }
                }
                SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
                return new ResultData<string>
                {
                    Success = true,
                    Message = "开票完成"
                };

            }
            catch (Exception exception)
            {
                FunLog.Error("FrmOrderTask/TaskZyApiMadeBlueTicket", exception.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "系统错误" + exception.Message
                };
            }
        }

        /// <summary>
        /// 中原红票开具
        /// </summary>

        public ResultData<string> TaskZyApiMadeRedTicket()
        {

            // Issues a red invoice through ApiInvoiceZy. When the order has no RedConfirmOrder
            // yet, it queries the blue invoice and requests a red confirmation, in full when the
            // amounts match and in part when the blue invoice is larger. Only the full case goes
            // on to issue the red invoice in this call; the partial case returns success once the
            // request is made. The rest matches the blue path, with mail going to the Email field.
            var bllZyInvoice = new BllOrderPretreatment();
            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");

            var detailResult = bllZyInvoice.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);

            if (!detailResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票开具失败,单据信息读取错误" + detailResult.Message
                };
            }
            detailResult.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(detailResult.DataModel.OrderDt);
            if (detailResult.DataModel == null || detailResult.DataModel.OrderDt == null || detailResult.DataModel.OrderDt.Count == 0)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票开具失败,单据信息读取错误"
                };
            }
            if (detailResult.DataModel.Status != 1)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票开具失败,单据状态错误"
                };
            }

            // Overwrites the order's remark and number, unlike the ApiInvoiceZy blue path.
            detailResult.DataModel.Remark = ParmtModel.Remark;
            detailResult.DataModel.Fphm = ParmtModel.ElecInvoiceNumber;
            SetProcessBarValue(ProgressBarTaskNum++, "");
            #region 开票操作

            var bllApiZyInvoice = new ApiInvoiceZy();
            SetProcessBarValue(ProgressBarTaskNum++, "连接开票平台");

            //连接开票平台
            var resultConnect = bllApiZyInvoice.GetWebTokenBll();
            // The token is fetched before any confirmation request, so a failed connection ends
            // the task with nothing requested.
            if (!resultConnect.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "开票平台连接失败" + resultConnect.Message
                };
            }

            // An order that already carries a confirmation number skips the query and request and
            // is issued directly.
            if (string.IsNullOrWhiteSpace(detailResult.DataModel.RedConfirmOrder))
            {
                // The query result carries both the blue invoice's lines in DataModel, which GetXh
                // uses, and its amount in Message.
                var queryresultMade = bllApiZyInvoice.QueryBlueTicketBll(detailResult.DataModel, "");
                if (!queryresultMade.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = queryresultMade.Message
                    };
                }
                //校验发票金额  蓝票金额大于或者等于 待冲红金额 
                SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单......");
                // The blue amount comes back as text in Message and is parsed as a decimal; a
                // non-numeric message makes decimal.Parse throw.
                var codeAmount = decimal.Parse(queryresultMade.Message);
                var invoceAmount = detailResult.DataModel.TaxAmount;
                FunLog.Info("记录红字类型", codeAmount.ToString() + "  " + invoceAmount.ToString()); 
                var resultMadeRedConfirm = new ResultData<string>();
                // Both amounts are compared by absolute value, so their signs do not matter.
                // Example: blue 100 with order -40 gives a partial request, blue 100 with -100 a
                // full one, and blue 100 with -120 is refused.
                if (Math.Abs(codeAmount) > Math.Abs(invoceAmount))
                {
                    // GetXh sets each order line's HH to the blue line it reverses before the
                    // partial request is sent with true and "04".
                    detailResult.DataModel = GetXh(queryresultMade.DataModel, detailResult.DataModel);
                    //部分冲红
                    resultMadeRedConfirm = bllApiZyInvoice.MadeRedConfirmBll(detailResult.DataModel, true, "04", "");
                    // A successful partial request ends the task as a success without issuing a
                    // red invoice; a failed one falls through to the error return below.
                    if (resultMadeRedConfirm.Success)
                    {
                        return new ResultData<string>
                        {
                            Success = true,
                            Message = "部分冲红红字信息表:" + resultMadeRedConfirm.DataModel + "已经申请成功,请等待对方确认即可,"
                        };
                    }
                }
                else if (Math.Abs(codeAmount) < Math.Abs(invoceAmount))
                {
                    //蓝票余额不足
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "红字确认申请单失败蓝票可冲红金额小于待冲红金额，请检查"
                    };
                }
                else
                {
                    // Full reversal request, sent with false and "01".
                    resultMadeRedConfirm = bllApiZyInvoice.MadeRedConfirmBll(detailResult.DataModel, false, "01", "");
                }

                // Reached after a failed partial request or after a full request; only a
                // successful full request gets past it.
                if (!resultMadeRedConfirm.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "红字确认申请单失败" + resultMadeRedConfirm.Message
                    };
                }

                // Stored on the order so MadeRedTicketBll below receives the confirmation number.
                detailResult.DataModel.RedConfirmOrder = resultMadeRedConfirm.DataModel;
                SetProcessBarValue(ProgressBarTaskNum++, "");
            }
            SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");
            //生成红票
            var resultMade = bllApiZyInvoice.MadeRedTicketBll(detailResult.DataModel, "");
            if (!resultMade.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "开票失败," + resultMade.Message
                };
            }
            SetProcessBarValue(ProgressBarTaskNum++, resultMade.Message + "......");

            SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
            var modelInvoice = new ResultData<TableOrderInvoice>();
            //700-读取发票路径
            for (var i = 0; i <= 10; i++)
            {
                // Same file-path polling as the blue path: up to 11 tries, 2 seconds apart,
                // falling back to the issued invoice when a success has no data.
                modelInvoice = bllApiZyInvoice.GetInvoiceFilePath(resultMade.DataModel);
                if (modelInvoice.Success)
                {
                    if (modelInvoice.DataModel != null)
                    {
                        break;
                    }
                    else
                    {
                        modelInvoice.DataModel = resultMade.DataModel;
                        break;
                    }

                }
                Thread.Sleep(2000);
            }

            if (!modelInvoice.Success)
            {
                SetProcessBarValue(ProgressBarTaskNum++, "读取发票文件......");
            }
            SetProcessBarValue(ProgressBarTaskNum++, "");
            // Mail goes only to the address found in TazalleTor.
            if (Email != "")
            {
                // Email is only non-blank when SendEmail is "Y" and an address was found for this
                // task.
                var email = Email;
                var fplxdm = FunBaseData.GetZyFplxdm(resultMade.DataModel.Fplxdm);
                var resultModel = new ApiInvoiceZy().InvoiceSendEmail(resultMade.DataModel.Fphm, fplxdm, email);
                if (resultModel.Success)
                {
                    modelInvoice.DataModel.Email = Email;
                }
            }
            modelInvoice.DataModel.BusinessName = detailResult.DataModel.Ghdwmch;
            new CacheInvoiceData().SetModelOrderInvoiceCase(modelInvoice.DataModel);
            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");

            var bll = new SaveInvoiceData();
            // "自动" as in the other ApiInvoiceNst and ApiInvoiceZy paths.
            var saveResult = bll.SaveOrderInvoiceDetail(modelInvoice.DataModel, "自动");
            if (!saveResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = saveResult.Message
                };
            }
            #endregion

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                var pipeResult = new PipeClient().ConnectToServer(modelInvoice.DataModel.Fpqqlsh);
                SetProcessBarValue(ProgressBarTaskNum++, pipeResult.Message);
            }


            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "Y" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "N")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                var result = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                if (!result.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result.Message);

                }
            }
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticPrintInvoice == "N" && ModelDataParameter.BaseDataSetup.InvoiceSetup.AutoProcPrint == "Y")
            {

                var resultProc = new BllOrderPretreatment().ProcGetPrint(ParmtModel.TaskOrderNo);
                if (resultProc.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票打印......");
                    var result2 = new FunFiles().FunPrintInvoiceFile(ParmtModel.TaskOrderNo, true);
                    if (!result2.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                    }
                }


            }
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                var result1 = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                if (!result1.Success)
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + result1.Message);
                }
            }
            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
            return new ResultData<string>
            {
                Success = true,
                Message = "开票完成"
            };
        }

        /// <summary>
        /// 百旺蓝票开具
        /// </summary>
        public ResultData<string> TaskBwApiMadeBlueTicket()
        {
            // Issues a normal invoice through ElsaVik.ApiBw.MadeInvoiceBll. It reads, merges and
            // validates the order, checks classification codes, attaches fjxxlist when present,
            // issues, saves and caches the invoice, mails it for non-paper types, optionally sends
            // it, saves again, then uploads the file or prints a paper invoice depending on the
            // invoice type. Exceptions are logged and returned as a failure.
            try
            {
                SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
                var bllZyInvoice = new BllOrderPretreatment();
                var detailResult = bllZyInvoice.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
                detailResult.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(detailResult.DataModel.OrderDt);
                if (!detailResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误" + detailResult.Message
                    };
                }
                if (detailResult.DataModel == null || detailResult.DataModel.OrderDt == null || detailResult.DataModel.OrderDt.Count == 0)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据信息读取错误"
                    };
                }
                if (detailResult.DataModel.Status != 1)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据状态错误"
                    };
                }

                detailResult.DataModel.Remark = ParmtModel.Remark;
                detailResult.DataModel.Fphm = ParmtModel.ElecInvoiceNumber;

                SetProcessBarValue(ProgressBarTaskNum++, "校验商品分类编码.....");
                // Same classification-code check and line replacement as the ApiInvoiceZy blue
                // path.
                var spflbmResult = bllZyInvoice.CheckOrderPretreatmentDtSpflbm(detailResult.DataModel.OrderDt);
                if (!spflbmResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = spflbmResult.Message
                    };
                }

                if (detailResult.DataModel.OrderDt.Count != spflbmResult.DataList.Count)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票开具失败,单据明细加载错误"
                    };
                }
                else
                {
                    detailResult.DataModel.OrderDt = spflbmResult.DataList;
                }

                //开票操作

                SetProcessBarValue(ProgressBarTaskNum++, "开具发票......");
                // Extra items come only from ParmtModel; an empty or null list leaves the order's
                // own value.
                if (ParmtModel.fjxxlist != null && ParmtModel.fjxxlist.Count > 0)
                {

                    detailResult.DataModel.fjxxlist = ParmtModel.fjxxlist;
                }
                var bllMade = new ElsaVik.ApiBw.MadeInvoiceBll();
                var madeModel = new MadeInvoiceParam
                {
                    OrderData = detailResult.DataModel
                };
                // Used synchronously: the returned object is read straight away for Success,
                // Message and DataModel.
                var resultMade = bllMade.ApiMadeInvoiceAsync(madeModel);
                if (!resultMade.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "开票失败," + resultMade.Message
                    };
                }
                SetProcessBarValue(ProgressBarTaskNum++, resultMade.Message + "......");
                var madeData = resultMade.DataModel;
                SetProcessBarValue(ProgressBarTaskNum++, "发票信息保存......");
                var bllInvoise = new SaveInvoiceData();
                // Saved before caching and mailing, so a failed save ends the task before any mail
                // is sent.
                var resultSaveInvoice = bllInvoise.SaveOrderInvoiceBll(madeData);
                if (!resultSaveInvoice.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = "发票信息保存失败," + resultSaveInvoice.Message
                    };
                }
                var cacheBll = new CacheInvoiceData();
                cacheBll.SetModelOrderInvoiceCase(madeData);



                // The invoice type is found by matching its SkCode to the issued invoice's Fplxdm;
                // with no match, no mail is sent.
                var invoiceType = BwInvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == madeData.Fplxdm);
                if (invoiceType != null)
                {
                    //发送邮件
                    if (invoiceType.IsPaper != "Y" && !string.IsNullOrWhiteSpace(Email))
                    {
                        // With UserEmail "Y" the mail goes through luckycolaHelper keyed by the
                        // request number; otherwise through ApiInvoiceZy with the converted type
                        // code. Either way the address is recorded only on success.
                        if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                        {
                            //系统自带发送
                            var sendEmiModel = new SendEmail
                            {
                                KeyFPHM = madeData.Fpqqlsh,
                                tomail = Email
                            };
                            var resultEmail = luckycolaHelper.SendEmail(sendEmiModel);
                            if (resultEmail.Success)
                            {
                                madeData.Email = Email;
                            }

                        }
                        else
                        {
                            var email = Email;
                            // The type code is converted with GetZyFplxdm even on this BwApi path.
                            var fplxdm = FunBaseData.GetZyFplxdm(resultMade.DataModel.Fplxdm);
                            var resultModel = new ApiInvoiceZy().InvoiceSendEmail(resultMade.DataModel.Fphm, fplxdm, email);
                            if (resultModel.Success)
                            {
                                madeData.Email = Email;
                            }
                        }

                    }
                }

                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                    var pipeResult = new PipeClient().ConnectToServer(madeData.Fpqqlsh);
                    SetProcessBarValue(ProgressBarTaskNum++, pipeResult.Message);
                }



                #region 保存回写


                SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
                // Saved as "手动", unlike the "自动" used by the ApiInvoiceNst and ApiInvoiceZy paths.
                var saveResult = bllInvoise.SaveOrderInvoiceDetail(madeData, "手动");
                if (!saveResult.Success)
                {
                    return new ResultData<string>
                    {
                        Success = false,
                        Message = saveResult.Message
                    };
                }

                #endregion
                // Types 004, 005 and 007, after trimming, take the paper-print branch; every other
                // type takes the upload branch. & binds tighter than &&, and on these bool values
                // both give the same AND.
                if (detailResult.DataModel.Fplxdm.Trim() != "005" && detailResult.DataModel.Fplxdm.Trim() != "007" & detailResult.DataModel.Fplxdm.Trim() != "004")
                {
                    if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                        var result1 = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                        if (!result1.Success)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + result1.Message);
                        }
                    }
                }
                else
                {
                    // Paper types are printed through PrintZP only when AutoPrintZP is "Y"; no
                    // upload is done for them.
                    if (ModelDataParameter.BaseDataSetup.PrintSetup.AutoPrintZP == "Y")
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "数电纸票打印......");
                        var result2 = new FunFiles().PrintZP(ParmtModel.TaskOrderNo, true);
                        if (!result2.Success)
                        {
                            SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                        }
                    }
                }
                SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
                return new ResultData<string>
                {
                    Success = true,
                    Message = "开票完成"
                };

            }
            catch (Exception exception)
            {
                FunLog.Error("FrmOrderTask/TaskZyApiMadeBlueTicket", exception.Message);
                return new ResultData<string>
                {
                    Success = false,
                    Message = "系统错误" + exception.Message
                };
            }
        }

        /// <summary>
        /// 百旺红票开具
        /// </summary>
        public ResultData<string> TaskkBwApiMadeRedTicket()
        {
            // Issues a red invoice through ElsaVik.ApiBw.MadeInvoiceBll: it requests a red
            // confirmation, queries it once, and builds the invoice record from the query's red
            // invoice number and date, with no separate issue call. It then looks up file links,
            // saves, caches, mails, sends, saves again and uploads or prints as the blue path
            // does.
            var bllZyInvoice = new BllOrderPretreatment();
            SetProcessBarValue(ProgressBarTaskNum++, "读取单据信息.....");
            var detailResult = bllZyInvoice.GetOrderPretreatmentDetailBll(ParmtModel.TaskOrderNo);
            if (!detailResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "红字确认申请单失败,单据信息读取错误" + detailResult.Message
                };
            }
            detailResult.DataModel.OrderDt = new BllOrderPretreatment().LotNumberMerging(detailResult.DataModel.OrderDt);
            if (detailResult.DataModel == null || detailResult.DataModel.OrderDt == null || detailResult.DataModel.OrderDt.Count == 0)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "红字确认申请单失败,单据信息读取错误"
                };
            }
            if (detailResult.DataModel.Status != 1)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "红字确认申请单失败,单据状态错误"
                };
            }

            var orderModel = detailResult.DataModel;
            // orderModel is the same object as detailResult.DataModel, so these changes are what
            // the confirmation request sends.
            orderModel.Remark = ParmtModel.Remark;
            orderModel.Fphm = ParmtModel.ElecInvoiceNumber;
            SetProcessBarValue(ProgressBarTaskNum++, "");
            #region 开票操作


            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单......");
            var bllMade = new ElsaVik.ApiBw.MadeInvoiceBll();
            // ParmtModel is built with no CHtype here; it falls back to "01" as the batch issue does
            // (here 1 is 销货退回). int.Parse throws FormatException on a non-numeric CHtype.
            orderModel.KpType = int.Parse(ParmtModel.CHtype ?? "01");
            var madeModel = new MadeInvoiceParam
            {
                OrderData = orderModel
            };
            // The request is built from the whole order, including KpType.
            var redConfirmResult = bllMade.ApiMadeInvoiceRedConfirm(madeModel);
            if (!redConfirmResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "红字确认申请单失败" + redConfirmResult.Message
                };
            }

            SetProcessBarValue(ProgressBarTaskNum++, "");
            SetProcessBarValue(ProgressBarTaskNum++, "红字确认申请单状态查询......");
            // Queried once with no polling; a failed query ends the task.
            var queryResult = bllMade.ApiQueryInvoiceRedConfirm(redConfirmResult.DataModel);
            if (!queryResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = queryResult.Message
                };
            }
            // Its RequestId, RedInvoiceNo and RedInvoiceDate fill the record below.
            var modelInv = queryResult.DataModel;

            SetProcessBarValue(ProgressBarTaskNum++, "红字发票加载......");

            // Status 1 and the current time are set here. FileName defaults to Bw_ plus the red
            // invoice date as yyyyMMdd, an underscore, the invoice number and .pdf; DateTime.Parse
            // throws if the date text cannot be parsed.
            var modelOrderInvoice = new TableOrderInvoice
            {
                Fpqqlsh = madeModel.OrderData.Fpqqlsh,
                Fplxdm = madeModel.OrderData.Fplxdm,
                Status = 1,
                Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ApiOrder = modelInv.RequestId,
                Fphm = modelInv.RedInvoiceNo,
                KpTime = modelInv.RedInvoiceDate,
                BusinessName = madeModel.OrderData.Ghdwmch,
                FileName = "Bw_" + DateTime.Parse(modelInv.RedInvoiceDate).ToString("yyyyMMdd") + "_" + modelInv.RedInvoiceNo + ".pdf",

            };
            SetProcessBarValue(ProgressBarTaskNum++, "查询发票文件下载地址......");

            // On success the file name and the PDF, OFD and XML links replace the defaults; on
            // failure the record keeps the built name and no links, and the task goes on.
            var queryModelResult = bllMade.ApiQueryInvoiceFile(orderModel.Fpqqlsh, modelOrderInvoice.Fphm, modelOrderInvoice.KpTime);
            if (queryModelResult.Success)
            {
                var modelFile = queryModelResult.DataModel;
                modelOrderInvoice.FileName = modelFile.FileName;
                modelOrderInvoice.FilePath = modelFile.PdfUrl;
                modelOrderInvoice.OfdFilePath = modelFile.OfdUrl;
                modelOrderInvoice.XmlFilePath = modelFile.XmlUrl;
            }
            SetProcessBarValue(ProgressBarTaskNum++, "发票信息保存......");

            var bllInvoise = new SaveInvoiceData();
            // A failed save ends the task before caching, mailing or sending.
            var resultSaveInvoice = bllInvoise.SaveOrderInvoiceBll(modelOrderInvoice);
            if (!resultSaveInvoice.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = "发票信息保存失败," + resultSaveInvoice.Message
                };
            }
            var cacheBll = new CacheInvoiceData();
            cacheBll.SetModelOrderInvoiceCase(modelOrderInvoice);

            // Same mail rules as the blue path, applied to the record built here.
            var invoiceType = BwInvoiceType.Instence.DataType.FirstOrDefault(a => a.SkCode == modelOrderInvoice.Fplxdm);
            if (invoiceType != null)
            {
                //发送邮件
                if (invoiceType.IsPaper != "Y" && !string.IsNullOrWhiteSpace(Email))
                {
                    if (ModelDataParameter.BaseDataSetup.EmailSetting.UserEmail == "Y")
                    {
                        //系统自带发送
                        var sendEmiModel = new SendEmail
                        {
                            KeyFPHM = modelOrderInvoice.Fpqqlsh,
                            tomail = Email
                        };
                        var resultEmail = luckycolaHelper.SendEmail(sendEmiModel);
                        if (resultEmail.Success)
                        {
                            modelOrderInvoice.Email = Email;
                        }
                    }
                    else
                    {
                        var email = Email;
                        var fplxdm = FunBaseData.GetZyFplxdm(modelOrderInvoice.Fplxdm);
                        var resultModel = new ApiInvoiceZy().InvoiceSendEmail(modelOrderInvoice.Fphm, fplxdm, email);
                        if (resultModel.Success)
                        {
                            modelOrderInvoice.Email = Email;
                        }
                    }
                }
            }

            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendCloud == "Y")
            {
                SetProcessBarValue(ProgressBarTaskNum++, "发票发送到指定平台......");
                var pipeResult = new PipeClient().ConnectToServer(modelOrderInvoice.Fpqqlsh);
                SetProcessBarValue(ProgressBarTaskNum++, pipeResult.Message);
            }

            #region 保存回写


            SetProcessBarValue(ProgressBarTaskNum++, "发票信息回写......");
            var saveResult = bllInvoise.SaveOrderInvoiceDetail(modelOrderInvoice, "手动");
            if (!saveResult.Success)
            {
                return new ResultData<string>
                {
                    Success = false,
                    Message = saveResult.Message
                };
            }

            #endregion
            // Same type split as the blue path, using the order's Fplxdm.
            if (orderModel.Fplxdm.Trim() != "005" && orderModel.Fplxdm.Trim() != "007" & orderModel.Fplxdm.Trim() != "004")
            {
                if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsFileUploadServer == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "发票上传本地服务器......");
                    var result1 = new FunFiles().FunUpLoadInvoiceFile(ParmtModel.TaskOrderNo);
                    if (!result1.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票文件上传失败，" + result1.Message);
                    }
                }
            }
            else
            {
                if (ModelDataParameter.BaseDataSetup.PrintSetup.AutoPrintZP == "Y")
                {
                    SetProcessBarValue(ProgressBarTaskNum++, "数电纸票打印......");
                    var result2 = new FunFiles().PrintZP(ParmtModel.TaskOrderNo, true);
                    if (!result2.Success)
                    {
                        SetProcessBarValue(ProgressBarTaskNum++, "发票打印失败，" + result2.Message);

                    }
                }
            }
            SetProcessBarValue(ProgressBarTaskNum++, "开票完成");
            return new ResultData<string>
            {
                Success = true,
                Message = "开票完成"
            };
            #endregion
        }


        #endregion

        #region 进度条控制

        /// <summary>
        /// Updates the bar from any thread. On the worker, Invoke runs the delegate on the UI
        /// thread and waits for it; value is the delegate's own copy, so capping it at 10 leaves
        /// ProgressBarTaskNum alone. Example: a call with 13 shows 10. The label changes only for a
        /// non-blank message. Called on the UI thread, it sets the value with no cap and ignores
        /// the message.
        /// </summary>
        private void SetProcessBarValue(int value, string message = "")
        {
            if (ProgressBarTask.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate {
                    if (value > 10)
                    {
                        value = 10;
                    }
                    ProgressBarTask.Value = value;
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        LabMessage.Text = message;
                    }

                }));
            }
            else
            {
                ProgressBarTask.Value = value;
            }
        }

        /// <summary>
        /// Runs before each task through Invoke, which waits, so the counter is 0 again before the
        /// worker shows any step.
        /// </summary>
        private void LoadProcessBarValue()
        {
            this.Invoke(new EventHandler(delegate {
                // Maximum is set before Value, and 10 matches the cap in SetProcessBarValue.
                ProgressBarTask.Maximum = 10;
                ProgressBarTask.Value = 0;
                ProgressBarTaskNum = 0;
            }));
        }

        #endregion


        /// <summary>
        /// Sets one label by type: "OrderNo" prefixes the text, "TaskMsg" uses it as it stands, and
        /// any other type changes nothing. Invoke makes the worker wait until the label is set.
        /// </summary>
        protected void SetLabMessage(string val, string type)
        {
            this.Invoke(new EventHandler(delegate {
                if (type == "OrderNo")
                {
                    LabOrderNo.Text = "当前正在执行:" + val;
                }
                if (type == "TaskMsg")
                {
                    LabTaskMsg.Text = val;
                }

            }));
        }

        #region 方法

        /// <summary>
        /// 获取序号
        /// </summary>
        /// <param name="queryMx"></param>
        /// <param name="pretreatmentMt"></param>
        /// <returns></returns>
        private TableOrderPretreatmentMt GetXh(QueryMxModel queryMx, TableOrderPretreatmentMt pretreatmentMt)
        {
            // With no blue lines there is nothing to match, so the order is returned unchanged.
            if (queryMx.mxzb == null || queryMx.mxzb.Count == 0)
            {

                return pretreatmentMt;
            }
            // A red line's amount is negative and the blue line's positive, so each blue line is
            // compared as its reversal: its amount negated.
            queryMx.mxzb.ForEach(x => x.je = -x.je);
            // Order lines are matched in list order. Each takes the first remaining blue line
            // whose trimmed name contains the line's trimmed GoodsName and whose reversed je is not
            // above the line Amount, so a red line may cover part of a blue line but never more of
            // it. A matched blue line is removed from mxzb, so it serves only one order line. The
            // match's xh goes into HH, which MadeRedConfirmBll sends as xh. Example: blue lines
            // xh 1 "Pen" 100 and xh 2 "Pen" 60, with two order lines "Pen" -80. The first line
            // gets HH 1. The second finds no match and keeps its HH.
            for (var i = 0; i < pretreatmentMt.OrderDt.Count; i++)
            {
                var model = queryMx.mxzb.Where(x => x.spmc.Trim().Contains(pretreatmentMt.OrderDt[i].GoodsName?.Trim()) && (decimal)x.je <= pretreatmentMt.OrderDt[i].Amount).ToList();
                if (model.Count > 0)
                {
                    pretreatmentMt.OrderDt[i].HH = model[0].xh;
                    queryMx.mxzb.Remove(model[0]);
                }
            }
            // The same order object comes back with HH set in place; mxzb has also been changed,
            // with amounts negated and matched lines removed.
            return pretreatmentMt;
        }

        /// <summary>
        /// 诺诺红票转换
        /// </summary>
        /// <param name="kptype"></param>
        /// <returns></returns>
        private string ConvertCHLX(string kptype)
        {
            // Maps "1" to "4" onto "01" to "04"; any other input, null included, gives "". Both
            // branches hold the same mapping, so ApiType does not change the result.
            string chalx = "";
            if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
            {
                switch (kptype)
                {
                    case "1":
                        chalx = "01";
                        break;
                    case "2":
                        chalx = "02";
                        break;
                    case "3":
                        chalx = "03";
                        break;
                    case "4":
                        chalx = "04";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (kptype)
                {
                    case "1":
                        chalx = "01";
                        break;
                    case "2":
                        chalx = "02";
                        break;
                    case "3":
                        chalx = "03";
                        break;
                    case "4":
                        chalx = "04";
                        break;
                }
            }
            return chalx;
        }
        #endregion

        /// <summary>
        /// The handler does nothing; closing the form does not set TaskStop.
        /// </summary>
        private void FrmAutomaticTask_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private delegate void SetValueCallback(int value);
    }
}
