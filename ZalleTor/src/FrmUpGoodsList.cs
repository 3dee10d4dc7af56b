/*
 * Shows goods page by page, filtered by code or name, manufacturer and a "not uploaded" flag, and
 * lets the user push rows to the invoice API and check their sync status. Load styles the grid,
 * sets page 1 and calls GetDataList. GetDataList reads the filter and paging text from the
 * controls, fetches on a background delegate, then returns to the UI thread to bind the grid and
 * update the page labels and buttons. The text of txtPageIndex and txtPageCount is the paging
 * state that every paging handler reads and rewrites before calling GetDataList. Row actions read
 * cells by column name, and the batch buttons repeat them for every row whose first-column
 * checkbox is ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor
{
    public partial class FrmUpGoodsList : Form
    {
        public FrmUpGoodsList()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the navigator passed in has already been built.
            Program.ReleaseMoveItems(GridViewNavigator);
        }

        /// <summary>
        /// 商品列表
        /// </summary>
        private List<ModelGoodsDoc> DataList { get; set; }

        /// <summary>
        /// 初次加载
        /// </summary>
        private void FrmUpGoodsList_Load(object sender, EventArgs e)
        {
            //设置表格行高度
            DgvDataList.RowTemplate.Height = 40;

            //设置表体内容居中
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //设置表头内容居中
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //设置表头颜色
            DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);

            // GetDataList parses this text as the page to request, so it must hold a valid page
            // before the first load; the designer default is "0".
            this.txtPageIndex.Text = "1";

            VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet gs = new VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet();
            gs.SetDgv(this);

            this.GetDataList();
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        protected void GetDataList()
        {
            int pageIndex;
            int pageSize;
            // Page size comes from the editable combo text, so typed input such as "abc" shows
            // this message and no query runs.
            if (!int.TryParse(this.txtPageIndex.Text, out pageIndex) || !int.TryParse(this.listPageSize.Text, out pageSize))
            {
                MessageBox.Show("页码和每页条数必须为整数");
                return;
            }
            // The filter values are copied here, on the UI thread, because the lambda below runs
            // on a worker thread and must not touch the controls.
            string goodsName = this.TxtGoodsName.Text;
            string manufacturer = this.TxtManufacturer.Text;
            bool UnUp = this.NoUp.Checked;

            ResultData<ModelGoodsDoc> resData = new ResultData<ModelGoodsDoc>();

            // The completion callback marshals through this.BeginInvoke, which needs a window
            // handle, so nothing is fetched before the form has one.
            if (!this.IsHandleCreated)
            {
                return;
            }

            System.Action action = () =>
            {
                resData = new BllGoods().GetGoodsListBll(goodsName, manufacturer, pageIndex, pageSize, UnUp);
                if (!(resData.Success))
                {
                    MessageBox.Show(resData.Message, "错误");
                }
                // A null list is replaced with an empty one, so a failed query still clears the
                // grid instead of leaving the previous page bound.
                if (resData.DataList == null)
                {
                    resData.DataList = new List<ModelGoodsDoc>();
                }
                this.DataList = resData.DataList;
            };

            // The callback runs on the worker thread once the fetch finishes; the UI work is
            // queued to the form's thread, and InvalidOperationException is swallowed for the case
            // where the handle is gone by then.
            action.BeginInvoke(asy =>
            {
                try
                {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    DgvDataList.DataSource = resData.DataList;
                    this.btnUpPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                    // From here on txtPageCount holds a bare number such as "5", which NextPage
                    // and LastPage parse with int.Parse.
                    this.txtPageCount.Text = resData.PageCount.ToString();
                    this.txtPageIndex.Text = pageIndex.ToString();
                    this.txtRecordCount.Text = "共" + resData.RecordCount.ToString() + "条";

                    this.btnNextPage.Enabled = true;
                    this.btnUpPage.Enabled = true;
                    this.btnFirstPage.Enabled = true;
                    this.btnLastPage.Enabled = true;

                    // Example: page 3 of 3 disables next and last; page 1 also disables previous
                    // and first. With PageCount 0 and page 1, only previous and first are
                    // disabled.
                    if (pageIndex == resData.PageCount)
                    {
                        this.btnNextPage.Enabled = false;
                        this.btnLastPage.Enabled = false;
                    }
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

        #region 分页操作

        /// <summary>
        /// 下一页
        /// </summary>
        protected void NextPage(object sender, EventArgs e)
        {
            // Both values are parsed strictly, so this depends on a completed load having written
            // numbers into the labels.
            int pageCount = int.Parse(this.txtPageCount.Text);
            int pageIndex = int.Parse(this.txtPageIndex.Text);

            if (pageIndex >= pageCount)
            {
                MessageBox.Show("该页面为尾页，无法继续翻页");
                return;
            }

            // Only the text changes here; GetDataList reads it back as the page to fetch.
            this.txtPageIndex.Text = ((int.Parse(this.txtPageIndex.Text)) + 1).ToString();

            this.GetDataList();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        protected void UpPage(object sender, EventArgs e)
        {
            int pageIndex = int.Parse(this.txtPageIndex.Text);
            if (pageIndex <= 1)
            {
                MessageBox.Show("该页面为首页，无法继续翻页");
                return;
            }

            this.txtPageIndex.Text = ((int.Parse(this.txtPageIndex.Text) - 1)).ToString();

            this.GetDataList();
        }

        /// <summary>
        /// 首页
        /// </summary>
        protected void FirstPage(object sender, EventArgs e)
        {
            this.txtPageIndex.Text = "1";

            this.GetDataList();
        }

        /// <summary>
        /// 尾页
        /// </summary>
        protected void LastPage(object sender, EventArgs e)
        {
            // Example: a page count of "7" makes the next request ask for page 7.
            this.txtPageIndex.Text = this.txtPageCount.Text;

            this.GetDataList();
        }

        #endregion

        private void DgvDataList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 给行头绘制序号
        /// </summary>
        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //当前页
            int pageIndex;
            // 每页总数
            int listPageSize;
            // Row numbering is skipped while either text box holds a non-integer, for example
            // while the user is typing.
            if (!int.TryParse(txtPageIndex.Text, out pageIndex) || !int.TryParse(this.listPageSize.Text, out listPageSize))
            {
                return;
            }
            using (SolidBrush b = new SolidBrush(DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Numbers continue across pages: page 3, page size 100, row index 0 gives 0 + 1 +
                // 2 × 100 = 201.
                var i = int.Parse(e.RowIndex.ToString(System.Globalization.CultureInfo.CurrentUICulture)) + 1 + (pageIndex - 1) * listPageSize;
                e.Graphics.DrawString(i.ToString(), e.InheritedRowStyle.Font, b,
                    e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        /// <summary>
        /// A new filter can return fewer pages, so the search always restarts at page 1.
        /// </summary>
        private void BtnQuery_Click(object sender, EventArgs e)
        {
            this.txtPageIndex.Text = "1";
            this.GetDataList();
        }

        private void BtnAddGoods_Click(object sender, EventArgs e)
        {
            this.txtPageIndex.Text = "1";
            this.GetDataList();
        }


        /// <summary>
        /// Acts on the row holding the cell cursor, not on the ticked checkboxes.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (this.DgvDataList.CurrentRow == null)
            {
                return;
            }
            Addgood(this.DgvDataList.CurrentRow.Index);
        }
        /// <summary>
        /// An empty cell read here is taken as an empty string.
        /// </summary>
        private void Addgood(int index)
        {
            DataGridViewRow r = this.DgvDataList.Rows[index];
            GoodsModel goods = new GoodsModel();
            goods.spmc = Convert.ToString(r.Cells["DgvcGoodsName"].Value).Trim();
            goods.bm = Convert.ToString(r.Cells["DgvcSpflbm"].Value).Trim();
            goods.ggxh = Convert.ToString(r.Cells["DgvcGoodsSpec"].Value).Trim();
            goods.dw = Convert.ToString(r.Cells["DgvcUnit"].Value).Trim();
            goods.dj = Convert.ToString(r.Cells["DgvcPrice"].Value).Trim();
            goods.sl = Convert.ToString(r.Cells["DgvcRate"].Value).Trim();
            // The comparison is on text, so only "0.00" yields "Y"; a rate shown as "0" or "0.0"
            // yields "N".
            goods.mslx = Convert.ToString(r.Cells["DgvcRate"].Value).Trim() == "0.00" ? "Y" : "N";
            goods.hsbz = "Y";
            // When the classification lookup returns no model, the null-conditional leaves jm
            // null.
            goods.jm = new BllOrderPretreatment().GetflbmName(goods.bm).DataModel?.Spflmc;

            // No status is written back here; the grid's status column changes only through
            // CheckStatus.
            new ApiInvoiceZy().AddGood(goods);

        }

        private void 查询同步状态ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.DgvDataList.CurrentRow == null)
            {
                return;
            }
            CheckStatus(this.DgvDataList.CurrentRow.Index);
        }
        private void CheckStatus(int index)
        {
            DataGridViewRow r = this.DgvDataList.Rows[index];
            string spflbm = Convert.ToString(r.Cells["DgvcSpflbm"].Value).Trim();
            string rate = Convert.ToString(r.Cells["DgvcRate"].Value).Trim();
            // The result is written into the grid as "1" or "0" and then read back from the cell
            // to be saved together with the hidden GoodsId.
            r.Cells["DgvcGoodStatus"].Value = new ApiInvoiceZy().Checkgood(spflbm, rate).Success ? "1" : "0";
            UpStatus(r.Cells["DgvcGoodsId"].Value.ToString(), r.Cells["DgvcGoodStatus"].Value.ToString());
        }
        /// <summary>
        /// 更新同步状态
        /// </summary>
        /// <param name="spid"></param>
        /// <param name="status"></param>
        private void UpStatus(string spid, string status)
        {
            var res = new BllOrderInvoice().SaveGoodStatus(spid, status);
            if (!res.Success)
            {
                // Each failure raises its own message box, so a batch run can show several in a
                // row.
                MessageBox.Show("商品" + spid + "状态保存失败:" + res.Message);
            }
        }

        /// <summary>
        /// Cells[0] is the "check" column, first in the grid's column list. A cell never ticked has
        /// a null value and is treated as unchecked, so it becomes ticked.
        /// </summary>
        private void BtnAll_Click(object sender, EventArgs e)
        {
            foreach(DataGridViewRow r in this.DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell cb = r.Cells[0] as DataGridViewCheckBoxCell;
                if(cb.Value!=null && (bool)cb.Value==true)
                {
                    cb.Value = false;
                }
                else
                {
                    cb.Value = true;
                }
            }
        }

        /// <summary>
        /// Checked rows are queried one after another on the UI thread, each calling the API and
        /// saving its status before the next.
        /// </summary>
        private void PLCX_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in this.DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell cb = r.Cells[0] as DataGridViewCheckBoxCell;
                if (cb.Value != null && (bool)cb.Value == true)
                {
                    CheckStatus(r.Index);
                }
            }
        }

        /// <summary>
        /// Each ticked row is sent with Addgood in grid order; sync status is not refreshed
        /// afterwards.
        /// </summary>
        private void PLTB_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in this.DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell cb = r.Cells[0] as DataGridViewCheckBoxCell;
                if (cb.Value != null && (bool)cb.Value == true)
                {
                    Addgood(r.Index);
                }
            }
        }

        private void FrmUpGoodsList_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
