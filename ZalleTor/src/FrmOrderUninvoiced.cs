/*
 * Lists sale-out orders that have no invoice yet, filtered by a date range and up to four
 * column/keyword pairs, in a paged summary grid with a detail grid below it. A query runs the
 * business call on a thread-pool delegate and hands the result back to the UI thread through
 * Control.BeginInvoke before binding DgvDataList. Checking rows keeps the shared TaskList in step
 * through UpTaskLIst. When detail syncing is on, it also loads or drops matching detail lines in
 * Dt and DgvDataListDt. The invoice, pretreatment, merge and custom-edit actions all read TaskList
 * and the checked rows. IsAll is raised during bulk checking so the per-cell handler skips its own
 * work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using ElsaVik;
using ZalleTorModel;
using VELNEVIA.DataGridViewColumnOrderBy;

namespace ZalleTor
{
    public partial class FrmOrderUninvoiced : Form
    {
        #region 参数
        /// <summary>
        /// Controls whether bulk check and uncheck also fetch detail lines. The context menu item
        /// flips it, and its text shows the action the next click will perform.
        /// </summary>
        private bool IsLoadMx = true;
        #endregion

        #region SetData
        /// <summary>
        /// 单据汇总
        /// </summary>
        private readonly List<string> MtNames = new List<string> { "FpType", "Dates", "OnTime", "OrderNo", "OrderTypeName", "BusinessCode", "BusinessName", "SalesMan", "Amount", "Tax", "TaxAmount", "YkAmount", "Fplxdm", "BusinessId", "OrderType" };
        /// <summary>
        /// 单据明细
        /// </summary>
        private readonly List<string> DtNames = new List<string> { "GoodsId", "EntId", "OrderSn", "GoodsCode", "GoodsName", "GoodsSpec", "Unit", "OrderNo", "Num", "Price", "Pihao", "TaxPrice", "Amount", "TaxAmount", "Rate", "Tax", "Spflbm" };
        #endregion
        /// <summary>
        /// The designer builds the controls first, because both Program helpers work on the
        /// navigator and the summary grid that InitializeComponent creates.
        /// </summary>
        public FrmOrderUninvoiced()
        {
            // Creates every designer control, so it must run before any line that touches
            // bdnSaleOut or DgvDataList.
            InitializeComponent();
            Program.ReleaseMoveItems(bdnSaleOut);
            Program.CommitCheckOnClick(DgvDataList);
        }

        /// <summary>
        /// Hides the pretreatment and invoicing toolbar items by default. LoaProjectShow shows them
        /// again only when invoicing is enabled. It then styles both grids, sets the start date,
        /// fills the four filter combos and sizes the split panels.
        /// </summary>
        private void FrmOrderUninvoiced_Load(object sender, EventArgs e)
        {
            this.TsBtnGdvInvoiceIng.Visible = false;
            this.LabOrderDcl.Visible = false;
            this.LabOrderMade.Visible = false;
            this.TsBtnGdvOrderPretreatment.Visible = false;
            // Runs after the four Visible = false lines, so it can only turn the items back on.
            LoaProjectShow();
            TaskList = new List<ModelTask>();
            DgvDataList.RowTemplate.Height = 40;
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            txtPageIndex.Text = "1";

            DgvDataListDt.RowTemplate.Height = 40;
            DgvDataListDt.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataListDt.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataListDt.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            DgvDataListDt.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            // The start date is moved back to day 1 of the current month; for example, day 17 of a
            // month becomes day 1 of that same month. The end-date picker keeps its default,
            // today.
            DateTime oNowDate = DateTime.Now;
            DateTime oBeginDate = new DateTime(oNowDate.Year, oNowDate.Month, 1);
            txtStartDate.Text = oBeginDate.ToString("yyyy-MM-dd");

            // Only parameters whose type is "未开发票参数" are offered as filter columns. ChinaName is
            // shown to the user, and EnglishName becomes the dictionary key sent with the query.
            var QueryParameter = ModelDataParameter.BaseDataSetup.QueryParameter.Where(x => (x.ParameterType == "未开发票参数")).ToList();
            // Each combo gets its own list copy. Binding all four to one list object would make
            // them share one CurrencyManager, and choosing in one combo would move the other
            // three.
            List<ModelSetupBase.Parameter> List1 = new List<ModelSetupBase.Parameter>();
            List1.AddRange(QueryParameter);
            comboBox1.DataSource = List1;
            comboBox1.DisplayMember = "ChinaName";
            comboBox1.ValueMember = "EnglishName";
            List<ModelSetupBase.Parameter> List2 = new List<ModelSetupBase.Parameter>();
            List2.AddRange(QueryParameter);
            comboBox2.DataSource = List2;
            comboBox2.DisplayMember = "ChinaName";
            comboBox2.ValueMember = "EnglishName";

            List<ModelSetupBase.Parameter> List3 = new List<ModelSetupBase.Parameter>();
            List3.AddRange(QueryParameter);
            comboBox3.DataSource = List3;
            comboBox3.DisplayMember = "ChinaName";
            comboBox3.ValueMember = "EnglishName";

            List<ModelSetupBase.Parameter> List4 = new List<ModelSetupBase.Parameter>();
            List4.AddRange(QueryParameter);
            comboBox4.DataSource = List4;
            comboBox4.DisplayMember = "ChinaName";
            comboBox4.ValueMember = "EnglishName";
            // The four combos start on four different columns only when at least four parameters
            // exist. Otherwise each keeps the first item, so two filled keywords on the same
            // column hit ValStrAdd's duplicate-key message.
            if (QueryParameter.Count() > 3)
            {
                comboBox1.SelectedIndex = 0;
                comboBox2.SelectedIndex = 1;
                comboBox3.SelectedIndex = 2;
                comboBox4.SelectedIndex = 3;
            }
            // Resizes the panels from the form's real heights, so it must come after layout values
            // exist.
            LoadSplit();
            jdt.Visible = false;
            // Freezes the checkbox column so it stays visible while the wide grid scrolls
            // sideways.
            DgvDataList.Columns[0].Frozen = true;
            new FrmGridSet().SetDgv(this);
        }
        private void LoadSplit()
        {
            // The filter area gets 20% and the summary grid 60% of their containers, truncated to
            // int. With the designer heights of 836 and 663, the splitters land at 167 and 397.
            splitContainer1.SplitterDistance = (int)(splitContainer1.Height * 0.2);
            splitContainer2.SplitterDistance = (int)(splitContainer2.Height * 0.6);
        }
        private void LoaProjectShow()
        {
            // When invoicing is disabled, the early return leaves the four items hidden as Load
            // set them.
            if (!ModelDataParameter.IsMadeInvoice)
            {
                return;
            }
            this.TsBtnGdvInvoiceIng.Visible = true;
            this.LabOrderDcl.Visible = true;
            this.LabOrderMade.Visible = true;
            this.TsBtnGdvOrderPretreatment.Visible = true;
        }
        #region 方法
        /// <summary>
        /// 获取已开单总页数
        /// </summary>
        protected void GetPage(int pageIndex, int pageSize, string startDate, string endDate, Dictionary<string, string> valStr)
        {
            // Fetches the page and record counts for the current filters and updates the
            // navigator. The business call runs on a thread-pool thread through
            // Action.BeginInvoke. Its completion callback posts the UI update back with
            // Control.BeginInvoke.
            var resData = new ResultData<ModelSaleOutMt>();
            // Control.BeginInvoke needs a window handle, so without one nothing is started.
            if (!IsHandleCreated)
            {
                return;
            }
            // resData is captured by both lambdas. The completion callback runs only after the
            // worker lambda has returned, so it sees the value the worker assigned.
            new Action(() =>
            {
                resData = new BllOrderSaleOut().GetOrderSaleOutListCount(pageIndex, pageSize, startDate, endDate, valStr);
                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
            }).BeginInvoke(asy =>
            {
                // Control.BeginInvoke throws InvalidOperationException when the form's handle is
                // gone, for example after the form closes while the query runs. Catching it drops
                // the late result.
                try
                {
                // ReSharper disable once AccessToModifiedClosure
                BeginInvoke(new MethodInvoker(() =>
                {
                    btnUpPage.Enabled = true;
                    btnNextPage.Enabled = true;
                    txtPageCount.Text = resData.PageCount.ToString();
                    txtPageIndex.Text = pageIndex.ToString();
                    txtRecordCount.Text = "共" + resData.RecordCount + "条";

                    btnNextPage.Enabled = true;
                    btnUpPage.Enabled = true;
                    btnFirstPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    // Button state after a count: with 3 pages, index 1 disables first/previous,
                    // index 3 disables next/last, and index 2 leaves all four enabled.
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
        }
        /// <summary>
        /// Adds one filter pair to the query dictionary. Pairs with a null or empty column or
        /// keyword are skipped silently, so an empty keyword box never restricts the query.
        /// </summary>
        public void ValStrAdd(string Key, string Value, ref Dictionary<string, string> ValStr)
        {
            if (Key == null || Value == null || Key == "" || Value == "")
            {
                return;
            }

            // The first pair for a column wins. If comboBox1 and comboBox2 both name the same
            // column with keywords "A" and "B", only "A" is sent and the user is told the second
            // was ignored.
            if (ValStr.Where(x => (x.Key == Key)).ToList().Count > 0)
            {
                MessageBox.Show("查询条件:" + Key + "已存在,将不会再次录入,自动忽略");
                return;
            }
            ValStr.Add(Key, Value);
        }
        /// <summary>
        /// 获取已开单主单
        /// </summary>
        protected void GetSaleOutList(bool Auto = false)
        {
            //清除已加载的明细
            Dt = new List<ModelSaleOutDt>();
            // Keyword boxes 1 to 4 pair with combo boxes 1 to 4 in that order. The combo's
            // SelectedValue is the EnglishName chosen in Load.
            var Query1Value = textBox1.Text;
            var Query2Value = textBox2.Text;
            var Query3Value = textBox3.Text;
            var Query4Value = textBox4.Text;
            var Query1 = comboBox1.SelectedValue.ToString();
            var Query2 = comboBox2.SelectedValue.ToString();
            var Query3 = comboBox3.SelectedValue.ToString();
            var Query4 = comboBox4.SelectedValue.ToString();
            var ValStr = new Dictionary<string, string>();
            ValStrAdd(Query1, Query1Value, ref ValStr);
            ValStrAdd(Query2, Query2Value, ref ValStr);
            ValStrAdd(Query3, Query3Value, ref ValStr);
            ValStrAdd(Query4, Query4Value, ref ValStr);
            // A new query starts with no selected orders, because the rows about to be bound are
            // all unchecked.
            TaskList = new List<ModelTask>();
            var startDate = txtStartDate.Value.ToString("yyyy-MM-dd");
            var endDate = txtEndDate.Value.ToString("yyyy-MM-dd");
            // A page index of "0" is treated as page 1. The range-shrink path in
            // listPageSize_SelectedIndexChanged can leave "0" there when there are no records.
            var pageIndex = int.Parse(txtPageIndex.Text) == 0 ? 1 : int.Parse(txtPageIndex.Text);
            // Needs a selected page size. btnQuery_Click selects the last entry before its first
            // call.
            var pageSize = int.Parse(listPageSize.Text);
            var resData = new ResultData<ModelSaleOutMt>();
            // Counts are refetched only for page 1. Other pages reuse the page count already
            // shown, so paging does not repeat the count query.
            if (pageIndex == 1)
            {
                GetPage(pageIndex, pageSize, startDate, endDate, ValStr);
            }
            if (!IsHandleCreated)
            {
                return;
            }
            new Action(() =>
            {
                // The result list is stored even when the call fails, so it may be null. The UI
                // callback replaces null with an empty list before binding.
                resData = new BllOrderSaleOut().GetOrderSaleOutListBll(pageIndex, pageSize, startDate, endDate, ValStr);
                ModelSaleOutMtLsit = resData.DataList;
                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                if (resData.DataList == null || resData.DataList.Count == 0)
                {
                    return;
                }
            }).BeginInvoke(asy =>
            {
                try
                {
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (ModelSaleOutMtLsit == null)
                    {
                        ModelSaleOutMtLsit = new List<ModelSaleOutMt>();
                    }
                    // SortableBindingList lets column-header clicks sort the rows. The detail grid
                    // is emptied because the new summary rows have no selection.
                    DgvDataList.DataSource = new SortableBindingList<ModelSaleOutMt>(ModelSaleOutMtLsit);
                    DgvDataListDt.DataSource = new List<ModelSaleOutDt>();
                    new FunCheckColumn().CheckView(DgvDataList, MtNames);
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
            // These lines run on the UI thread at once, before the background fetch ends. The
            // check-all button and the selection count reset while the old rows are still shown.
            BtnCheckAll.Text = "全选";
            BtnCheckAll.ForeColor = Color.Blue;
            LabOrderNum.Text = "0";
        }
        /// <summary>
        /// 追加查询
        /// </summary>
        protected void AddGetSaleOutList(bool Auto = false)
        {
            //清除已加载的明细
            Dt = new List<ModelSaleOutDt>();
            // Keeps the orders that are already selected. Each TaskList entry is looked up by
            // OrderNo in the current summary list, and First() requires the order to be there.
            var Onmts = new List<ModelSaleOutMt>();
            if (TaskList.Count > 0)
            {
                foreach (var item in TaskList)
                {
                    Onmts.Add(ModelSaleOutMtLsit.Where(x => (x.OrderNo == item.OrderNo)).First());
                }
            }
            var Query1Value = textBox1.Text;
            var Query2Value = textBox2.Text;
            var Query3Value = textBox3.Text;
            var Query4Value = textBox4.Text;
            var Query1 = comboBox1.SelectedValue.ToString();
            var Query2 = comboBox2.SelectedValue.ToString();
            var Query3 = comboBox3.SelectedValue.ToString();
            var Query4 = comboBox4.SelectedValue.ToString();
            var ValStr = new Dictionary<string, string>();
            // Only filled keywords are passed on. ValStrAdd would also drop empty ones, so either
            // check alone keeps blank filters out.
            if (Query1Value != "")
            {
                ValStrAdd(Query1, Query1Value, ref ValStr);
            }
            if (Query2Value != "")
            {
                ValStrAdd(Query2, Query2Value, ref ValStr);
            }
            if (Query3Value != "")
            {
                ValStrAdd(Query3, Query3Value, ref ValStr);
            }
            if (Query4Value != "")
            {
                ValStrAdd(Query4, Query4Value, ref ValStr);
            }
            ModelSaleOutMtLsit = new List<ModelSaleOutMt>();
            var startDate = txtStartDate.Value.ToString("yyyy-MM-dd");
            var endDate = txtEndDate.Value.ToString("yyyy-MM-dd");
            var pageIndex = int.Parse(txtPageIndex.Text) == 0 ? 1 : int.Parse(txtPageIndex.Text);
            // If no page size is selected, the last entry (5000) is chosen. Setting SelectedIndex
            // also fires listPageSize_SelectedIndexChanged.
            if (listPageSize.Text == "")
            {
                listPageSize.SelectedIndex = listPageSize.Items.Count - 1;
            }
            var pageSize = int.Parse(listPageSize.Text);
            var resData = new ResultData<ModelSaleOutMt>();
            if (pageIndex == 1)
            {
                GetPage(pageIndex, pageSize, startDate, endDate, ValStr);
            }
            if (!IsHandleCreated)
            {
                return;
            }

            new Action(() =>
            {

                resData = new BllOrderSaleOut().GetOrderSaleOutListBll(pageIndex, pageSize, startDate, endDate, ValStr);
                // Kept orders go first and new results follow. That puts the kept rows at grid
                // indexes 0 to Onmts.Count-1, which the re-check loop below relies on.
                ModelSaleOutMtLsit.AddRange(Onmts);
                ModelSaleOutMtLsit.AddRange(resData.DataList);

                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                if (resData.DataList == null || resData.DataList.Count == 0)
                {
                    return;
                }
            }).BeginInvoke(asy =>
            {
                try
                {
                BeginInvoke(new MethodInvoker(() =>
                {

                    if (ModelSaleOutMtLsit == null)
                    {
                        ModelSaleOutMtLsit = new List<ModelSaleOutMt>();
                    }
                    DgvDataList.DataSource = new SortableBindingList<ModelSaleOutMt>(ModelSaleOutMtLsit);
                    new FunCheckColumn().CheckView(DgvDataList, MtNames);
                    DgvDataListDt.DataSource = new List<ModelSaleOutDt>();
                    // Re-checks the kept rows. Each cell's value is flipped from unchecked to
                    // checked, which fires DgvDataList_CellValueChanged. That handler reloads
                    // their details, and UpTaskLIst finds them still in TaskList and adds no
                    // duplicate.
                    for (var i = 0; i < Onmts.Count; i++)
                    {
                        if (DgvDataList.Rows[i].Cells[0] is DataGridViewCheckBoxCell)
                        {
                            var card = DgvDataList.Rows[i].Cells[0] as DataGridViewCheckBoxCell;
                            if (card != null && card.OwningColumn is DataGridViewCheckBoxColumn)
                            {
                                var old = (bool)card.EditedFormattedValue;
                                DgvDataList.Rows[i].Cells[0].Value = !old;
                            }
                        }
                    }
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        protected void NextPage(object sender, EventArgs e)
        {
            // Page numbers come from the navigator labels that GetPage filled. If the current page
            // is already the last, the user is told and nothing is loaded.
            var sumPage = int.Parse(txtPageCount.Text);
            var currPage = int.Parse(txtPageIndex.Text);
            if (currPage >= sumPage)
            {
                MessageBox.Show("该页面为尾页，无法继续翻页");
            }
            else
            {
                // Moving off page 1 skips the count query, so only the rows change. The button
                // state is fixed by the checks below rather than by GetPage.
                txtPageIndex.Text = (currPage + 1).ToString();
                GetSaleOutList();
            }
            sumPage = int.Parse(txtPageCount.Text);
            currPage = int.Parse(txtPageIndex.Text);
            // Example: going from page 2 of 3 to page 3 disables next/last and enables
            // first/previous.
            if (currPage == sumPage)
            {
                btnNextPage.Enabled = false;
                btnLastPage.Enabled = false;
            }
            if (currPage > 1)
            {
                btnUpPage.Enabled = true;
                btnFirstPage.Enabled = true;
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        protected void UpPage(object sender, EventArgs e)
        {
            // Mirrors NextPage. Going from page 2 of 3 to page 1 also reaches GetPage inside
            // GetSaleOutList, which resets the buttons again when its count returns.
            var sumPage = int.Parse(txtPageCount.Text);
            var currPage = int.Parse(txtPageIndex.Text);
            if (currPage <= 1)
            {
                MessageBox.Show("该页面为首页，无法继续翻页");
            }
            else
            {
                txtPageIndex.Text = (currPage - 1).ToString();
                GetSaleOutList();
            }
            sumPage = int.Parse(txtPageCount.Text);
            currPage = int.Parse(txtPageIndex.Text);
            if (currPage < sumPage)
            {
                btnNextPage.Enabled = true;
                btnLastPage.Enabled = true;
            }
            if (currPage <= 1)
            {
                btnUpPage.Enabled = false;
                btnFirstPage.Enabled = false;
            }
        }
        /// <summary>
        /// 第一页
        /// </summary>
        protected void FirstPage(object sender, EventArgs e)
        {
            // Page 1 makes GetSaleOutList refetch the counts, so the totals are refreshed as well
            // as the rows.
            txtPageIndex.Text = "1";
            btnUpPage.Enabled = false;
            btnFirstPage.Enabled = false;
            btnNextPage.Enabled = true;
            btnLastPage.Enabled = true;
            GetSaleOutList();
        }
        /// <summary>
        /// 最后一页
        /// </summary>
        protected void LastPage(object sender, EventArgs e)
        {
            // Jumps to the page count shown. When there is only one page, the index is 1 and the
            // counts are refetched too.
            txtPageIndex.Text = txtPageCount.Text;
            btnNextPage.Enabled = false;
            btnLastPage.Enabled = false;
            btnUpPage.Enabled = true;
            btnFirstPage.Enabled = true;
            GetSaleOutList();
        }
        /// <summary>
        /// 获取已开单体
        /// </summary>
        protected void GetSaleOutDtList(string orderNo)
        {
            // Loads the detail lines of one order into the detail grid on a background thread.
            // Unlike AddMx, it replaces the grid contents instead of adding to Dt.
            var resData = new ResultData<ModelSaleOutDt>();
            if (!IsHandleCreated)
            {
                return;
            }
            new Action(() =>
            {
                resData = new BllOrderSaleOut().CacheModelSaleOutDtBll(orderNo);

                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                // A missing list becomes empty, so the UI callback always binds a list. The ??
                // below covers the failure path, which returns before this line.
                if (resData.DataList == null)
                {
                    resData.DataList = new List<ModelSaleOutDt>();
                }
            }).BeginInvoke(asy =>
            {
                try
                {
                BeginInvoke(new MethodInvoker(() =>
                {
                    DgvDataListDt.DataSource = new SortableBindingList<ModelSaleOutDt>(resData.DataList ?? new List<ModelSaleOutDt>());
                    new FunCheckColumn().CheckView(DgvDataListDt, DtNames);
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
        }
        /// <summary>
        /// 已开单单据自动编号
        /// </summary>
        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws a row number that continues across pages: number = rowIndex + 1 + (page - 1) *
            // pageSize. On page 3 with 50 rows per page, row index 4 shows 105.
            var siPage = int.Parse(txtPageIndex.Text);
            var size = int.Parse(listPageSize.Text);
            using (var bb = new SolidBrush(DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Formatting and parsing e.RowIndex gives the same integer back, so the number
                // depends only on the index, page and page size.
                var indexOtRow = int.Parse(
                                     (e.RowIndex)
                                     .ToString((IFormatProvider)System.Globalization.CultureInfo.CurrentUICulture)) + 1 +
                                 (siPage - 1) * size;
                // The text is offset 20 px right and 4 px down from the row's top-left corner,
                // which places it inside the row header.
                e.Graphics.DrawString(indexOtRow.ToString(), e.InheritedRowStyle.Font, bb,
                    e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        #endregion
        #region 操作
        /// <summary>
        /// 选中单元格操作
        /// </summary>
        private void DgvDataList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Toggles one row's selection with a merge rule. A row can be checked only if every
            // selected task has the same BusinessId and the same KpType (invoice type). Checked
            // rows are painted (0,120,215), and unchecked rows go back to white.
            if (e.RowIndex < 0)
            {
                return;
            }
            var orderNo = DgvDataList.Rows[e.RowIndex].Cells["DgvcOrderNo"].Value.ToString();
            var businessId = DgvDataList.Rows[e.RowIndex].Cells["DgvcBusinessId"].Value.ToString();
            var fpType = DgvDataList.Rows[e.RowIndex].Cells["DgvcFpType"].Value.ToString();
            if (!(bool)(DgvDataList.Rows[e.RowIndex].Cells[0].EditedFormattedValue))
            {
                // The checks run only while something is already selected, so the first chosen row
                // sets the customer and invoice type that later rows must match.
                if (TaskList != null && TaskList.Count > 0 &&
                    TaskList.Any(a => a.BusinessId != businessId))
                {
                    DgvDataList.Rows[e.RowIndex].Cells[0].Value = false;
                    MessageBox.Show("不同单位的单据不能合单，请重新选择");
                    return;
                }
                if (TaskList != null && TaskList.Count > 0 &&
                    TaskList.Any(a => a.KpType != fpType))
                {
                    DgvDataList.Rows[e.RowIndex].Cells[0].Value = false;
                    MessageBox.Show("不同发票类型的单据不能合单，请重新选择");
                    return;
                }
                DgvDataList.Rows[e.RowIndex].Cells[0].Value = true;
                DgvDataList.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
                var model = new ModelTask
                {
                    OrderNo = orderNo,
                    BusinessId = businessId,
                    KpType = fpType
                };
                TaskList.Add(model);
                LabOrderNum.Text = TaskList.Count.ToString();
            }
            else
            {
                DgvDataList.Rows[e.RowIndex].Cells[0].Value = false;
                // Removes every task with this order number, so duplicates cannot stay behind.
                TaskList.RemoveAll(a => a.OrderNo == orderNo);
                DgvDataList.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                LabOrderNum.Text = TaskList.Count.ToString();
            }
        }
        //按下
        private void DgvDataList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        //表头单击
        private void DgvDataList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void DgvDataList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void DgvDataList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// 单据查询
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Isadd is toggled by right-clicking the search button. While it is on, a search adds
            // new results to the selected orders instead of replacing them.
            if (Isadd)
            {
                AddGetSaleOutList();
                return;
            }
            // The page index is set before the page size because selecting a size fires
            // listPageSize_SelectedIndexChanged, which reads txtPageIndex and reloads. Page 1 also
            // makes the count query run.
            LabOrderNum.Text = "0";
            txtPageIndex.Text = "1";
            listPageSize.SelectedIndex = listPageSize.Items.Count - 1;
            TaskList = new List<ModelTask>();
            GetSaleOutList(true);

            return;
        }
        /// <summary>
        /// 批量预开票
        /// </summary>
        private void BtnGdvInvoiceIng_Click(object sender, EventArgs e)
        {
            // With nothing selected, the current row is added to TaskList as the order to invoice.
            if (TaskList == null || TaskList.Count == 0)
            {
                UpTaskLIst(DgvDataList.CurrentCell.RowIndex, true);
            }
            // Rebuilds TaskList from the checked rows and rejects mixed customers or mixed invoice
            // types before anything is saved.
            var resdata1 = GetModelTaskList();
            if (!resdata1.Success)
            {
                MessageBox.Show(resdata1.Message, "错误");
                return;
            }
            var resData = new BllOrderPretreatment().SaveOrderPretreatmentBll(TaskList);
            if (!resData.Success)
            {
                MessageBox.Show(resData.Message, "错误");
                return;
            }
            // The message for code "S002" says the orders were split by tax rate into pending
            // orders. The user is sent to the pending list, and no invoicing dialog opens.
            if (resData.MsgCode == "S002")
            {
                MessageBox.Show("待处理订单生成成功,已按照税率拆分订单，请到待处理开具发票", "成功");
                LabOrderNum.Text = "0";
                TaskList = new List<ModelTask>();
                GetSaleOutList();
                return;
            }
            // Otherwise DataModel is a task key. The invoicing dialog opens with it, and on OK the
            // issued invoice is read from the cache under the same key.
            var f = new FrmOrderInvoicing2(resData.DataModel);
            f.ShowDialog();
            if (f.DialogResult != DialogResult.OK)
            {
                return;
            }
            var fpFormParmt = (TableOrderInvoice)FunCache.GetCache(resData.DataModel);
            if (fpFormParmt != null)
            {
                var fpFormModel = new ModelFormParmt
                {
                    TaskOrderNo = resData.DataModel,
                    ElecInvoiceNumber = fpFormParmt.Fphm,
                    FilePath = fpFormParmt.FilePath
                };
            }
            // The selection is cleared and the list reloaded, so the processed orders no longer
            // show if they are now invoiced.
            LabOrderNum.Text = "0";
            TaskList = new List<ModelTask>();
            GetSaleOutList();
        }
        /// <summary>
        /// 单据待处理
        /// </summary>
        private void BtnGdvOrderPretreatment_Click(object sender, EventArgs e)
        {
            var success = 0;
            var error = 0;
            // When DWDJHB is "Y", orders are grouped per customer and invoice type code. Otherwise
            // each order is its own group. More than one group means one pretreatment save per
            // group; a single group takes the normal checked path.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.DWDJHB == "Y")
            {
                // The grouping reads the TaskList present at this moment, built by UpTaskLIst with
                // Fplxdm filled. GetModelTaskList below assigns a new list to the field, but that
                // does not change these groups.
                var t1 = TaskList.GroupBy(t => new { t.BusinessId, t.Fplxdm });
                if (t1.Count() > 1)
                {
                    // The bar starts at the number of orders while it steps once per group.
                    // LoadJDT grows Maximum as needed, so the bar never overflows.
                    ShowJdt(TaskList.Count);
                    // true skips the single-customer and single-type checks, because each group is
                    // saved on its own.
                    var resdata1 = this.GetModelTaskList(true);
                    if (!resdata1.Success)
                    {
                        MessageBox.Show(resdata1.Message, "错误");
                        return;
                    }
                    foreach (var group in t1)
                    {
                        var li = new List<ModelTask>();
                        // Example: three orders for customers A, A and B with one type code give
                        // two groups. A's two orders are saved together and B's order alone.
                        li = resdata1.DataList.Where(x => (x.BusinessId == group.Key.BusinessId && x.Fplxdm == group.Key.Fplxdm)).ToList();
                        var resData = new BllOrderPretreatment().SaveOrderPretreatmentBll(li);
                        success++;
                        if (resData.Success)
                        { error++; }
                        LoadJDT();
                    }
                    MessageBox.Show($"待处理订单生成成功，请到待处理开具发票!\r\n共:{success}条,成功:{error}条", "成功");
                    LabOrderNum.Text = "0";
                    TaskList = new List<ModelTask>();
                    HideJDT();
                    GetSaleOutList();
                    return;
                }
                else
                {
                    // A single group takes the normal path with full validation and one save of
                    // all the selected orders.
                    var resdata1 = GetModelTaskList();
                    if (!resdata1.Success)
                    {
                        MessageBox.Show(resdata1.Message, "错误");
                        return;
                    }
                    var resData1 = new BllOrderPretreatment().SaveOrderPretreatmentBll(TaskList);
                    if (!resData1.Success)
                    {
                        MessageBox.Show(resData1.Message, "错误");
                        return;
                    }
                    MessageBox.Show("待处理订单生成成功，请到待处理开具发票", "成功");
                    LabOrderNum.Text = "0";
                    TaskList = new List<ModelTask>();
                    GetSaleOutList();
                }

            }
            else
            {
                // Adding OrderNo to the key makes each order its own group. Three selected orders
                // give three separate saves.
                var t1 = TaskList.GroupBy(t => new { t.BusinessId, t.Fplxdm, t.OrderNo });
                if (t1.Count() > 1)
                {
                    ShowJdt(TaskList.Count);
                    var resdata1 = this.GetModelTaskList(true);
                    if (!resdata1.Success)
                    {
                        MessageBox.Show(resdata1.Message, "错误");
                        return;
                    }
                    foreach (var group in t1)
                    {
                        var li = new List<ModelTask>();
                        // The group is matched on customer and order number only. Within one
                        // order, that is the same set of rows as the full key.
                        li = resdata1.DataList.Where(x => (x.BusinessId == group.Key.BusinessId && x.OrderNo == group.Key.OrderNo)).ToList();
                        var resData = new BllOrderPretreatment().SaveOrderPretreatmentBll(li);
                        success++;
                        if (resData.Success)
                        { error++; }
                        LoadJDT();
                    }
                    MessageBox.Show($"待处理订单生成成功，请到待处理开具发票!\r\n共:{success}条,成功:{error}条", "成功");
                    LabOrderNum.Text = "0";
                    TaskList = new List<ModelTask>();
                    HideJDT();
                    GetSaleOutList();
                    return;
                }
                else
                {
                    var resdata1 = GetModelTaskList();
                    if (!resdata1.Success)
                    {
                        MessageBox.Show(resdata1.Message, "错误");
                        return;
                    }
                    var resData1 = new BllOrderPretreatment().SaveOrderPretreatmentBll(TaskList);
                    if (!resData1.Success)
                    {
                        MessageBox.Show(resData1.Message, "错误");
                        return;
                    }
                    MessageBox.Show("待处理订单生成成功，请到待处理开具发票", "成功");
                    LabOrderNum.Text = "0";
                    TaskList = new List<ModelTask>();
                    GetSaleOutList();
                }
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        private void BtnCheckAll_Click(object sender, EventArgs e)
        {
            // IsAll stops DgvDataList_CellValueChanged from acting on each row. The bulk methods
            // then update TaskList and load details once at the end.
            IsAll = true;
            ShowJdt(DgvDataList.Rows.Count);
            // Commits any open checkbox edit first, so the bulk pass reads the current cell
            // values.
            DgvDataList.EndEdit();
            //清除已加载的明细
            Dt = new List<ModelSaleOutDt>();
            // The button text holds the mode: "全选" checks every row, and the other text ("反选")
            // inverts each row.
            if (BtnCheckAll.Text == "全选")
            {
                CheckAllOrder();
            }
            else
            {
                CheckClearOrder();
            }
            HideJDT();
            IsAll = false;
        }
        /// <summary>
        /// 载入选择的订单总数
        /// </summary>
        private void LoadOrderChose()
        {
            // Shows the selection count plus the summed amount, tax and tax-included amount of the
            // selected orders. Each sum is rounded to 2 decimals.
            try
            {
                LabOrderNum.Text = "0";
                if (TaskList == null && TaskList.Count == 0)
                {
                    return;
                }

                decimal Tax = 0;
                decimal Amount = 0;
                decimal TaxAmount = 0;
                // Totals come from each task's SaleOutMt copy, filled by UpTaskLIst from the grid
                // cells. Example: amounts 100.005 and 50 sum to 150.005, which Math.Round's
                // default to-even rule turns into 150.00.
                TaskList.ForEach(a =>
                {
                    Tax += a.SaleOutMt.Tax;
                    Amount += a.SaleOutMt.Amount;
                    TaxAmount += a.SaleOutMt.TaxAmount;
                });
                LabOrderNum.Text = TaskList.Count.ToString() + " 金额:" + Math.Round(Amount, 2).ToString() + " 税额:" + Math.Round(Tax, 2).ToString() + " 含税金额:" + Math.Round(TaxAmount, 2).ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
        }

        /// <summary>
        /// 获取网格上所选择的数据
        /// </summary>
        /// <returns></returns>
        private ResultData<ModelTask> GetModelTaskList(bool IsPl = false)
        {
            // Commits the pending checkbox edit so EditedFormattedValue reflects the user's last
            // click.
            DgvDataList.EndEdit();
            if (DgvDataList.Rows.Count == 0)
            {
                return new ResultData<ModelTask>
                {
                    Success = false,
                    Message = "请选择单据"
                };
            }
            //初始化
            TaskList = new List<ModelTask>();
            // TaskList is rebuilt from the checked rows only, so selections made by other paths
            // are replaced by what the grid shows.
            for (var i = 0; i < DgvDataList.Rows.Count; i++)
            {
                if ((bool)DgvDataList.Rows[i].Cells[0].EditedFormattedValue)
                {
                    try
                    {
                        // A checked row missing any of the four key cells stops the scan with a
                        // message. Checked rows below it are left out of TaskList.
                        if (DgvDataList.Rows[i].Cells["DgvcOrderNo"].Value == null)
                        {
                            MessageBox.Show($"第{i + 1}行DgvcOrderNo列数据为空!!!请检查数据");
                            break;
                        }
                        if (DgvDataList.Rows[i].Cells["DgvcBusinessId"].Value == null)
                        {
                            MessageBox.Show($"第{i + 1}行DgvcBusinessId列数据为空!!!请检查数据");
                            break;
                        }
                        if (DgvDataList.Rows[i].Cells["DgvcOrderType"].Value == null)
                        {
                            MessageBox.Show($"第{i + 1}行DgvcOrderType列数据为空!!!请检查数据");
                            break;
                        }
                        if (DgvDataList.Rows[i].Cells["DgvcFplxdm"].Value == null)
                        {
                            MessageBox.Show($"第{i + 1}行DgvcFplxdm列数据为空!!!请检查数据");
                            break;
                        }
                        var model = new ModelTask
                        {
                            OrderNo = DgvDataList.Rows[i].Cells["DgvcOrderNo"].Value.ToString(),
                            BusinessId = DgvDataList.Rows[i].Cells["DgvcBusinessId"].Value.ToString(),
                            OrderType = DgvDataList.Rows[i].Cells["DgvcOrderType"].Value.ToString(),
                            Fplxdm = DgvDataList.Rows[i].Cells["DgvcFplxdm"].Value.ToString()
                        };
                        // The full summary object is attached, and its EntId becomes the task's
                        // EntId. Rows come from ModelSaleOutMtLsit, so the lookup matches the
                        // bound list.
                        model.SaleOutMt = ModelSaleOutMtLsit.FirstOrDefault(a => a.OrderNo == model.OrderNo);
                        model.EntId = model.SaleOutMt.EntId;
                        // Each order is added only once, even if the grid shows it twice.
                        if (TaskList.Where(x => (x.OrderNo == model.OrderNo)).ToList().Count == 0)
                        {
                            TaskList.Add(model);
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show($"第{i + 1}行数据有误!!!请检查数据,报错信息:{e.Message}");
                        FunLog.Error("GetModelTaskList", e.Message);
                        // The error is shown and logged, then rethrown, so the caller decides
                        // whether the action stops.
                        throw;
                    }
                }
            }
            if (TaskList == null || TaskList.Count == 0)
            {
                return new ResultData<ModelTask>
                {
                    Success = false,
                    Message = "请选择单据"
                };
            }

            // Merging needs one customer and one invoice type code. Example: checked customers A,
            // A and B give 2 distinct ids, and the message ends with "客户id:A客户id:A客户id:B".
            if (IsPl == false)
            {
                if (TaskList.Select(a => a.BusinessId).Distinct().ToList().Count > 1)
                {
                    var ss = "";
                    foreach (var item in TaskList)
                    {
                        ss += "客户id:" + item.BusinessId;
                    }
                    return new ResultData<ModelTask>
                    {
                        Success = false,
                        Message = "不同单位的单据不能合单，请重新选择" + ss
                    };
                }
                if (TaskList.Select(a => a.Fplxdm).Distinct().ToList().Count > 1)
                {
                    return new ResultData<ModelTask>
                    {
                        Success = false,
                        Message = "不同发票类型的单据不能合单，请重新选择"
                    };
                }
            }
            // DataList is the same list object now held in TaskList, so callers may use either
            // one.
            return new ResultData<ModelTask>
            {
                Success = true,
                DataList = TaskList
            };
        }
        /// <summary>
        /// 全选操作订单
        /// </summary>
        public void CheckAllOrder()
        {
            // Starts from an empty TaskList and checks every row. IsAll keeps the per-cell handler
            // idle, so UpTaskLIst adds each row directly.
            IsAll = true;
            TaskList.Clear();
            foreach (DataGridViewRow item in DgvDataList.Rows)
            {
                var card = item.Cells["CheckBoxMt"] as DataGridViewCheckBoxCell;
                card.Value = true;
                UpTaskLIst(item.Index, (bool)card.Value);
                LoadJDT();
            }
            // Totals and the button state are set once after the loop. AddMx then fetches the
            // details of all selected orders in one call when IsLoadMx is on.
            LoadOrderChose();
            IsAll = false;
            BtnCheckAll.Text = "反选";
            BtnCheckAll.ForeColor = Color.Red;
            AddMx(TaskList);
        }
        /// <summary>
        /// 取消操作订单
        /// </summary>
        public void CheckClearOrder()
        {
            // Flips each row: checked rows become unchecked and the rest become checked. A null
            // cell value counts as unchecked. For rows checked and unchecked, TaskList ends with
            // only the second row's order.
            IsAll = true;
            DgvDataList.EndEdit();
            foreach (DataGridViewRow item in DgvDataList.Rows)
            {
                var card = item.Cells["CheckBoxMt"] as DataGridViewCheckBoxCell;
                if (card.Value != null && (bool)card.Value)
                {
                    card.Value = false;
                }
                else
                {
                    card.Value = true;
                }
                UpTaskLIst(item.Index, (bool)card.Value);
                LoadJDT();
            }
            LoadOrderChose();
            IsAll = false;
            BtnCheckAll.Text = "全选";
            BtnCheckAll.ForeColor = Color.Blue;
            // Detail lines are replaced by those of the orders still selected after the flip.
            AddMx(TaskList);
        }
        /// <summary>
        /// 单元格点击选中指定行
        /// </summary>
        /// <param name="index"></param>
        public void LoadCheckOrder(int index)
        {
            // Restores the checked state and highlight of a row whose order is already in
            // TaskList. Rows not in the list are left as they are.
            if (TaskList != null && TaskList.Count > 0)
            {
                var orderNo = this.DgvDataList.Rows[index].Cells["DgvcOrderNo"].Value.ToString();
                if (TaskList.Any(a => a.OrderNo == orderNo))
                {
                    DgvDataList.Rows[index].Cells["CheckBoxMt"].Value = true;
                    DgvDataList.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
                }
            }
        }
        /// <summary>
        /// 多选框点击选中
        /// </summary>
        /// <param name="index"></param>
        public void DgvcCheckOrder(int index)
        {
            // Replaces any task for this row's order, then adds it back only if the checkbox is
            // checked. The grid cells supply the customer, the invoice type and the three amounts.
            var orderNo = DgvDataList.Rows[index].Cells["DgvcOrderNo"].Value.ToString();
            var businessId = DgvDataList.Rows[index].Cells["DgvcBusinessId"].Value.ToString();
            var lx = DgvDataList.Rows[index].Cells["DgvcFpType"].Value.ToString();
            var model = TaskList.FirstOrDefault(a => a.OrderNo == orderNo);
            if (model != null)
            {
                TaskList.Remove(model);
            }
            if ((bool)(DgvDataList.Rows[index].Cells["CheckBoxMt"].EditedFormattedValue))
            {
                this.DgvDataList.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
                model = new ModelTask
                {
                    OrderNo = orderNo,
                    BusinessId = businessId,
                    KpType = lx
                };
                model.SaleOutMt = new ModelSaleOutMt
                {
                    Tax = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcTax"].Value.ToString()),
                    Amount = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcAmount"].Value.ToString()),
                    TaxAmount = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcTaxAmount"].Value.ToString())
                };
                TaskList.Add(model);
                LoadOrderChose();
            }
            else
            {
                // Unchecked rows get their stripe color back from the index. Even rows are white
                // and odd rows are (224,224,224), matching the alternating style set in Load.
                if (index % 2 == 0)
                {
                    DgvDataList.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                }
                else
                {
                    DgvDataList.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                }
                LoadOrderChose();
            }
        }

        /// <summary>
        /// 订单选择操作
        /// </summary>
        public void DgvcChoseOrder(int index)
        {
            // Flips the row's checkbox, with null counted as unchecked. TaskList follows through
            // UpTaskLIst, then the totals are redrawn.
            var card = DgvDataList.Rows[index].Cells["CheckBoxMt"] as DataGridViewCheckBoxCell;
            if (card.Value != null && (bool)card.Value)
            {
                card.Value = false;
                UpTaskLIst(index, (bool)card.Value);
            }
            else
            {
                card.Value = true;
                UpTaskLIst(index, (bool)card.Value);
            }
            LoadOrderChose();
        }
        /// <summary>
        /// 刷新选择的订单
        /// </summary>
        /// <param name="index"></param>
        private void UpTaskLIst(int index, bool type)
        {
            // true adds a task for the row unless its order is already listed. The Fplxdm cell
            // goes into Fplxdm, FpType into KpType, and the three amounts are parsed from their
            // cells. false drops every task with this order number.
            try
            {
                if (type == true)
                {
                    var orderNo = DgvDataList.Rows[index].Cells["DgvcOrderNo"].Value.ToString();
                    var businessId = DgvDataList.Rows[index].Cells["DgvcBusinessId"].Value.ToString();
                    var orderType = DgvDataList.Rows[index].Cells["DgvcFplxdm"].Value.ToString();
                    var lx = DgvDataList.Rows[index].Cells["DgvcFpType"].Value.ToString();
                    var model = TaskList.FirstOrDefault(a => a.OrderNo == orderNo);
                    if (model == null)
                    {
                        model = new ModelTask
                        {
                            OrderNo = orderNo,
                            BusinessId = businessId,
                            Fplxdm = orderType,
                            KpType = lx
                        };
                        // decimal.Parse uses the current culture. A cell that cannot be parsed
                        // throws, and the catch below shows the message without adding the task.
                        model.SaleOutMt = new ModelSaleOutMt
                        {
                            Tax = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcTax"].Value.ToString()),
                            Amount = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcAmount"].Value.ToString()),
                            TaxAmount = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcTaxAmount"].Value.ToString())
                        };
                        TaskList.Add(model);
                    }
                }
                else
                {
                    var orderNo = DgvDataList.Rows[index].Cells["DgvcOrderNo"].Value.ToString();
                    // Filtering builds a new list object instead of removing from the old one.
                    TaskList = TaskList.Where(x => (x.OrderNo != orderNo)).ToList();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
        }
        #endregion

        /// <summary>
        /// 设置汇总窗体列
        /// </summary>
        private void SetHZDGV_Click(object sender, EventArgs e)
        {
            // The column-settings dialog is keyed by form name plus grid name
            // ("FrmOrderUninvoiced_DgvDataList"). The chosen layout is applied to the grid only
            // when the dialog returns OK.
            var FrmGridSet = new FrmGridSet { dgvModel = DgvDataList, DgvName = this.Name + "_" + DgvDataList.Name };
            FrmGridSet.ShowDialog();
            if (FrmGridSet.DialogResult == DialogResult.OK)
            {
                FrmGridSet.SetColumnIndex(DgvDataList, this.Name + "_" + DgvDataList.Name, true);
            }
        }
        /// <summary>
        /// 设置明细窗体列
        /// </summary>
        private void SetMXDGV_Click(object sender, EventArgs e)
        {
            // Same as the summary grid, with the key "FrmOrderUninvoiced_DgvDataListDt".
            var FrmGridSet = new FrmGridSet { dgvModel = DgvDataListDt, DgvName = this.Name + "_" + DgvDataListDt.Name };
            FrmGridSet.ShowDialog();
            if (FrmGridSet.DialogResult == DialogResult.OK)
            {
                FrmGridSet.SetColumnIndex(DgvDataListDt, this.Name + "_" + DgvDataListDt.Name, true);
            }
        }
        /// <summary>
        /// 勾选事件
        /// </summary>
        private void DgvDataList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the checkbox column on data rows, and not during bulk checking, where
            // the bulk methods update TaskList themselves.
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
            {
                return;
            }
            if (IsAll)
            {
                return;
            }
            DgvDataList.EndEdit();
            if (DgvDataList.Rows[e.RowIndex].Cells[0] is DataGridViewCheckBoxCell)
            {
                var card = DgvDataList.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
                if (card != null && card.OwningColumn is DataGridViewCheckBoxColumn)
                {
                    // EditedFormattedValue is the state just chosen, so true means the row was
                    // checked. Details are loaded or removed first, then TaskList and the totals
                    // are updated.
                    var old = (bool)card.EditedFormattedValue;
                    var orderNo = DgvDataList.Rows[e.RowIndex].Cells["DgvcOrderNo"].Value.ToString();
                    GetMxToDgv(orderNo, old);
                    UpTaskLIst(e.RowIndex, old);
                    LoadOrderChose();
                }
            }
        }

        #region 明细选择
        /// <summary>
        /// 增加明细
        /// </summary>
        /// <param name="OrderNo"></param>
        public void AddMx(string orderNo)
        {
            // Fetches one order's detail lines synchronously and adds them to Dt. On failure a
            // message is shown and Dt is left unchanged.
            var resData = new ResultData<ModelSaleOutDt>();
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
            foreach (var item in resData.DataList)
            {
                Dt.Add(item);
            }
        }
        /// <summary>
        /// 批量增加明细
        /// </summary>
        /// <param name="OrderNo"></param>
        public void AddMx(List<ModelTask> task)
        {
            // With detail syncing off, nothing is fetched and the detail grid keeps its contents.
            if (!IsLoadMx) { return; }
            List<string> orderNos = new List<string>();
            foreach (var item in task)
            {
                orderNos.Add(item.OrderNo);
            }
            var resData = new ResultData<ModelSaleOutDt>();
            // One call fetches the details of all selected orders. The result replaces Dt instead
            // of being added to it.
            resData = new BllOrderSaleOut().CacheModelSaleOutDtBll(orderNos);

            if (!resData.Success)
            {
                MessageBox.Show(resData.Message);
                return;
            }
            if (resData.DataList == null)
            {
                resData.DataList = new List<ModelSaleOutDt>();
            }
            Dt = resData.DataList;
            DgvDataListDt.DataSource = new SortableBindingList<ModelSaleOutDt>(Dt);
            DgvDataListDt.AllowUserToAddRows = false;
        }
        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="OrderNo"></param>
        public void DelMx(string OrderNo)
        {
            // Order numbers are compared after trimming, so padded values from the grid still
            // match.
            Dt = Dt.Where(x => (x.OrderNo.Trim() != OrderNo.Trim())).ToList();
        }
        public void GetMxToDgv(string OrderNo, bool type)
        {
            // During bulk checking, details are added or removed only when detail syncing is on. A
            // single click always adds or removes them. Either way the detail grid is rebound to
            // Dt.
            if (IsAll)
            {
                if (IsLoadMx)
                {
                    if (type == true)
                    {
                        AddMx(OrderNo);
                    }
                    else
                    {
                        DelMx(OrderNo);
                    }
                }
            }
            else
            {
                if (type == true)
                {
                    AddMx(OrderNo);
                }
                else
                {
                    DelMx(OrderNo);
                }
            }

            DgvDataListDt.DataSource = new SortableBindingList<ModelSaleOutDt>(Dt);
            DgvDataListDt.AllowUserToAddRows = false;
        }
        #endregion

        private void DgvDataList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the checkbox column are ignored because a click there already
            // toggles it. Header double-clicks (row -1) are ignored too.
            if (e.ColumnIndex == 0)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.RowIndex >= 0)
            {
                if (!DgvDataList.Rows[e.RowIndex].Selected)
                {
                    // Selects only the double-clicked row, unless it was part of the current
                    // selection.
                    DgvDataList.ClearSelection();
                    DgvDataList.Rows[e.RowIndex].Selected = true;
                }
                if (DgvDataList.Rows[e.RowIndex].Cells[0] is DataGridViewCheckBoxCell)
                {
                    var card = DgvDataList.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
                    if (card != null && card.OwningColumn is DataGridViewCheckBoxColumn)
                    {
                        var old = (bool)card.EditedFormattedValue;
                        // Setting Value fires DgvDataList_CellValueChanged. That handler updates
                        // TaskList, the details and the totals.
                        DgvDataList.Rows[e.RowIndex].Cells[0].Value = !old;
                    }
                }
            }
        }
        private void listPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Gets the record count by removing non-digits from "共N条". Example: "共237条" with size
            // 100 gives ceil(2.37) = 3 pages, and page 5 is pulled back to 3. "共0条" gives 0 pages,
            // so the index becomes 0, and GetSaleOutList treats 0 as page 1.
            var countStr = txtRecordCount.Text.ToString();
            var count = int.Parse(Regex.Replace(countStr, "[^0-9]+", ""));
            var newPageSize = int.Parse(listPageSize.Text);
            txtPageCount.Text = Math.Ceiling((double)count / newPageSize / 1).ToString();
            if (int.Parse(txtPageIndex.Text) > int.Parse(txtPageCount.Text))
            {
                txtPageIndex.Text = txtPageCount.Text;
            }
            GetSaleOutList();
        }

        private void 批量勾选加载明细ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows "批量勾选不同步明细" while syncing is on, and the click turns it off. Turning it off
            // also empties Dt in place and clears the detail grid.
            if (itemLoadMX.Text == "批量勾选同步明细")
            {
                IsLoadMx = true;
                this.itemLoadMX.Text = "批量勾选不同步明细";
            }
            else
            {
                IsLoadMx = false;
                Dt.Clear();
                DgvDataListDt.DataSource = new BindingList<ModelSaleOutDt>(Dt);
                DgvDataListDt.AllowUserToAddRows = false;
                this.itemLoadMX.Text = "批量勾选同步明细";
            }
        }
        private void ShowJdt(int Maxmum = 1)
        {
            // Resets the bar to 0 with the given maximum and brings it in front of the grid it
            // overlaps.
            jdt.Value = 0;
            jdt.Maximum = Maxmum;
            jdt.Minimum = 0;
            jdt.BringToFront();
            jdt.Visible = true;
        }
        private void LoadJDT()
        {
            // When the next step would reach the end, Maximum grows by one first, so Value stays
            // below Maximum. Example: Maximum 3 at Value 2 becomes 4 at Value 3.
            if (jdt.Value == jdt.Maximum - 1)
            {
                jdt.Maximum++;
                jdt.Value++;
            }
            else
            {
                jdt.Value++;
            }
        }
        private void HideJDT()
        {
            // Fills the bar before hiding it.
            jdt.Value = jdt.Maximum;
            jdt.Visible = false;
        }

        private void DgvDataList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the checkbox edit as soon as it becomes dirty, so CellValueChanged fires on
            // the click itself instead of when the cell loses focus.
            if (DgvDataList.CurrentCell.ColumnIndex == 0)
            {
                DgvDataList.EndEdit();
            }
        }

        private void 不同客户强制合并ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Merges checked orders from different customers into one pending order. true skips
            // the single-customer and single-type checks.
            ResultData<ModelTask> resdata1 = GetModelTaskList(true);
            if (!resdata1.Success)
            {
                MessageBox.Show(resdata1.Message, "错误");
                return;
            }
            string SelectOrderNo = DgvDataList.CurrentRow.Cells["DgvcOrderNo"].Value.ToString().Trim();
            // The current row's order must be among the checked rows. It is swapped to index 0;
            // for example, checked [A, B, C] with C current becomes [C, B, A].
            int ss = resdata1.DataList.FindIndex(x => x.OrderNo.Trim() == SelectOrderNo);
            if (ss == -1)
            {
                MessageBox.Show("请在单击所要显示的主体后右键");
                return;
            }
            var n = resdata1.DataList[0];
            resdata1.DataList[0] = resdata1.DataList[ss];
            resdata1.DataList[ss] = n;
            // Forces the multi-customer merge setting on just for this save, then switches it back
            // off after the result message.
            ModelDataParameter.BaseDataSetup.InvoiceSetup.MultiEnterpriseMerger = true;
            var res = new BllOrderPretreatment().SaveOrderPretreatmentBll(resdata1.DataList);
            if (res.Success)
            {
                MessageBox.Show("添加成功，请到待处理中查看");
            }
            else
            {
                MessageBox.Show(res.Message);
            }
            ModelDataParameter.BaseDataSetup.InvoiceSetup.MultiEnterpriseMerger = false;
            GetSaleOutList();
        }

        private void 隐藏当前行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DelDj is called for the current row's order number. The list is reloaded only on
            // success, so the row stays visible after a failure.
            string SelectOrderNo = DgvDataList.CurrentRow.Cells["DgvcOrderNo"].Value.ToString().Trim();
            var res = new BllOrderPretreatment().DelDj(SelectOrderNo);
            if (res.Success)
            {
                MessageBox.Show("执行成功");
                GetSaleOutList();
            }
            else
            {
                MessageBox.Show(res.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            AddGetSaleOutList();
        }

        private void DgvDataListDt_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void btnQuery_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right-click toggles append mode; a Button raises Click only for the left
            // button. Red text means the next search appends, blue means it replaces.
            if (e.Button == MouseButtons.Right)
            {
                Isadd = !Isadd;
                if (Isadd)
                {
                    btnQuery.ForeColor = Color.Red;
                }
                else
                {
                    btnQuery.ForeColor = Color.Blue;
                }
            }
        }

        private void 用户自定义操作ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires a selection, then rebuilds TaskList from the checked rows and hands
                // that list to the edit dialog.
                if (TaskList.Count == 0)
                {
                    MessageBox.Show("未选择任何单据");
                    return;
                }
                var Mtsh = GetModelTaskList();
                var f = new FrmOrderUserPretreatmentEdit(TaskList);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                // Exceptions, including those rethrown by GetModelTaskList, are logged as JSON and
                // not shown to the user.
                FunLog.Error("自定义单据编辑", JsonConvert.SerializeObject(ex));
                return;
            }
        }

        private void 导出汇总到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default file name is the current date in yyyyMMdd followed by "未开汇总数据.xls".
            // NpoiHelper turns the summary grid into a DataTable and writes it to the chosen path.
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "保存文件";
            saveFileDialog1.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            saveFileDialog1.FileName = DateTime.Now.ToString("yyyyMMdd") + "未开汇总数据.xls";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var tableName = saveFileDialog1.FileName;
                var strError = "";
                var dt = NpoiHelper.DataGridViewToTable(DgvDataList, out strError);
                NpoiHelper.DataTableToExcel(dt, tableName);
            }
        }

        private void 导出明细到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same export for the detail grid, with "未开明细数据.xls" as the default file name suffix.
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "保存文件";
            saveFileDialog1.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            saveFileDialog1.FileName = DateTime.Now.ToString("yyyyMMdd") + "未开明细数据.xls";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var tableName = saveFileDialog1.FileName;
                var strError = "";
                var dt = NpoiHelper.DataGridViewToTable(DgvDataListDt, out strError);
                NpoiHelper.DataTableToExcel(dt, tableName);
            }
        }
    }
}
