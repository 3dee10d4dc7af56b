/*
 * Queries input invoices for a date range and keyword in pages and shows them in DgvDataList;
 * clicking a row loads that invoice's line items into DgvDataListDt. The paging buttons and the
 * search button each set txtPageIndex and then call GetOrderList, which reads the page number back
 * from that box. Print and download gather invoice-number-to-file-link pairs from checked rows, or
 * from the current row, into the shared taskDic and hand it to fIleHelper. GetTaskType empties
 * taskDic, so it has to run before any pairs are added. Both grids can also be exported to an
 * Excel file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using ElsaVik;
using ZalleTorModel;
using VELNEVIA.DataGridViewColumnOrderBy;
using static ElsaVik.BllOrderInvoice;

namespace ZalleTor
{
    public partial class FrmOrderJXInvoiced : Form
    {
        #region 变量
        private int Count;
        private decimal amount;//总金额
        private decimal tax; //总税额
        private decimal taxAmount; //合计金额
        bool IsAll = false;

        /// <summary>
        /// 发票数据
        /// </summary>
        private List<ModelOrderInvoice> DataList = new List<ModelOrderInvoice>();
        /// <summary>
        /// 单据数据
        /// </summary>
        private List<TableOrderPretreatmentDt> Dt = new List<TableOrderPretreatmentDt>();
        /// <summary>
        /// 单据红冲关系
        /// </summary>
        private List<TableOrderRelationship> Rt = new List<TableOrderRelationship>();
        /// <summary>
        /// Maps invoice number to file link for one print or download batch. Dictionary.Add throws
        /// ArgumentException on a repeated invoice number. The row loops catch that and report the
        /// row.
        /// </summary>
        private Dictionary<string, string> taskDic = new Dictionary<string, string>();
        private bool IsLoadMx = true;
        #endregion
        #region 构造函数

        public FrmOrderJXInvoiced()
        {
            // BtnOrderQuery is created inside InitializeComponent, so it must run before the
            // navigator is passed on.
            InitializeComponent();
            Program.ReleaseMoveItems(BtnOrderQuery);
        }
        #endregion
        private void FrmOrderInvoiced_Load(object sender, EventArgs e)
        {
            #region 发票

            // Replaces the designer row height of 30 with 40 for rows created after this point.
            DgvDataList.RowTemplate.Height = 40;
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            this.DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            // Starts paging at 1 so the first search and the row-number arithmetic have a valid
            // page.
            txtPageIndex.Text = "1";

            new FrmGridSet().SetDgv(this);
            #endregion



            #region 单据
            DgvDataListDt.RowTemplate.Height = 24;
            DgvDataListDt.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataListDt.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataListDt.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            this.DgvDataListDt.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            FrmGridSet.SetColumnIndex(DgvDataListDt, "OrderJXInvoicedMX", true);
            #endregion
            DateTime date = DateTime.Now;
            // Any day of the current month gives day 1 of that month, so the default start covers
            // the month so far. The end date keeps the picker's default.
            DateTime date2 = new DateTime(date.Year, date.Month, 1);
            this.txtStartDate.Text = date2.ToString("yyyy-MM-dd");

            LoadSplit();
            jdt.Visible = false;
        }
        /// <summary>
        /// 使用拖拽条，设置比例
        /// </summary>
        private void LoadSplit()
        {
            // The cast truncates. With the designer height of 895, the filter area gets
            // (int)134.25 = 134 pixels. The inner splitter gets half of its container, for example
            // 692 * 0.5 = 346.
            this.splitContainer1.SplitterDistance = (int)(this.splitContainer1.Height * 0.15);
            this.splitContainer2.SplitterDistance = (int)(this.splitContainer2.Height * 0.5);
        }
        #region 订单
        /// <summary>
        /// 界面查询订单
        /// </summary>
        protected void GetOrderList()
        {
            string valStr = valstr.Text;
            // Time suffixes make the range whole days on both ends: from 00:00:00 on the start day
            // to 23:59:59 on the end day.
            string startDate = txtStartDate.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            string endDate = txtEndDate.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            // Both boxes must hold integers or no query starts. The page-size box starts at
            // "1000", which is not one of its drop-down items.
            int pageIndex;
            int pageSize;
            if (!int.TryParse(txtPageIndex.Text, out pageIndex) || !int.TryParse(listPageSize.Text, out pageSize))
            {
                MessageBox.Show("页码和每页条数必须为整数");
                return;
            }
            // Starts as an empty result, so the UI callback always has an object to read, even if
            // the query assigned nothing.
            ResultData<ModelOrderPretreatmentJxMt> resData = new ResultData<ModelOrderPretreatmentJxMt>();
            // Control.BeginInvoke needs a window handle. Without one, the result could not be
            // posted back, so no query starts.
            if (this.IsHandleCreated == false)
            {
                return;
            }
            // Runs on a thread-pool thread through the delegate's BeginInvoke. The server call
            // therefore does not block the UI, and the grid is not touched here.
            Action dele = () =>
            {
                resData = new BllOrderInvoice().GetModelJxInvoice(startDate, endDate, valStr, pageIndex, pageSize);
                if (resData.Success == false)
                {
                    MessageBox.Show(resData.Message, "错误");
                }
                var dataList = resData.DataList;
            };
            // This callback also runs off the UI thread after the query finishes. It posts all
            // grid and navigator updates to the form's thread with this.BeginInvoke.
            dele.BeginInvoke((IAsyncResult asy) =>
            {
                try
                {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    //绑定数据
                    if (resData.DataList == null)
                    {
                        // A null list becomes an empty one, so the grid binds to zero rows instead
                        // of failing.
                        resData.DataList = new List<ModelOrderPretreatmentJxMt>();
                    }
                    this.DgvDataList.DataSource = new List<ModelOrderPretreatmentJxMt>();
                    this.DgvDataList.DataSource = new SortHelper.SortableBindingList<ModelOrderPretreatmentJxMt>(resData.DataList);


                    //加载分页
                    this.btnUpPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                    // Writes a plain integer. NextPage and LastPage later parse or copy this
                    // label, so it must stay numeric.
                    this.txtPageCount.Text = resData.PageCount.ToString();
                    // Echoes the page that was actually requested, so the box matches the rows
                    // shown.
                    this.txtPageIndex.Text = pageIndex.ToString();
                    this.txtRecordCount.Text = "共" + resData.RecordCount.ToString() + "条";
                    this.btnNextPage.Enabled = true;
                    this.btnUpPage.Enabled = true;
                    this.btnFirstPage.Enabled = true;
                    this.btnLastPage.Enabled = true;
                    //尾页判断
                    if (pageIndex == resData.PageCount)
                    {
                        this.btnNextPage.Enabled = false;
                        this.btnLastPage.Enabled = false;
                    }
                    //首页判断
                    if (pageIndex <= 1)
                    {
                        this.btnUpPage.Enabled = false;
                        this.btnFirstPage.Enabled = false;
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
            // Both labels must hold integers, otherwise int.Parse throws. GetOrderList fills them
            // after each query.
            int txtPageCount1 = int.Parse(txtPageCount.Text);
            int txtPageIndex1 = int.Parse(txtPageIndex.Text);
            if (txtPageIndex1 >= txtPageCount1)
            {
                MessageBox.Show("该页面为尾页，无法继续翻页");
                return;
            }
            // For example, page 2 of 5 becomes 3, and the query reloads with that page.
            txtPageIndex.Text = (txtPageIndex1 + 1).ToString();
            this.GetOrderList();
        }
        /// <summary>
        /// 上一页
        /// </summary>
        protected void UpPage(object sender, EventArgs e)
        {
            int txtPageIndex1 = int.Parse(txtPageIndex.Text);
            if (txtPageIndex1 <= 1)
            {
                MessageBox.Show("该页面为首页，无法继续翻页");
                return;
            }
            txtPageIndex.Text = (txtPageIndex1 - 1).ToString();
            this.GetOrderList();
        }
        /// <summary>
        /// 首页
        /// </summary>
        protected void FirstPage(object sender, EventArgs e)
        {
            txtPageIndex.Text = "1";
            this.GetOrderList();
        }
        /// <summary>
        /// 尾页
        /// </summary>
        protected void LastPage(object sender, EventArgs e)
        {
            // Copies the page count written by the last query, so this jumps to the last known
            // page.
            txtPageIndex.Text = this.txtPageCount.Text;
            this.GetOrderList();
        }

        /// <summary>
        /// 行号
        /// </summary>
        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int pageindex;
            int pagesize;
            // Skips drawing when either box does not hold a number, rather than drawing a wrong
            // row number.
            if (!int.TryParse(this.txtPageIndex.Text, out pageindex) || !int.TryParse(this.listPageSize.Text, out pagesize))
            {
                return;
            }

            //e.RowIndex是从0开始的,代表第0行
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;
            using (SolidBrush b = new SolidBrush(this.DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Numbers rows across pages. Row index 0 on page 3 with 50 per page gives 0 + 1 +
                // 2 * 50 = 101.
                int x = int.Parse(e.RowIndex.ToString(ci)) + 1 + (pageindex - 1) * pagesize;
                // Draws the number inside the row header, offset 20 pixels right and 4 down from
                // the row's top-left corner.
                e.Graphics.DrawString(x.ToString(), e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }

        }

        private void DgvDataList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void DgvDataList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btnQueryOrder_Click(object sender, EventArgs e)
        {

            // A new search always starts from page 1, since the previous page number may exceed
            // the new result's page count. The form's AcceptButton routes Enter here too.
            txtPageIndex.Text = "1";
            this.GetOrderList();
        }

        #endregion 订单

        #region 订单排序

        /// <summary>
        /// 列排序顺序
        /// </summary>
        public ModelColumnHeader ModelColumnHeader { get; set; }
        /// <summary>
        /// 列表点击排序事件
        /// </summary>
        private void DgvDataList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //排序
            var col = DgvDataList.Columns[e.ColumnIndex];
            // Clicking a different column resets the tracked direction to ascending.
            if (ModelColumnHeader == null || ModelColumnHeader.ColumnName != col.Name)
            {
                ModelColumnHeader = new ModelColumnHeader()
                {
                    ColumnName = col.Name,
                    ListSortColor = ListSortDirection.Ascending
                };
            }
            // The first click on a column, or a click while the grid is unsorted or sorted by
            // another column, sorts ascending. The tracked direction is not toggled on that click.
            if (DgvDataList.SortOrder == SortOrder.None || DgvDataList.SortedColumn != col)
            {
                DgvDataList.Sort(col, ListSortDirection.Ascending);
            }
            else
            {
                // Repeat clicks on the sorted column alternate. For example, the second click on a
                // column gives descending and the third gives ascending.
                if (ModelColumnHeader.ListSortColor == ListSortDirection.Ascending)
                {
                    ModelColumnHeader.ListSortColor = ListSortDirection.Descending;
                }
                else
                {
                    ModelColumnHeader.ListSortColor = ListSortDirection.Ascending;
                }

                DgvDataList.Sort(col, ModelColumnHeader.ListSortColor);
            }
        }


        #endregion 订单排序

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="fphm"></param>
        private void GetMx(string fphm)
        {

            // Runs synchronously on the UI thread, so the form waits for the detail query.
            var resultData = new BllOrderInvoice().GetModelJxMX(fphm);
            if (resultData.Success == false)
            {
                // After an error the method still rebinds, so the detail grid ends up empty rather
                // than showing the previous invoice's lines.
                MessageBox.Show(resultData.Message, "错误");
            }
            if (resultData.DataList == null)
            {
                resultData.DataList = new List<ModelOrderPretreatmentJxDt>();
            }

            DgvDataListDt.DataSource = new List<ModelOrderPretreatmentJxDt>();
            DgvDataListDt.DataSource = new SortHelper.SortableBindingList<ModelOrderPretreatmentJxDt>(resultData.DataList);
            // Prevents the blank new-row placeholder from appearing under the bound lines.
            DgvDataListDt.AllowUserToAddRows = false;
            DgvDataListDt.Refresh();

        }
        /// <summary>
        /// 关键字展示明细
        /// </summary>
        private void DgvDataList_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (DgvDataList.CurrentRow == null || DgvDataList.CurrentRow.Index < 0)
            {
                return;
            }
            // Reads from the current row, not from the event's row index. A null cell value would
            // make ToString throw.
            var fphm = DgvDataList.Rows[DgvDataList.CurrentRow.Index].Cells["Dgvcfphm"].Value.ToString();
            this.GetMx(fphm);
        }
        /// <summary>
        /// 设置dgv列
        /// </summary>
        private void SetHzDgv_Click(object sender, EventArgs e)
        {
            FrmGridSet frm = new FrmGridSet();
            frm.dgvModel = DgvDataList;
            // The settings key joins form name and grid name, for example
            // FrmOrderJXInvoiced_DgvDataList. The same key is reapplied after OK.
            frm.DgvName = this.Name + "_" + DgvDataList.Name;
            frm.ShowDialog();
            // The layout is reapplied only after OK. A cancelled dialog leaves the grid as it was.
            if (frm.DialogResult == DialogResult.OK)
            {
                FrmGridSet.SetColumnIndex(DgvDataList, this.Name + "_" + DgvDataList.Name, true);
            }


        }
        private void SetMxDGV_Click(object sender, EventArgs e)
        {
            var frm = new FrmGridSet();
            frm.dgvModel = DgvDataListDt;
            // Uses the same naming rule as the summary grid, here giving
            // FrmOrderJXInvoiced_DgvDataListDt.
            frm.DgvName = this.Name + "_" + DgvDataListDt.Name;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                FrmGridSet.SetColumnIndex(DgvDataListDt, this.Name + "_" + DgvDataListDt.Name, true);
            }
        }

        private void FrmOrderJXInvoiced_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            var RowCount = DgvDataList.Rows.Count;
            // Must come before the loop: it commits the pending cell edit and empties taskDic, so
            // only this click's rows are sent.
            var type = this.GetTaskType();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                // Cells[0] is the Check column, first in the designer's column list.
                // EditedFormattedValue also sees a tick that has not been committed yet.
                if (((DataGridViewCheckBoxCell)DgvDataList.Rows[i].Cells[0]).EditedFormattedValue.Equals(true))
                {
                    try
                    {
                        var fphm = DgvDataList.Rows[i].Cells["DgvcFphm"].Value.ToString().Trim();
                        var url = DgvDataList.Rows[i].Cells[type].Value.ToString().Trim();
                        if (fphm == null || fphm == "")
                        {
                            MessageBox.Show(string.Format("第{0}行发票号码为空", i + 1));
                            // Break stops scanning later rows, but pairs already added are still
                            // sent. For example, with rows 1 and 3 checked and row 3's link empty,
                            // row 1 is still printed.
                            break;
                        }
                        if (url == null || url == "")
                        {
                            MessageBox.Show(string.Format("第{0}行{1}列为空", i + 1, type));
                            break;
                        }
                        // A repeated invoice number throws here. The catch below reports that row
                        // and the loop moves on.
                        taskDic.Add(fphm, url);
                    }
                    catch (Exception ex)
                    {
                        // Also catches a null invoice-number or link cell, whose ToString throws
                        // before the empty checks are reached.
                        MessageBox.Show(string.Format("第{0}行数据有误!!!请检查数据,报错信息:{1}", i + 1, ex.Message));
                        FunLog.Error("GetModelTaskList", ex.Message);
                    }
                }
            }
            // "打印" both selects the print path and enables the print-status update in fIleHelper.
            this.fIleHelper("打印");
        }
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            var RowCount = DgvDataList.Rows.Count;
            var type = this.GetTaskType();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                if (((DataGridViewCheckBoxCell)DgvDataList.Rows[i].Cells[0]).EditedFormattedValue.Equals(true))
                {
                    try
                    {
                        var fphm = DgvDataList.Rows[i].Cells["DgvcFphm"].Value.ToString().Trim();
                        // The link column is chosen by GetTaskType from the configured file type.
                        var url = DgvDataList.Rows[i].Cells[type].Value.ToString().Trim();
                        if (fphm == null || fphm == "")
                        {
                            MessageBox.Show(string.Format("第{0}行发票号码为空", i + 1));
                            break;
                        }
                        if (url == null || url == "")
                        {
                            MessageBox.Show(string.Format("第{0}行{1}列为空", i + 1, type));
                            break;
                        }
                        taskDic.Add(fphm, url);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("第{0}行数据有误!!!请检查数据,报错信息:{1}", i + 1, ex.Message));
                        FunLog.Error("GetModelTaskList", ex.Message);
                    }
                }
            }
            // "导出" downloads only. fIleHelper updates print status for "打印" alone.
            this.fIleHelper("导出");
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="Type"></param>
        private void fIleHelper(string Type)
        {
            // An empty batch stops here with a message, which also covers every checked row
            // failing validation.
            if (taskDic == null || taskDic.Count == 0)
            {
                MessageBox.Show("没获取到任何数据,请检查");
                return;
            }
            // Passes the whole batch, along with the action word, to the download helper.
            var rs = new FunFiles().FunJXFileDownload(this.taskDic, Type);
            // Print status is recorded only when the download succeeded and the action was
            // printing. A download never changes it.
            if (rs.Success && Type == "打印")
            {
                new BllOrderInvoice().UpPrintStatus(this.taskDic);
               
            }
            // The helper's message is shown whether it succeeded or failed.
            MessageBox.Show(rs.Message);
        }
        /// <summary>
        /// 获取文件链接所在列名
        /// </summary>
        private string GetTaskType()
        {
            // Commits an in-progress checkbox edit and resets taskDic before a new batch is
            // gathered.
            DgvDataList.EndEdit();
            this.taskDic.Clear();
            var type = ModelDataParameter.BaseDataSetup.PrintSetup.FileType;//设置的类型
            // Maps the configured file type to the grid column holding that link. Any other value,
            // including an empty one, falls back to the PDF column.
            switch (type)
            {
                case "PDF":
                    type = "Dgvcpdfurl";
                    break;
                case "OFD":
                    type = "Dgvcofdurl";
                    break;
                case "XML":
                    type = "Dgvcxmlurl";
                    break;
                default:
                    type = "Dgvcpdfurl";
                    break;
            }
            return type;
        }

        private void 打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentRow != null && DgvDataList.CurrentRow.Index > -1)
            {
                // Clears taskDic first, so the batch holds just this row.
                var type = this.GetTaskType();
                try
                {
                    var fphm = DgvDataList.CurrentRow.Cells["DgvcFphm"].Value.ToString().Trim();
                    var url = DgvDataList.CurrentRow.Cells[type].Value.ToString().Trim();
                    if (fphm == null || fphm == "")
                    {
                        MessageBox.Show("当前行发票号码为空");
                        // Returning here leaves taskDic empty, so nothing is sent.
                        return;
                    }
                    if (url == null || url == "")
                    {
                        MessageBox.Show("当前行" + type + "列为空");
                        return;
                    }
                    // Only one pair goes in, so the repeated-key throw from Add cannot happen
                    // here.
                    this.taskDic.Add(fphm, url);
                    fIleHelper("打印");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("当前行数据有误!!!请检查数据,报错信息:" + ex.Message);
                    FunLog.Error("GetModelTaskList", ex.Message);
                }

            }
        }

        private void 下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentRow != null && DgvDataList.CurrentRow.Index > -1)
            {
                // Same single-row flow as the print menu item, but the action word skips the
                // print-status update.
                var type = this.GetTaskType();
                try
                {
                    var fphm = DgvDataList.CurrentRow.Cells["DgvcFphm"].Value.ToString().Trim();
                    var url = DgvDataList.CurrentRow.Cells[type].Value.ToString().Trim();
                    if (fphm == null || fphm == "")
                    {
                        MessageBox.Show("当前行发票号码为空");
                        return;
                    }
                    if (url == null || url == "")
                    {
                        MessageBox.Show("当前行" + type + "列为空");
                        return;
                    }
                    this.taskDic.Add(fphm, url);
                    fIleHelper("导出");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("当前行数据有误!!!请检查数据,报错信息:" + ex.Message);
                    FunLog.Error("GetModelTaskList", ex.Message);
                }

            }
        }

        private void 预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("开发中!");
        }
        /// <summary>
        /// 全选
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The button's own text holds the toggle state. It flips between "全选" and "取消全选" after
            // each pass over the rows.
            if (this.GetAll.Text == "全选")
            {
                foreach (DataGridViewRow row in DgvDataList.Rows)
                {
                    var cell = row.Cells["Check"] as DataGridViewCheckBoxCell;
                    // Writes the cell value directly for every loaded row, including rows on the
                    // current page only, since the grid holds one page.
                    cell.Value = true;
                }
                this.GetAll.Text = "取消全选";
            }
            else
            {
                foreach (DataGridViewRow row in DgvDataList.Rows)
                {
                    var cell = row.Cells["Check"] as DataGridViewCheckBoxCell;
                    cell.Value = false;
                }
                this.GetAll.Text = "全选";
            }
        }

        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {

            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            //设置标题 
            sfd.Title = "保存文件";

            //设置文件类型 
            sfd.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";

            // The default name is today's date as yyyyMMdd followed by a fixed suffix. The user
            // can still pick .xlsx or another name.
            sfd.FileName = System.DateTime.Now.ToString("yyyyMMdd") + "进项汇总数据.xls";//设定默认的文件名

            //点了保存按钮进入 
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string path = sfd.FileName;
                var error = "";
                // Converts the summary grid to a DataTable first, then writes that table to the
                // chosen path.
                var Datatable = NpoiHelper.DataGridViewToTable(DgvDataList, out error);
                NpoiHelper.DataTableToExcel(Datatable, path);
            }

        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            //设置标题 
            sfd.Title = "保存文件";

            //设置文件类型 
            sfd.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";

            // Same flow as the summary export, but it reads the detail grid, which holds only the
            // lines of the last clicked invoice.
            sfd.FileName = System.DateTime.Now.ToString("yyyyMMdd") + "进项明细数据.xls";//设定默认的文件名

            //点了保存按钮进入 
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string path = sfd.FileName;
                var error = "";
                var Datatable = NpoiHelper.DataGridViewToTable(DgvDataListDt, out error);
                NpoiHelper.DataTableToExcel(Datatable, path);
            }
        }
    }
}
