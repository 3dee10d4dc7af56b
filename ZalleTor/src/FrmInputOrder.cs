/*
 * Lets the user pick sale-out orders that can be combined with the order described by the
 * constructor's parameter object. GetSaleOutList queries one page of orders by date range, keyword
 * and that object's TaskOrderNo, BusinessId and Fplxdm, then binds them to the upper grid. Ticking
 * rows in the checkbox column builds TaskList. Clicking any other cell loads that order's lines
 * into the lower grid. BtnSaveOrder_Click rebuilds TaskList from the ticked rows, checks it and
 * loads detail lines, then closes with DialogResult.OK. Queries run on a worker thread, and their
 * grid updates are marshalled back through the form's BeginInvoke.
 */
using Newtonsoft.Json.Linq;
using ElsaVik;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZalleTor
{
    public partial class FrmInputOrder : Form
    {
        /// <summary>
        /// The parameter object is kept for the whole form life: it filters every page query and
        /// caps the total amount when the selection is confirmed.
        /// </summary>
        public FrmInputOrder(ModelFormParmt parmt)
        {
            InitializeComponent();
            // Called after InitializeComponent, because bdnSaleOut and its items exist only from
            // that point.
            Program.ReleaseMoveItems(bdnSaleOut);
            ModelParmt = parmt;
        }

        //选中的单据信息集合
        public List<ModelTask> TaskList { get; set; }
        //查找单据
        public List<ModelSaleOutMt> ModelSaleOutMtLsit { get; set; }
        /// <summary>
        /// Supplies TaskOrderNo, BusinessId and Fplxdm to each query and Amount as the upper limit
        /// checked by BtnSaveOrder_Click.
        /// </summary>
        private ModelFormParmt ModelParmt { get; set; }
        #region 方法
        /// <summary>
        /// 窗体加载，设置列表样式并查询单据
        /// </summary>
        private void FrmInputOrder_Load(object sender, EventArgs e)
        {
            // Created before any query or click so that DgvcCheckOrder always has a list to
            // search.
            TaskList = new List<ModelTask>();
            #region 设置列表样式
            // RowTemplate height only affects rows created afterwards, so it is set before
            // GetSaleOutList binds any data.
            this.DgvDataList.RowTemplate.Height = 40;
            this.DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            this.DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);

            //默认页面为1
            this.txtPageIndex.Text = "1";
            this.DgvDataListDt.RowTemplate.Height = 24;
            this.DgvDataListDt.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataListDt.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataListDt.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            this.DgvDataListDt.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            //设置列表表头文字排序
            new VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet().SetDgv(this);

            //默认查询出单据列表
            DateTime toDay = DateTime.Now;
            // The start date defaults to day 1 of the current month. The end date keeps the
            // picker's default value.
            DateTime firstDay = new DateTime(toDay.Year, toDay.Month, 1);
            // Setting Text makes the picker parse the string, and GetSaleOutList later reads the
            // resulting Value.
            txtStartDate.Text = firstDay.ToString("yyyy-MM-dd");
            GetSaleOutList();
            // The query binds rows asynchronously, but the columns are defined in the designer, so
            // index 0, the checkbox column, exists here and stays visible during horizontal
            // scrolling.
            DgvDataList.Columns[0].Frozen = true;
            #endregion
        }
        /// <summary>
        /// 赋值用于取单据的参数集合
        /// </summary>
        /// <returns></returns>
        ResultData<ModelTask> GetModelTaskList()
        {
            // This test only catches an empty grid. An unticked grid is caught after the loop.
            if (DgvDataList.Rows.Count == 0)
            {
                return new ResultData<ModelTask>() { Success = false, Message = "请选择单据" };
            }
            // The list is rebuilt from the tick boxes, not from whatever DgvcCheckOrder
            // accumulated. EditedFormattedValue also counts a tick whose edit is not yet
            // committed.
            TaskList = new List<ModelTask>();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                if (Convert.ToBoolean(DgvDataList.Rows[i].Cells[0].EditedFormattedValue))
                {
                    // BusinessId, OrderType and Fplxdm come from hidden columns, so those columns
                    // must stay in the grid even though they are not shown.
                    ModelTask model = new ModelTask
                    {
                        OrderNo = DgvDataList.Rows[i].Cells["DgvcOrderNo"].Value.ToString(),
                        BusinessId = DgvDataList.Rows[i].Cells["DgvcBusinessId"].Value.ToString(),
                        OrderType = DgvDataList.Rows[i].Cells["DgvcOrderType"].Value.ToString(),
                        Fplxdm = DgvDataList.Rows[i].Cells["DgvcFplxdm"].Value.ToString()
                    };
                    // The header object is looked up in the list loaded by the last page query. If
                    // OrderNo repeats there, the first match wins.
                    model.SaleOutMt = ModelSaleOutMtLsit.FirstOrDefault(a => a.OrderNo == model.OrderNo);
                    model.EntId = model.SaleOutMt.EntId;
                    TaskList.Add(model);
                }
            }
            // Reached with an empty list when rows exist but none are ticked.
            if (TaskList == null || TaskList.Count == 0)
            {
                return new ResultData<ModelTask>() { Success = false, Message = "请选择单据" };
            }
            //判断合单单位是否相同
            if (TaskList.Select(a => a.BusinessId).ToList().Distinct().ToList().Count > 1)
            {
                // Lists every selected order's customer id, not only the distinct ones. For
                // example, three orders from customers A, A and B give "客户id:A客户id:A客户id:B".
                string str = "";
                foreach (ModelTask item in TaskList)
                {
                    str += "客户id:" + item.BusinessId;
                }
                return new ResultData<ModelTask>() { Success = false, Message = "不同单位的单据不能合单，请重新选择" + str };
            }
            //判断合单发票类型是否相同
            if (TaskList.Select(a => a.Fplxdm).ToList().Distinct().ToList().Count > 1)
            {
                return new ResultData<ModelTask>() { Success = false, Message = "不同发票类型的单据不能合单，请重新选择" };
            }
            // Distinct order numbers are sent in a single detail query, not one query per order.
            List<string> orderNoLsit = TaskList.Select(a => a.OrderNo).ToList().Distinct().ToList();
            var resOrderDt = new BllOrderSaleOut().GetModelSaleOutDtListBll(orderNoLsit);
            if (!resOrderDt.Success)
            {
                return new ResultData<ModelTask>() { Success = false, Message = resOrderDt.Message };
            }

            // A successful call that returns no lines is still rejected, so a confirmed task never
            // ends up without any fetched detail set.
            if (resOrderDt.DataList == null || resOrderDt.DataList.Count == 0)
            {
                return new ResultData<ModelTask>() { Success = false, Message = "单据明细读取错误" };
            }
            //填充单据明细至单据主体中
            TaskList.ForEach(task =>
            {
                // Each header receives only the lines whose OrderNo matches it. An order with no
                // matching lines gets an empty list.
                task.SaleOutMt.OrderDt = resOrderDt.DataList.Where(a => task.OrderNo == a.OrderNo).ToList();
            });
            return new ResultData<ModelTask>() { Success = true, DataList = TaskList };
        }
        #endregion

        #region 界面按钮

        #region 分页相关
        /// <summary>
        /// 搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A new search can change the page count, so the search restarts at page 1 and clears
            // the selection count.
            LabOrderNum.Text = "0";
            txtPageIndex.Text = "1";
            TaskList = new List<ModelTask>();
            GetSaleOutList();//搜索订单）
        }
        protected void GetSaleOutList()
        {
            // Rebinding the grid drops the unbound tick values, so the selection list is cleared
            // to match.
            TaskList = new List<ModelTask>();
            string startDate = txtStartDate.Value.ToString("yyyy-MM-dd");
            string endDate = txtEndDate.Value.ToString("yyyy-MM-dd");
            // Both the page index and the page size must hold integer text, or no query starts.
            // listPageSize is an editable combo box, so typed text reaches this line too.
            int pageIndex;
            int pageSize;
            // On bad input, the method returns before starting any query, and the grid keeps its
            // current rows.
            if (!int.TryParse(txtPageIndex.Text, out pageIndex) || !int.TryParse(listPageSize.Text, out pageSize))
            {
                MessageBox.Show("页码和每页条数必须为整数");
                return;
            }
            string valStr = txtSqlValue.Text;
            ResultData<ModelSaleOutMt> resData = new ResultData<ModelSaleOutMt>();
            // Control.BeginInvoke below needs a window handle, so nothing is queried before the
            // handle exists.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // The delegate's BeginInvoke runs the query on a thread-pool thread. The completion
            // callback also runs there, which is why grid changes go through this.BeginInvoke.
            new Action(() =>
            {
                resData = new BllOrderSaleOut().GetNegativeOrderSaleOutListBll(pageIndex, pageSize, startDate, endDate, valStr, ModelParmt.TaskOrderNo, ModelParmt.BusinessId, ModelParmt.Fplxdm);
                // Assigned on the worker thread. GetModelTaskList and the confirm check later read
                // this list.
                ModelSaleOutMtLsit = resData.DataList;
            })
            .BeginInvoke(asy =>
            {
                // A failed query only shows its message, and the grid keeps the previous page.
                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                if (resData.DataList == null)
                {
                    return;
                }
                // Control.BeginInvoke throws InvalidOperationException when the form's handle is
                // gone, for example once the form is disposed while a query is still running. That
                // case is swallowed.
                try
                {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (ModelSaleOutMtLsit == null)
                    {
                        ModelSaleOutMtLsit = new List<ModelSaleOutMt>();
                    }
                    // Rebinding recreates every row, so all ticks and selection colours are lost.
                    DgvDataList.DataSource = resData.DataList;
                    // The lower grid is emptied because it may show lines of an order from the
                    // previous page.
                    DgvDataListDt.DataSource = new List<ModelSaleOutDt>();
                    btnUpPage.Enabled = true;
                    btnNextPage.Enabled = true;
                    // Stored as a plain number, because NextPage and LastPage read it back as the
                    // page count.
                    txtPageCount.Text = resData.PageCount.ToString();
                    txtPageIndex.Text = pageIndex.ToString();
                    txtRecordCount.Text = "共" + resData.RecordCount.ToString() + "条";

                    btnNextPage.Enabled = true;
                    btnUpPage.Enabled = true;
                    btnFirstPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    // Example: with PageCount 3, page 3 disables Next and Last, page 1 disables Up
                    // and First, and a single page disables all four. With PageCount 0, only the
                    // page 1 rule applies.
                    if (pageIndex == resData.PageCount)
                    {
                        btnNextPage.Enabled = false;
                        btnLastPage.Enabled = false;
                    }
                    if (pageIndex <= 1)
                    {
                        btnUpPage.Enabled = false;
                        btnFirstPage.Enabled = false;
                    }
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
            // These lines run as soon as the query starts, not when it finishes, so the button and
            // counter reset at once.
            BtnCheckAll.Text = "全选";
            BtnCheckAll.ForeColor = Color.Blue;
            LabOrderNum.Text = "0";
        }
        protected void NextPage(object sender, System.EventArgs e)
        {
            // int.Parse requires both label texts to hold integers, unlike the TryParse check in
            // GetSaleOutList.
            int pageCount = int.Parse(txtPageCount.Text);
            int pageIndex = int.Parse(txtPageIndex.Text);
            if (pageIndex >= pageCount)
            {
                MessageBox.Show("该页面为尾页，无法继续翻页");
                return;
            }
            // Example: page 2 of 5 becomes 3. GetSaleOutList then reads the new index back from
            // txtPageIndex.
            pageIndex = pageIndex + 1;
            txtPageIndex.Text = pageIndex.ToString();
            GetSaleOutList();
        }
        protected void UpPage(object sender, System.EventArgs e)
        {
            int pageIndex = int.Parse(txtPageIndex.Text);
            if (pageIndex <= 1)
            {
                MessageBox.Show("该页面为首页，无法继续翻页");
                return;
            }
            pageIndex = pageIndex - 1;
            txtPageIndex.Text = pageIndex.ToString();
            GetSaleOutList();
        }
        protected void FirstPage(object sender, System.EventArgs e)
        {
            txtPageIndex.Text = "1";
            GetSaleOutList();
        }
        protected void LastPage(object sender, System.EventArgs e)
        {
            // The page count text becomes the requested page index, so the jump is only as
            // accurate as the last query's PageCount.
            txtPageIndex.Text = txtPageCount.Text;
            GetSaleOutList();
        }

        #endregion

        #region 全选/反选
        /// <summary>
        /// 查看单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvDataList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header row arrives with RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column 0 holds the tick box. A click there toggles the selection, and a click in any
            // other column shows that order's lines.
            if (e.ColumnIndex == 0)
            {
                DgvcCheckOrder(e.RowIndex);
            }
            else
            {
                string orderNo = DgvDataList.Rows[e.RowIndex].Cells["DgvcOrderNo"].Value.ToString();
                GetSaleOutDtList(orderNo);
            }
        }
        protected void GetSaleOutDtList(string orderNo)
        {
            ResultData<ModelSaleOutDt> resData = new ResultData<ModelSaleOutDt>();
            if (!this.IsHandleCreated)
            {
                return;
            }
            // The detail fetch runs on a worker thread. On failure it returns early, but the
            // callback still runs and binds whatever DataList the failed result holds.
            new Action(() =>
            {
                resData = new BllOrderSaleOut().CacheModelSaleOutDtBll(orderNo);
                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                if (resData.DataList == null)
                {
                    resData.DataList = new List<ModelSaleOutDt>();
                }
            })
            .BeginInvoke(asy =>
            {
                try
                {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    DgvDataListDt.DataSource = resData.DataList;
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
        }
        /// <summary>
        /// 顺序标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The row number uses the same page index and page size as the query. If either text
            // is not an integer, no number is drawn.
            int pageIndex;
            int pageSize;
            if (!int.TryParse(txtPageIndex.Text, out pageIndex) || !int.TryParse(listPageSize.Text, out pageSize))
            {
                return;
            }
            using (SolidBrush b = new SolidBrush(DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Example: on page 3 with page size 50, row index 0 is drawn as 1 + 2 × 50 = 101.
                int num = int.Parse(e.RowIndex.ToString(CultureInfo.CurrentUICulture)) + 1;
                num = num + (pageIndex - 1) * pageSize;
                // Drawn 20 pixels right and 4 pixels down from the row's top-left corner, inside
                // the row header.
                e.Graphics.DrawString(num.ToString(), e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        /// <summary>
        /// 单据选择
        /// </summary>
        /// <param name="index">行号</param>
        public void DgvcCheckOrder(int index)
        {
            string orderNo = DgvDataList.Rows[index].Cells["DgvcOrderNo"].Value.ToString();
            string businessId = DgvDataList.Rows[index].Cells["DgvcBusinessId"].Value.ToString();
            string kpType = DgvDataList.Rows[index].Cells["DgvcFpType"].Value.ToString();
            // Any existing entry for this order is removed first, so the list holds at most one
            // entry per OrderNo.
            ModelTask resOld = TaskList.FirstOrDefault(a => a.OrderNo == orderNo);
            if (resOld != null)
            {
                TaskList.Remove(resOld);
            }
            // An unticked cell value is treated as the row becoming selected now: the row is
            // painted in the selection blue and re-added.
            if (!Convert.ToBoolean(DgvDataList.Rows[index].Cells["CheckBoxMt"].EditedFormattedValue))
            {
                DgvDataList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(0, 120, 215);
                TaskList.Add(new ModelTask { OrderNo = orderNo, BusinessId = businessId, KpType = kpType });
                LabOrderNum.Text = TaskList.Count.ToString();
            }
            else
            {
                // Even rows return to white and odd rows to grey, matching the alternating style
                // set in FrmInputOrder_Load. For example, row 3 becomes grey.
                if (index % 2 == 0)
                {
                    DgvDataList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    DgvDataList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
                }
                LabOrderNum.Text = TaskList.Count.ToString();
            }
        }
        /// <summary>
        /// 单据全选
        /// </summary>
        public void CheckAllOrder()
        {
            // The list is replaced, not merged, so it ends with exactly one entry per grid row.
            TaskList = new List<ModelTask>();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                DgvDataList.Rows[i].Cells["CheckBoxMt"].Value = true;
                string orderNo = DgvDataList.Rows[i].Cells["DgvcOrderNo"].Value.ToString();
                string businessId = DgvDataList.Rows[i].Cells["DgvcBusinessId"].Value.ToString();
                string kpType = DgvDataList.Rows[i].Cells["DgvcFpType"].Value.ToString();
                DgvDataList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0, 120, 215);
                TaskList.Add(new ModelTask { OrderNo = orderNo, BusinessId = businessId, KpType = kpType });
            }
            // With an empty grid, the button keeps its "全选" label.
            if (TaskList.Count == 0)
            {
                return;
            }
            BtnCheckAll.Text = "反选";
            BtnCheckAll.ForeColor = Color.Red;
            LabOrderNum.Text = TaskList.Count.ToString();
        }
        /// <summary>
        /// 单据反选
        /// </summary>
        public void CheckClearOrder()
        {
            // Only ticked rows are reset, and each returns to its alternating colour.
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                if (Convert.ToBoolean(DgvDataList.Rows[i].Cells[0].EditedFormattedValue))
                {
                    DgvDataList.Rows[i].Cells["CheckBoxMt"].Value = false;
                    if (i % 2 == 0)
                    {
                        DgvDataList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                    }
                    else
                    {
                        DgvDataList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
                    }
                }
            }
            BtnCheckAll.Text = "全选";
            BtnCheckAll.ForeColor = Color.Blue;
            TaskList = new List<ModelTask>();
            LabOrderNum.Text = "0";
        }
        /// <summary>
        /// 批量全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCheckAll_Click(object sender, EventArgs e)
        {
            // The button's own text holds the toggle state. CheckAllOrder and CheckClearOrder
            // switch it between the two labels.
            if (BtnCheckAll.Text == "全选")
            {
                CheckAllOrder();
            }
            else
            {
                CheckClearOrder();
            }
        }
        #endregion
        /// <summary>
        /// 确定单据选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSaveOrder_Click(object sender, EventArgs e)
        {
            // The selection is rebuilt from the tick boxes here, and the detail lines are loaded,
            // before any amount is checked.
            var resConfirmTaskList = GetModelTaskList();
            if (!resConfirmTaskList.Success)
            {
                MessageBox.Show(resConfirmTaskList.Message, "错误");
                return;
            }
            // The total must stay strictly below the limit. Example: with Amount 1000, selections
            // of 600 and 400 total 1000 and are rejected.
            if (resConfirmTaskList.DataList.Sum(a => a.SaleOutMt.TaxAmount) >= ModelParmt.Amount)
            {
                MessageBox.Show("选择单据含税金额不能大于原单可折扣含税金额(" + ModelParmt.Amount.ToString() + ")", "错误");
                return;
            }
            // DialogResult is set before Close, so FrmInputOrder_FormClosing lets the form really
            // close. The caller can then read TaskList.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// 关闭窗体时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmInputOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                // Mono ends ShowDialog when the form hides, but enables the windows ShowDialog disabled
                // only when the form really closes: there a modal showing closes.
                if (Modal && Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    return;
                }
                // Any other close is cancelled and the form is only hidden, so the instance and
                // its lists survive for the next showing.
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
