/*
 * Shows failed automatic-invoicing tasks in a paged grid, filtered by a date range and a keyword,
 * and lets the user resubmit chosen orders. GetOrderList reads the filter, page number and page
 * size straight from the controls. It fetches one page on a background delegate, then moves back
 * to the UI thread to bind the grid and set the navigation buttons. The navigation and search
 * handlers only rewrite txtPageIndex and then call GetOrderList, so that text box is the paging
 * state they all share. Both reissue handlers send order numbers to AutomaticTaskReissue and
 * reload the current page when it succeeds.
 */
using ElsaVik;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZJBG.DataGridViewColumnOrderBy;

namespace ZalleTor
{
    public partial class FrmAutomaticFailed : Form
    {
        /// <summary>
        /// Holds the rows bound to DgvDataList for the current page. It is null until the first
        /// GetOrderList call, which first replaces it with an empty list and then with the fetched
        /// page.
        /// </summary>
        public List<ModelAutomaticInvoiceMt> TaskList;
        public FrmAutomaticFailed()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the navigator and its items must already
            // exist.
            Program.ReleaseMoveItems(BtnList);
        }
        private void FrmAutomaticFailed_Load(object sender, EventArgs e)
        {
            // Overrides the designer's row height of 30.
            DgvDataList.RowTemplate.Height = 40;
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
            DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            FrmGridSet frmGridSet = new FrmGridSet();
            frmGridSet.SetDgv(this);

            DateTime dateTime = DateTime.Now;
            // The start date defaults to the first day of the current month, so on the 17th it
            // shows the 1st of the same month. The end picker keeps its default value, which is
            // the current date.
            DateTime fridayInWeek = new DateTime(dateTime.Year, dateTime.Month, 1);
            txtStartDate.Text = fridayInWeek.ToString("yyyy-MM-dd");
        }
        protected void GetOrderList()
        {
            string startDate = txtStartDate.Value.ToString("yyyy-MM-dd");
            string endDate = txtEndDate.Value.ToString("yyyy-MM-dd");
            int pageIndex;
            int pageSize;
            // listPageSize is an editable combo box, so its text may not be a number.
            if (!int.TryParse(txtPageIndex.Text, out pageIndex) || !int.TryParse(listPageSize.Text, out pageSize))
            {
                MessageBox.Show("页码和每页条数必须为整数");
                return;
            }
            string valStr = txtSqlValue.Text;
            this.TaskList = new List<ModelAutomaticInvoiceMt>();
            ResultData<ModelAutomaticInvoiceMt> resData = new ResultData<ModelAutomaticInvoiceMt>();
            // Control.BeginInvoke below needs a window handle, so nothing is fetched before the
            // handle exists.
            if (!this.IsHandleCreated) { return; }
            // The query runs on a thread-pool thread through Delegate.BeginInvoke. Its completion
            // callback also runs off the UI thread, which is why the grid update is marshalled
            // back with the form's BeginInvoke. resData is shared between the two lambdas through
            // the closure.
            new Action(() =>
            {
                resData = new BllAutomaticInvoice().GetModelAutomaticInvoiceFailedBll(startDate, endDate, valStr, pageIndex, pageSize);
            }).BeginInvoke((asy) =>
            {
                // Control.BeginInvoke throws InvalidOperationException when the handle is gone,
                // for example if the form closed during the fetch; that result is then dropped.
                try
                {
                BeginInvoke(new MethodInvoker(() =>
                {
                    // On failure the grid keeps its previous DataSource, even though TaskList was
                    // already reset.
                    if (!resData.Success)
                    {
                        MessageBox.Show(resData.Message);
                        return;
                    }
                    this.TaskList = resData.DataList;
                    if (TaskList == null)
                    {
                        TaskList = new List<ModelAutomaticInvoiceMt>();
                    }
                    DgvDataList.DataSource = TaskList;
                    btnUpPage.Enabled = true;
                    btnNextPage.Enabled = true;
                    // Only the bare number is written here, replacing the designer text "/ 1".
                    // NextPage parses this text as an integer.
                    txtPageCount.Text = resData.PageCount.ToString();
                    txtPageIndex.Text = pageIndex.ToString();
                    txtRecordCount.Text = "共" + resData.RecordCount.ToString() + "条";
                    btnNextPage.Enabled = true;
                    btnUpPage.Enabled = true;
                    btnFirstPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    // Example: on page 3 of 3, next and last are disabled; on page 1, previous and
                    // first are disabled. If PageCount is 0 and the index is 1, next stays
                    // enabled, and the guard in NextPage then shows its message.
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
        protected void NextPage(object sender, EventArgs e)
        {
            int pageCount = int.Parse(txtPageCount.Text);
            int pageIndex = int.Parse(txtPageIndex.Text);
            if (pageIndex >= pageCount)
            {
                MessageBox.Show("该页面为尾页，无法继续翻页");
                return;
            }
            // The new index is written before the reload because GetOrderList reads the page from
            // this text box.
            txtPageIndex.Text = (pageIndex + 1).ToString();
            this.GetOrderList();
        }
        protected void UpPage(object sender, EventArgs e)
        {
            int pageIndex = int.Parse(txtPageIndex.Text);
            if (pageIndex <= 1)
            {
                MessageBox.Show("该页面为首页，无法继续翻页");
                return;
            }
            txtPageIndex.Text = (pageIndex - 1).ToString();
            this.GetOrderList();
        }
        protected void FirstPage(object sender, EventArgs e)
        {
            txtPageIndex.Text = "1";
            this.GetOrderList();
        }
        protected void LastPage(object sender, EventArgs e)
        {
            // Jumps to the page count that the last GetOrderList wrote.
            txtPageIndex.Text = this.txtPageCount.Text;
            this.GetOrderList();
        }

        private void BtnQueryOrder_Click(object sender, EventArgs e)
        {
            // A new search restarts at page 1, so it cannot open on a page past the end of the new
            // result.
            txtPageIndex.Text = "1";
            this.GetOrderList();
        }

        private void BtnOrderReissue_Click(object sender, EventArgs e)
        {
            // CurrentCell points at the right-clicked row, because DgvDataList_CellMouseDown sets
            // it before the menu opens.
            int RowIndex = DgvDataList.CurrentCell.RowIndex;
            string OrderNo = DgvDataList.Rows[RowIndex].Cells["DgvcOrderNo"].Value.ToString(); // 单据编号
            if (string.IsNullOrWhiteSpace(OrderNo))
            {
                MessageBox.Show("请选择单据", "提示");
                return;
            }
            List<string> OrderNoList = new List<string>();
            OrderNoList.Add(OrderNo);
            // This call runs synchronously on the UI thread, unlike the fetch in GetOrderList.
            ResultData<string> resData = new BllAutomaticInvoice().AutomaticTaskReissue(OrderNoList);
            MessageBox.Show(resData.Message, "提示");
            if (resData.Success)
            {
                GetOrderList();
            }
        }

        private void BtnOrderReissueList_Click(object sender, EventArgs e)
        {
            if (DgvDataList.Rows.Count == 0)
            {
                return;
            }
            List<string> orderNoList = new List<string>();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                // EditedFormattedValue also counts a checkbox that was just ticked while its cell
                // is still in edit mode.
                if (((bool)DgvDataList.Rows[i].Cells[0].EditedFormattedValue))
                {
                    orderNoList.Add(DgvDataList.Rows[i].Cells["DgvcOrderNo"].Value.ToString());
                }
            }
            if (orderNoList == null || orderNoList.Count == 0)
            {
                MessageBox.Show("请选择单据", "提示");
                return;
            }
            ResultData<string> resData = new BllAutomaticInvoice().AutomaticTaskReissue(orderNoList);
            MessageBox.Show(resData.Message, "提示");
            if (resData.Success)
            {
                GetOrderList();
            }
        }

        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int PageIndex;
            int PageSize;
            if (!int.TryParse(txtPageIndex.Text, out PageIndex) || !int.TryParse(listPageSize.Text, out PageSize))
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(this.DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // The row number continues across pages: index 0 on page 3 with 50 rows per page
                // draws 0 + 1 + 2*50 = 101 in the row header.
                int rowIDX = int.Parse(e.RowIndex.ToString(System.Globalization.CultureInfo.CurrentUICulture)) + 1 + (PageIndex - 1) * PageSize;
                e.Graphics.DrawString(
                    rowIDX.ToString(), e.InheritedRowStyle.Font,
                    brush, e.RowBounds.Location.X + 20,
                    e.RowBounds.Location.Y + 4);
            }
        }

        private void DgvDataList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for the column header, so those clicks open no menu.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // 如果当前行没有被选中，则设置为选中状态
                if (!DgvDataList.Rows[e.RowIndex].Selected)
                {
                    DgvDataList.ClearSelection();
                    DgvDataList.Rows[e.RowIndex].Selected = true;
                }

                // 只有一行被选中时，将当前单元格设为右键点击的单元格
                if (DgvDataList.SelectedRows.Count == 1)
                {
                    // ColumnIndex is -1 when the row header is clicked, so column 0 is used
                    // instead.
                    DgvDataList.CurrentCell = DgvDataList.Rows[e.RowIndex].Cells[e.ColumnIndex >= 0 ? e.ColumnIndex : 0];
                }

                // 显示右键菜单
                GridViewContextMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Inverts the selection column on every row. A null value counts as unchecked, so it
        /// becomes checked. This reads Value, not the edited value, so a cell still being edited is
        /// judged by its last committed state.
        /// </summary>
        private void BtnAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell CheckBoxCell = Row.Cells[0] as DataGridViewCheckBoxCell;
                if (CheckBoxCell.Value != null && (bool)CheckBoxCell.Value)
                {
                    CheckBoxCell.Value = false;
                }
                else
                {
                    CheckBoxCell.Value = true;
                }
            }
        }

        private void FrmAutomaticFailed_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
