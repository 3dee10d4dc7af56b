/*
 * Shows the orders waiting for automatic invoicing in a grid and, once the user starts the task,
 * counts down with a one-second timer and then opens a FrmAutomaticTask window on the current
 * TaskList. GetOrderList loads the list on a background thread and binds it to the grid on the UI
 * thread. TaskList is shared between that load and each task window. When a task window closes
 * with DialogResult.OK, the list is reloaded and the countdown starts again; any other result
 * stops the task. Refresh and cancel are disabled while the task runs.
 */
using ElsaVik;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTor
{
    /// <summary>
    /// 自动开票窗体
    /// </summary>
    public partial class FrmAutomaticInvoice : Form
    {
        /// <summary>
        /// Seconds left before the next run; AutomaticTimer_Tick lowers it by one and it is reset
        /// to TaskInterval on start, on each run and after a successful task window.
        /// </summary>
        private int TimeIndex = 0;
        /// <summary>
        /// Replaced, not changed in place, by each GetOrderList call, and handed to the next
        /// FrmAutomaticTask that ThreadTask creates.
        /// </summary>
        public List<ModelAutomaticInvoiceMt> TaskList = new List<ModelAutomaticInvoiceMt>();
        /// <summary>
        /// Starts as a window with an empty list, so StartTask and StopTask can set TaskStop before
        /// any run has happened; ThreadTask replaces it on each run.
        /// </summary>
        private FrmAutomaticTask frmTask = new FrmAutomaticTask(new List<ModelAutomaticInvoiceMt>());
        /// <summary>
        /// 是否启动任务
        /// </summary>
        private bool TaskStart = false;
        public FrmAutomaticInvoice()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 任务执行间隔
        /// </summary>
        private int TaskInterval { get; set; } = 10;
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAutomaticInvoice_Load(object sender, EventArgs e)
        {
            DgvDataList.RowTemplate.Height = 40;
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            new ZJBG.DataGridViewColumnOrderBy.FrmGridSet().SetDgv(this);

            // The countdown length comes from the invoice settings, and the label stays hidden
            // until StartTask shows it.
            TaskInterval = ModelDataParameter.BaseDataSetup.InvoiceSetup.AutomaticTaskInterval;
            LabTime.Visible = false;
            TimeIndex = TaskInterval;
            GetOrderList();
        }
        /// <summary>
        /// 获取自动任务单据列表
        /// </summary>
        protected void GetOrderList()
        {
            // Replaced at once, so the grid never rebinds to the list a running task window
            // already holds.
            TaskList = new List<ModelAutomaticInvoiceMt>();
            ResultData<ModelAutomaticInvoiceMt> resData = new ResultData<ModelAutomaticInvoiceMt>();
            // The load ends with this.BeginInvoke, which needs a window handle, so nothing is
            // loaded before the handle exists.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // Runs the query on a thread-pool thread through the delegate's BeginInvoke; an empty
            // result becomes an empty list so the grid binding never gets null.
            new Action(() =>
            {
                resData = new BllAutomaticInvoice().GetModelAutomaticInvoiceTaskBll();
                TaskList = resData.DataList;
                if (TaskList == null)
                {
                    TaskList = new List<ModelAutomaticInvoiceMt>();
                }
            }).BeginInvoke(new AsyncCallback((asy) =>
            {
                Exception loadError = null;
                try
                {
                    ((Action)((System.Runtime.Remoting.Messaging.AsyncResult)asy).AsyncDelegate).EndInvoke(asy);
                }
                catch (Exception ex)
                {
                    loadError = ex;
                }
                try
                {
                // The callback runs off the UI thread, so the label and grid are updated through
                // the form's BeginInvoke; if the form is already gone this throws
                // InvalidOperationException, which is ignored.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (loadError != null)
                    {
                        MsgLabal.Text = loadError.Message;
                    }
                    else if (!resData.Success)
                    {
                        MsgLabal.Text = resData.Message;
                    }
                    // Bound even after an error, so the grid always shows whatever TaskList holds
                    // at that point.
                    DgvDataList.DataSource = TaskList;
                }));
                }
                catch (InvalidOperationException) { }
            }), null);
        }
        /// <summary>
        /// 开启任务
        /// </summary>
        private void StartTask()
        {
            TimeIndex = TaskInterval;
            // The designer sets the timer to 1000 ms, so each tick is one second of the countdown.
            AutomaticTimer.Start();
            TaskStart = true;
            frmTask.TaskStop = false;
            BtnTaskControl.Text = "结束任务";
            BtnTaskControl.ForeColor = Color.Red;
            // Refresh and cancel are locked while running, so the list cannot be replaced or
            // changed under the countdown.
            BtnRefresh.Enabled = false;
            BtnCancel.Enabled = false;
            LabTime.ForeColor = Color.Red;
            LabTime.Text = TimeIndex.ToString() + "秒后执行";
            LabTime.Visible = true;
        }
        /// <summary>
        /// 关闭任务
        /// </summary>
        private void StopTask()
        {
            AutomaticTimer.Stop();
            TaskStart = false;
            frmTask.TaskStop = true;
            BtnTaskControl.ForeColor = Color.Blue;
            BtnTaskControl.Text = "开启任务";
            BtnCancel.Enabled = true;
            BtnRefresh.Enabled = true;
            LabTime.Visible = false;
        }
        /// <summary>
        /// 添加界面行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // RowIndex is zero-based, so row 0 is drawn as 1, 20 pixels in from and 4 pixels
                // below the top-left corner of the row.
                int i = int.Parse(e.RowIndex.ToString(System.Globalization.CultureInfo.CurrentUICulture)) + 1;
                e.Graphics.DrawString(i.ToString(), e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        /// <summary>
        /// 执行任务
        /// </summary>
        private void ThreadTask()
        {
            if (TaskList == null)
            {
                TaskList = new List<ModelAutomaticInvoiceMt>();
            }
            // The window is shown without blocking; the next countdown is started only by
            // FrmTask_FormClosed, because the tick handler stopped the timer.
            frmTask = new FrmAutomaticTask(TaskList);
            frmTask.Show();
            frmTask.FormClosed += FrmTask_FormClosed;
        }
        /// <summary>
        /// 任务业务执行完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmTask_FormClosed(object sender, FormClosedEventArgs e)
        {
            //task业务逻辑执行完成
            if ((sender as FrmAutomaticTask).DialogResult == DialogResult.OK)
            {
                // On success the list is reloaded and the timer restarts the countdown from
                // TaskInterval.
                GetOrderList();
                AutomaticTimer.Start();
                TimeIndex = TaskInterval;
                LabTime.ForeColor = Color.Red;
            }
            else//任务异常中断
            {
                //GC回收资源
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Any result other than OK ends the automatic task, as if the user had pressed
                // stop.
                StopTask();
            }
        }
        /// <summary>
        /// 定时器任务计数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutomaticTimer_Tick(object sender, EventArgs e)
        {
            TimeIndex--;
            // With TaskInterval 10, the tenth tick brings this to 0; the count is reset to 10 and
            // the timer stops while the task window runs. A TaskInterval of 0 or less triggers on
            // the first tick.
            if (TimeIndex <= 0)
            {
                LabTime.Text = "正在执行....";
                LabTime.ForeColor = Color.Blue;
                TimeIndex = TaskInterval;
                AutomaticTimer.Stop();
                ThreadTask();
            }
            LabTime.Text = TimeIndex.ToString() + "秒后执行";
        }
        /// <summary>
        /// 开启任务/暂停任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTaskControl_Click(object sender, EventArgs e)
        {
            // TaskStart alone decides whether the same button starts or stops the task.
            if (TaskStart)
            {
                StopTask();
            }
            else
            {
                StartTask();
            }
        }
        /// <summary>
        /// 数据刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            GetOrderList();
        }
        /// <summary>
        /// 取消任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (DgvDataList.Rows.Count == 0)
            {
                return;
            }
            List<string> orders = new List<string>();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                // EditedFormattedValue also counts a checkbox the user has ticked but not yet
                // committed.
                if ((bool)DgvDataList.Rows[i].Cells[0].EditedFormattedValue)
                {
                    orders.Add(DgvDataList.Rows[i].Cells["DgvcOrderNo"].Value.ToString());
                }
            }
            // No ticked rows means no call to the cancel service.
            if (orders == null || orders.Count == 0)
            {
                MessageBox.Show("请选择单据", "提示");
                return;
            }
            var result = new BllAutomaticInvoice().AutomaticTaskCancelBll(orders);
            MessageBox.Show(result.Message, "提示");
            // Reloads so cancelled orders leave the grid.
            GetOrderList();
        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAutomaticInvoice_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
