/*
 * Shows incoming invoices for a date range, fetched from the invoice service in pages of 100.
 * While a task runs, it steps through those pages on a countdown and stores the file links for
 * each invoice. GetOrderList fetches a page on a thread-pool delegate and hands the result to the
 * UI thread, where RepairInvoice sends the page's invoice numbers on and the grid is refilled. The
 * one-second AutomaticTimer counts TimeIndex down from TaskInterval; at zero it stops and calls
 * ThreadTask. ThreadTask passes the shown page to AddHz, moves page and fplxdm on, and fetches
 * again. The fetch callback restarts the timer while TaskStart is set.
 */
using Newtonsoft.Json;
using ElsaVik;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTor
{
    public partial class FrmAutoJXInvoice : Form
    {
        public FrmAutoJXInvoice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Countdown length in seconds, because the timer ticks every 1000 ms. LabTime_TextChanged
        /// overwrites it on every edit, including when the load handler writes the default 10 into
        /// the box.
        /// </summary>
        private int TaskInterval { get; set; } = 10;

        private int days { get; set; } = 2;

        /// <summary>
        /// Seconds left before the next ThreadTask. StartTask, ThreadTask and the tick handler
        /// reset it to TaskInterval.
        /// </summary>
        private int TimeIndex;
        /// <summary>
        /// Page total from the last fetch result; ThreadTask compares page against it to decide
        /// when to wrap.
        /// </summary>
        private int PageCount=1;
        /// <summary>
        /// 1-based page number sent with the next fetch.
        /// </summary>
        private int page=1;
        public List<ModelZyApiInvoiceData> TaskList;
        /// <summary>
        /// Set by StartTask and cleared by StopTask; the fetch callback reads it to decide whether
        /// the timer runs again.
        /// </summary>
        bool TaskStart;

        private void FrmAutomaticInvoice_Load(object sender, EventArgs e)
        {

            DgvDataList.RowTemplate.Height = 40; // 设置行高度为40像素
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 设置内容居中
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 设置表头居中
            DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255); // 奇数行的背景色
            DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224); // 偶数行的背景色

            new VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet().SetDgv(this);
            LabTime.Text = TaskInterval.ToString();
            // The default range covers the last two days. Both pickers are read again on every
            // fetch, so edits apply to the next page.
            txtStartDate.Value = DateTime.Now.AddDays(-2);
            txtEndDate.Value = DateTime.Now;
            TimeIndex = 60;
            GetOrderList();
        }

        protected void GetOrderList()
        {
            TaskList = new List<ModelZyApiInvoiceData>();
            // The dates and page number are copied into locals here, while fplxdm is a field read
            // only when the background call runs.
            var startDate = txtStartDate.Value.ToString("yyyyMMdd");
            var endDate = txtEndDate.Value.ToString("yyyyMMdd");
            int pageIndex = page, pageSize = 100;
            ResultData<ModelZyApiInvoiceData> resData = new ResultData<ModelZyApiInvoiceData>();
            // Without a window handle, this.BeginInvoke below would throw, so nothing is fetched
            // before the form exists.
            if (!this.IsHandleCreated) return;
            Action action = (() =>
            {
                resData = new BllOrderInvoice().GetZyApiInvoiceDataList(startDate, endDate, fplxdm, pageIndex, pageSize);
            });
            // Delegate BeginInvoke runs the call on a thread-pool thread, and the callback also
            // runs there, so every control access is marshalled through this.BeginInvoke. The
            // catch absorbs the InvalidOperationException raised if the handle is gone by then.
            action.BeginInvoke((asy) =>
            {
                try
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (!resData.Success)
                        {
                            MsgLabal.Text = resData.Message;
                        }
                        // TaskList takes DataList before the null check below, so it can stay
                        // null. RepairInvoice and ThreadTask both allow for that.
                        TaskList = resData.DataList;
                        PageCount = resData.PageCount;
                        if (resData.DataList == null)
                        {
                            resData.DataList = new List<ModelZyApiInvoiceData>();
                        }
                        // Runs synchronously on the UI thread, before the grid shows the new page.
                        RepairInvoice();
                        DgvDataList.DataSource = resData.DataList;
                        labpage.Text = "当前页码:" + page.ToString();
                        labpagecount.Text = "总页码:" + PageCount.ToString();
                        // The countdown restarts once the page is in, so fetches never overlap.
                        if (TaskStart)
                        {
                            AutomaticTimer.Start();
                        }
                    }));
                }
                catch (InvalidOperationException) { }
            }, null);

        }

        #region 任务处理
        /// <summary>
        /// 启动任务
        /// </summary>
        private void StartTask()
        {
            TimeIndex = TaskInterval;
            LabTime.ReadOnly = true;
            AutomaticTimer.Start();
            TaskStart = true;
            BtnTaskControl.Text = "结束任务";
            BtnTaskControl.ForeColor = Color.Red;
            BtnRefresh.Enabled = false;
            BtnCancel.Enabled = false;
            labt.Text = $"{TimeIndex.ToString()}秒后执行";
        }

        /// <summary>
        /// 结束任务
        /// </summary>
        private void StopTask()
        {
            AutomaticTimer.Stop();
            TaskStart = false;
            BtnTaskControl.ForeColor = Color.Blue;
            BtnTaskControl.Text = "开启任务";
            BtnCancel.Enabled = true;
            BtnRefresh.Enabled = true;
            labt.Text = "刷新时间/S:";
            LabTime.ReadOnly = false;
        }
        #endregion

        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Row numbers are 1-based: row index 0 is drawn as "1", offset 20 px right and 4
                // px down inside the row bounds.
                int rowNumber = int.Parse(e.RowIndex.ToString(System.Globalization.CultureInfo.CurrentUICulture)) + 1;
                e.Graphics.DrawString(rowNumber.ToString(), e.InheritedRowStyle.Font,
                    brush, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        private void ThreadTask()
        {
            if (TaskList == null)
            {
                TaskList = new List<ModelZyApiInvoiceData>();
            }
            else
            {
                // The shown page goes to AddHz before GetOrderList below assigns TaskList a fresh
                // list, so AddHz keeps working on the old list object.
                AddHz(TaskList);
            }
            // With PageCount 3, pages 1, 2 and 3 are fetched in turn, then page wraps to 1 and the
            // type code switches.
            if (page < PageCount)
            {
                page++;
            }
            else
            {
                page = 1;
                PageCount = 1;
                // Alternates the two type codes, so "82" → "81" → "82" after each full pass.
                fplxdm = fplxdm == "82" ? "81" : "82";
            }

            GetOrderList();

            TimeIndex = TaskInterval;
            labt.ForeColor = Color.Red;
        }

        /// <summary>
        /// 重复单操作
        /// </summary>
        public void RepairInvoice()
        {
            if (TaskList == null) return;
            ResultData<string> rd = new ResultData<string>();

            var startDate = txtStartDate.Value.ToString("yyyyMMdd");
            var endDate = txtEndDate.Value.ToString("yyyyMMdd");

            List<ModelZyApiInvoiceRepair> rList = new List<ModelZyApiInvoiceRepair>();
            // Builds one number and type-code pair per row. The pairs are sent with the picker
            // range and the current fplxdm; a failure only shows its message.
            foreach (var item in TaskList)
            {
                ModelZyApiInvoiceRepair i = new ModelZyApiInvoiceRepair()
                {
                    fphm = item.fphm,
                    fplxdm = item.fplxdm
                };
                rList.Add(i);
            }
            rd = new ApiInvoiceZy().RepairInvoiceBll("1", startDate, endDate, rList, fplxdm, "1");
            if (!rd.Success)
            {
                MsgLabal.Text = rd.Message;
            }
        }
        /// <summary>
        /// Type code used by the next fetch and repair call. It starts at "82".
        /// </summary>
        public string fplxdm = "82";

        private ResultData<string> AddHz(List<ModelZyApiInvoiceData> data)
        {
            // Returns an empty result at once; the lookups and the save run on a thread-pool
            // delegate whose outcome is never reported back.
            if (!this.IsHandleCreated) return new ResultData<string>();
            Action action = (() =>
            {
                List<ModelOrderPretreatmentJxMt> orderList = new List<ModelOrderPretreatmentJxMt>();
                foreach (var item in data)
                {
                    var res = new ApiInvoiceZy().GetInvoiceJXFilePath(new TableOrderInvoice { Fphm = item.fphm });
                    // Only invoices whose file lookup succeeds are kept, with Status 2 and their
                    // pdf, xml and ofd paths.
                    if (res.Success)
                    {
                        orderList.Add(new ModelOrderPretreatmentJxMt { Fphm = item.fphm, AddTime = item.kprq, Status = 2, pdfurl = res.DataModel.FilePath, xmlurl = res.DataModel.XmlFilePath, ofdurl = res.DataModel.OfdFilePath });
                    }
                }
                // If no lookup succeeded, nothing is saved.
                if (orderList.Count > 0)
                {
                    new BllOrderInvoice().AddHz(orderList);
                }
            });
            action.BeginInvoke(null, null);
            return new ResultData<string>();
        }
        /// <summary>
        /// 相应属性值转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private ModelOrderPretreatmentJxMt ConvertModel(ModelZyApiInvoiceData data)
        {
            ModelOrderPretreatmentJxMt model = new ModelOrderPretreatmentJxMt();
            model.Fphm = data.fphm;
            model.FpType = data.FpType;
            model.fplxdm = data.fplxdm;
            model.Ghdwmch = data.gfkpmc;
            // decimal.Parse throws on a null or non-numeric amount, so a bad row aborts the whole
            // conversion.
            model.Amount =decimal.Parse(data.hjje);
            model.Tax = decimal.Parse(data.hjse);
            model.TaxAmount = decimal.Parse(data.jshj);
            model.KPY = data.kpr;
            model.AddTime = data.kprq;
            model.YFpqqlsh = data.yfphm??"";
            // Stays 0 unless the file-path lookup below succeeds, which sets it to 2.
            model.Status = 0;
            var res = new ApiInvoiceZy().GetInvoiceJXFilePath(new TableOrderInvoice { Fphm = data.fphm });
            if (res.Success)
            {
                model.pdfurl = res.DataModel.FilePath;
                model.xmlurl = res.DataModel.XmlFilePath;
                model.ofdurl = res.DataModel.OfdFilePath;
                model.Status = 2;
            }

            return model;
        }

        private void AutomaticTimer_Tick(object sender, EventArgs e)
        {
            TimeIndex--;
            // With TaskInterval 10, this is reached on the 10th tick. The timer is then stopped,
            // and the countdown is reset before ThreadTask runs.
            if (TimeIndex <= 0)
            {
                labt.Text = "正在执行....";
                labt.ForeColor = Color.Blue;
                TimeIndex = TaskInterval;
                // The timer is stopped so ticks do not pile up while ThreadTask runs. It starts
                // again once the page fetched by ThreadTask is in.
                AutomaticTimer.Stop();
                ThreadTask();
            }

            labt.Text = $"{TimeIndex.ToString()}秒后执行";
        }

        private void BtnTaskControl_Click(object sender, EventArgs e)
        {
            if (TaskStart)
            {
                StopTask();
            }
            else
            {
                StartTask();
            }

        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            GetOrderList();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // With no rows shown, the click does nothing and a running task keeps going.
            if (DgvDataList.Rows.Count == 0) return;
            StopTask();
            GetOrderList();
        }



        private void LabTime_TextChanged(object sender, EventArgs e)
        {
            int temp = 10;
            // int.TryParse sets temp to 0 when parsing fails. Empty or non-numeric text therefore
            // gives an interval of 0, and the tick handler then runs ThreadTask on the first tick
            // after each restart.
            int.TryParse(LabTime.Text, out temp);
            TaskInterval = temp;
        }

        private void FrmAutoJXInvoice_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
