/*
 * Lists pretreatment orders one page at a time, filtered by a date range and a search text, and
 * lets the user tick rows to build a combined view of their detail lines and relationship rows in
 * the two lower grids, with running totals shown in the toolbar label. GetPretreatmentOrderList
 * runs the business query on a background delegate and posts the grid update back to the UI
 * thread, and every load also clears the ticked-detail lists and totals through RemoveMsg. A tick
 * flows through CurrentCellDirtyStateChanged, which commits the checkbox edit, then
 * CellValueChanged, which calls GetMxToDgv (AddMx or DelMx) and SetMsg. Batch invoicing walks the
 * ticked rows, appending per-order failures to the shared msgs text, and shows that text once at
 * the end. Context-menu actions work on the row of the current cell and reload the list
 * afterwards.
 */
using ElsaVik;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VELNEVIA.DataGridViewColumnOrderBy;
using DataGridView = System.Windows.Forms.DataGridView;
using Newtonsoft.Json;

namespace ZalleTor
{
    public partial class FrmOrderPretreatment : Form
    {

        /// <summary>
        /// Running count and sums of the ticked rows, changed only by SetMsg and reset by
        /// RemoveMsg. They are adjusted up and down rather than recomputed, so they match the grid
        /// only while every tick change passes through SetMsg exactly once.
        /// </summary>
        int Count;
        decimal amount;
        decimal tax;
        decimal taxAmount;

        /// <summary>
        /// Holds the list most recently bound to the summary grid; it is replaced on each page
        /// load.
        /// </summary>
        public List<TableOrderPretreatmentMt> dts = new List<TableOrderPretreatmentMt>();

        /// <summary>
        /// Detail lines of all currently ticked orders, appended by AddMx and filtered by DelMx.
        /// Unlike Rt, entries are not checked for duplicates.
        /// </summary>
        List<TableOrderPretreatmentDt> Dt = new List<TableOrderPretreatmentDt>();
        /// <summary>
        /// Relationship rows of the ticked orders, kept unique by the trimmed pair of Fpqqlsh and
        /// OrderNo.
        /// </summary>
        List<TableOrderRelationship> Rt = new List<TableOrderRelationship>();

        /// <summary>
        /// Each of these lists is passed to FunCheckColumn.CheckView together with its own grid
        /// right after that grid is rebound: MtNames with the summary grid, DtNames with the detail
        /// grid, RtNames with the relationship grid.
        /// </summary>
        List<string> MtNames = new List<string>() { "Fpqqlsh", "FpType", "AddTime", "BusinessCode", "Ghdwmch", "Amount", "Tax", "TaxAmount", "Fplxdm", "BusinessId", "KpType", "Status", "OrderType" };
        List<string> DtNames = new List<string>() { "SortId", "Spflbm", "Fphxz", "GoodsCode", "GoodsName", "GoodsSpec", "Unit", "Num", "Price", "Pihao", "TaxPrice", "Amount", "TaxAmount", "Rate", "Tax", "GoodsId", "KpType" };
        List<string> RtNames = new List<string>() { "Fpqqlsh", "OrderNo", "Status", "AddTime", "Lastmodifytime", "KpType" };

        /// <summary>
        /// Collects one "Fpqqlsh:message" line per failed order during a batch run; BTNPLKP_Click
        /// empties it before the loop, and PLKP and the loop append to it.
        /// </summary>
        string msgs = "";

        public FrmOrderPretreatment()
        {
            InitializeComponent();
            // These helpers receive the navigator and the summary grid, so they must run after
            // InitializeComponent has created those controls.
            Program.ReleaseMoveItems(BtnOrderPretreatment);
            Program.CommitCheckOnClick(DgvDataList);
        }
        private void FrmOrderPretreatment_Load(object sender, EventArgs e)
        {
            // The row template only affects rows created after this point, so raising it to 40
            // here applies to every row the later data binding creates.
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


            DgvDataListRt.RowTemplate.Height = 40;
            DgvDataListRt.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataListRt.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataListRt.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            DgvDataListRt.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);

            DateTime now = DateTime.Now;
            // The start picker moves to the first day of the current month, so if today is the
            // 17th, the range runs from the 1st to the end picker's value.
            DateTime firstDayOfCurrentMonth = new DateTime(now.Year, now.Month, 1);

            txtStartDate.Text = firstDayOfCurrentMonth.ToString("yyyy-MM-dd");
            GetPretreatmentOrderList();

            LoadSplit();
            // Column 0 is the checkbox column; freezing it keeps it visible while the wide summary
            // grid is scrolled horizontally.
            DgvDataList.Columns[0].Frozen = true;

            FrmGridSet gridSet = new FrmGridSet();
            gridSet.SetDgv(this);
        }

        private void LoadSplit()
        {
            // Splitter positions are fractions of the current size: with a 600-pixel-high form the
            // filter area gets 120 pixels, the remaining area is split in half between summary and
            // details, and the detail grid takes 70% of the lower width.
            splitContainer1.SplitterDistance = (int)(splitContainer1.Height * 0.2);
            splitContainer2.SplitterDistance = (int)(splitContainer2.Height * 0.5);
            splitContainer3.SplitterDistance = (int)(splitContainer3.Width * 0.7);
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        protected void GetPretreatmentOrderList()
        {
            // Both dates are widened to whole days, so picking the same day for start and end
            // covers that day from 00:00:00 through 23:59:59.
            string startDate = txtStartDate.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            string endDate = txtEndDate.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            // Page index and page size must be integer text; no query starts otherwise.
            int pageIndex;
            int pageSize;
            // If either value is not an integer, the method stops before RemoveMsg, so the current
            // selection and totals stay as they were.
            if (!int.TryParse(txtPageIndex.Text, out pageIndex) || !int.TryParse(listPageSize.Text, out pageSize))
            {
                MessageBox.Show("页码和每页条数必须为整数");
                return;
            }
            // The search text is read here on the UI thread so the background delegate does not
            // need to touch any control.
            string valStr = txtSqlValue.Text;

            // Rebinding the grid drops every checkbox state, so the ticked-detail lists and totals
            // are cleared first to stay consistent with it.
            RemoveMsg();
            ResultData<TableOrderPretreatmentMt> resData = new ResultData<TableOrderPretreatmentMt>();

            // Control.BeginInvoke needs a window handle; without one the posted update could not
            // run, so no query is started.
            if (!this.IsHandleCreated)
                return;

            // Runs on a thread-pool thread through the delegate's BeginInvoke; resData is shared
            // with the completion callback, which reads it only after this body has finished.
            Action action = (() =>
            {
                resData = new BllOrderPretreatment().GetOrderPretreatmentListBll(pageIndex, pageSize, startDate, endDate, valStr);

                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message, "错误");
                }
                // A null or empty result becomes an empty list, so the binding below always
                // receives a list and the grid shows zero rows.
                if (resData.DataList == null || resData.DataList.Count == 0)
                {
                    resData.DataList = new List<TableOrderPretreatmentMt>();
                }
            });
            // The completion callback also runs off the UI thread, so it only posts the grid work
            // to the form; InvalidOperationException from BeginInvoke, raised when the form's
            // handle is gone, is swallowed so closing the form mid-query stays quiet.
            action.BeginInvoke(delegate (IAsyncResult asy)
            {

                try
                {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    dts = resData.DataList;
                    // Wrapping the list in a sortable binding list is what lets clicks on column
                    // headers sort the bound rows.
                    DgvDataList.DataSource = new SortHelper.SortableBindingList<TableOrderPretreatmentMt>(resData.DataList);

                    new FunCheckColumn().CheckView(DgvDataList, MtNames);

                    // The lower grids are emptied because RemoveMsg has already reset Dt and Rt
                    // for the new page.
                    DgvDataListDt.DataSource = new List<TableOrderPretreatmentDt>();
                    DgvDataListRt.DataSource = new List<TableOrderRelationship>();
                    btnUpPage.Enabled = true;
                    btnNextPage.Enabled = true;
                    txtPageCount.Text = resData.PageCount.ToString();
                    txtPageIndex.Text = pageIndex.ToString();
                    txtRecordCount.Text = "共" + resData.RecordCount.ToString() + "条";

                    btnNextPage.Enabled = true;
                    btnUpPage.Enabled = true;
                    btnFirstPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    // Edge buttons are first enabled, then switched off at the ends: with
                    // PageCount 5, page 5 disables next and last, page 1 disables previous and
                    // first, and with PageCount 1 all four are off. With PageCount 0 on page 1,
                    // next and last remain enabled and NextPage reports the last page instead.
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
        /// 下页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void NextPage(object sender, EventArgs e)
        {
            // Relies on txtPageCount holding the plain number written by the last load; the page
            // index text is incremented here and GetPretreatmentOrderList reads it back.
            int pageCount = int.Parse(txtPageCount.Text);
            int pageIndex = int.Parse(txtPageIndex.Text);
            if (pageIndex >= pageCount)
            {
                MessageBox.Show("该页面为尾页，无法继续翻页");
                return;
            }
            txtPageIndex.Text = (pageIndex + 1).ToString();
            GetPretreatmentOrderList();

        }
        /// <summary>
        /// 上页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpPage(object sender, EventArgs e)
        {
            int pageIndex = int.Parse(txtPageIndex.Text);
            if (pageIndex <= 1)
            {
                MessageBox.Show("该页面为首页，无法继续翻页");
                return;
            }
            // Same flow as NextPage in reverse, refusing to go below page 1.
            txtPageIndex.Text = (pageIndex - 1).ToString();
            GetPretreatmentOrderList();
        }
        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FirstPage(object sender, EventArgs e)
        {
            txtPageIndex.Text = "1";
            GetPretreatmentOrderList();
        }
        /// <summary>
        /// 尾页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LastPage(object sender, EventArgs e)
        {
            // Copies the page count into the index box, so the query asks for the last page
            // reported by the previous load.
            txtPageIndex.Text = txtPageCount.Text;
            GetPretreatmentOrderList();
        }

        /// <summary>
        /// 增加明细
        /// </summary>
        public void AddMx(string fpqqlsh)
        {
            // Runs synchronously on the UI thread. A failure is reported, but the method continues
            // with an empty model, so nothing is added.
            ResultData<TableOrderPretreatmentMt> resData = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh);
            if (!resData.Success)
            {
                MessageBox.Show(resData.Message, "错误");
            }
            if (resData.DataModel == null)
            {
                resData.DataModel = new TableOrderPretreatmentMt();
            }

            if (resData.DataModel.OrderDt == null)
            {
                resData.DataModel.OrderDt = new List<TableOrderPretreatmentDt>();
            }
            if (resData.DataModel.OrderRt == null)
            {
                resData.DataModel.OrderRt = new List<TableOrderRelationship>();
            }
            foreach (TableOrderPretreatmentDt item in resData.DataModel.OrderDt)
            {
                Dt.Add(item);
            }
            foreach (TableOrderRelationship item in resData.DataModel.OrderRt)
            {
                // Trimmed comparison on both keys means a row differing only by surrounding spaces
                // counts as already present and is not added again.
                if (Rt.Where(x => x.Fpqqlsh.Trim() == item.Fpqqlsh.Trim() && x.OrderNo.Trim() == item.OrderNo.Trim()).ToList().Count() == 0)
                {
                    Rt.Add(item);
                }
            }
        }

        /// <summary>
        /// 取消明细
        /// </summary>
        public void DelMx(string fpqqlsh)
        {
            // Removes every entry for the order in both lists by building new filtered lists;
            // GetMxToDgv rebinds the grids to them afterwards.
            Dt = Dt.Where(x => x.Fpqqlsh.Trim() != fpqqlsh.Trim()).ToList();
            Rt = Rt.Where(x => x.Fpqqlsh.Trim() != fpqqlsh.Trim()).ToList();
        }


        /// <summary>
        /// 根据订单号获取订单明细
        /// </summary>
        /// <param name="fpqqlsh">订单号</param>
        public void GetMxToDgv(string fpqqlsh, bool type)
        {
            // type is the new checkbox state: true adds the order's lines, false removes them; the
            // grids are then rebound to the whole accumulated lists.
            if (type)
            {
                AddMx(fpqqlsh);
            }
            else
            {
                DelMx(fpqqlsh);
            }
            DgvDataListDt.DataSource = new SortableBindingList<TableOrderPretreatmentDt>(Dt);

            new FunCheckColumn().CheckView(DgvDataListDt, DtNames);
            DgvDataListRt.DataSource = new SortableBindingList<TableOrderRelationship>(Rt);
            new FunCheckColumn().CheckView(DgvDataListRt, RtNames);


            // Both lower grids otherwise allow a blank new row; turning it off keeps every
            // displayed row backed by real data, which DgvDataListDt_CellClick relies on when
            // reading each relationship row's Fpqqlsh.
            DgvDataListDt.AllowUserToAddRows = false;
            DgvDataListRt.AllowUserToAddRows = false;
        }
        /// <summary>
        /// Shows a single order's detail and relationship rows, replacing the grid contents
        /// directly and leaving Dt and Rt unchanged; it uses the same background query and
        /// posted-update pattern as GetPretreatmentOrderList.
        /// </summary>
        public void GetPretreatmentOrderDetail(string fpqqlsh)
        {
            ResultData<TableOrderPretreatmentMt> resData = new ResultData<TableOrderPretreatmentMt>();
            if (!this.IsHandleCreated)
                return;
            Action action = (() =>
            {
                resData = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh);

                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message, "错误");
                }
                if (resData.DataModel == null)
                {
                    resData.DataModel = new TableOrderPretreatmentMt();
                }
            });

            action.BeginInvoke(delegate (IAsyncResult asy)
            {

                try
                {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (resData.DataModel.OrderDt == null)
                    {
                        resData.DataModel.OrderDt = new List<TableOrderPretreatmentDt>();
                    }
                    DgvDataListDt.DataSource = new SortableBindingList<TableOrderPretreatmentDt>(resData.DataModel.OrderDt);
                    new FunCheckColumn().CheckView(DgvDataListDt, DtNames);
                    if (resData.DataModel.OrderRt == null)
                    {
                        resData.DataModel.OrderRt = new List<TableOrderRelationship>();
                    }
                    DgvDataListRt.DataSource = new SortableBindingList<TableOrderRelationship>(resData.DataModel.OrderRt);
                    new FunCheckColumn().CheckView(DgvDataListRt, RtNames);
                }));
                }
                catch (InvalidOperationException) { }

            }, null);
        }

        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Puts "1" back whenever the page box is found blank during a repaint, so the page
            // handlers that parse it find an integer.
            if (string.IsNullOrWhiteSpace(txtPageIndex.Text))
            {
                txtPageIndex.Text = "1";
            }
        }

        private void DgvDataList_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void DgvDataList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void BtnQueryOrder_Click(object sender, EventArgs e)
        {
            // A new filter can produce fewer pages, so the search restarts at page 1; this button
            // is also the form's AcceptButton, so Enter triggers it.
            txtPageIndex.Text = "1";
            GetPretreatmentOrderList();
        }

        private void BtnOrderDlt_Click(object sender, EventArgs e)
        {
            int count = 0;
            if (DgvDataList.Rows.Count == 0)
            {
                return;
            }
            List<ModelTask> datas = new List<ModelTask>();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                // EditedFormattedValue includes a checkbox change that has not been committed yet,
                // so a tick made just before clicking is still counted.
                if ((bool)DgvDataList.Rows[i].Cells[0].EditedFormattedValue)
                {

                    ModelTask modelTask = new ModelTask()
                    {
                        OrderNo = DgvDataList.Rows[i].Cells["DgvcFpqqlsh"].Value.ToString(),
                    };
                    datas.Add(modelTask);
                    count++;
                }
            }
            if (datas == null || datas.Count == 0)
            {
                MessageBox.Show("请选择单据");
                return;
            }
            // The count shown is the number of orders sent, taken from the ticked rows, and is
            // appended to whatever message the business call returns; the list is reloaded either
            // way.
            MessageBox.Show(new BllOrderPretreatment().DltOrderPretreatmentBll(datas).Message + string.Format(",删除{0}张", count), "提示");
            GetPretreatmentOrderList();
        }
        private void BtnGdvOrderDlt_Click(object sender, EventArgs e)
        {
            // Works on the row that holds the current cell, not on the ticked rows, and reloads
            // only when the delete succeeds.
            int index = DgvDataList.CurrentCell.RowIndex;
            List<ModelTask> datas = new List<ModelTask>();
            datas.Add(new ModelTask()
            {
                OrderNo = DgvDataList.Rows[index].Cells["DgvcFpqqlsh"].Value.ToString(),
            });

            ResultData<string> res = new BllOrderPretreatment().DltOrderPretreatmentBll(datas);
            MessageBox.Show(res.Message, "提示");
            if (!res.Success)
            {
                return;
            }
            GetPretreatmentOrderList();
        }
        private void BtnGdvOrderInvoicing_Click(object sender, EventArgs e)
        {
            int index = DgvDataList.CurrentCell.RowIndex;
            string fpqqlsh = DgvDataList.Rows[index].Cells["DgvcFpqqlsh"].Value.ToString();
            OpenOrderInvoicing(fpqqlsh);
        }
        private void BtnOrderEdit_Click(object sender, EventArgs e)
        {
            int index = DgvDataList.CurrentCell.RowIndex;
            // The edit dialog is modal; the list is reloaded only when it closes with OK.
            FrmOrderPretreatmentEdit frmOrderPretreatmentEdit = new FrmOrderPretreatmentEdit(DgvDataList.Rows[index].Cells["DgvcFpqqlsh"].Value.ToString());
            frmOrderPretreatmentEdit.ShowDialog();
            if (frmOrderPretreatmentEdit.DialogResult == DialogResult.OK)
            {
                GetPretreatmentOrderList();
            }
        }
        private void BtnSplittingAmount_Click(object sender, EventArgs e)
        {
            int index = DgvDataList.CurrentCell.RowIndex;
            string fpqqlsh = DgvDataList.Rows[index].Cells["DgvcFpqqlsh"].Value.ToString();
            // The row's tax-inclusive amount is passed as the dialog's Amount; for a row showing
            // 1000 the dialog opens with 1000, and if the user enters 300 the split is requested
            // with 300.
            decimal maxAmount = decimal.Parse(DgvDataList.Rows[index].Cells["DgvcTaxAmount"].Value.ToString());

            FrmInputField frmInputField = new FrmInputField(new ModelFormParmt()
            {
                Num = 0,
                Amount = maxAmount,
                Price = 0,
                Remark = "",
                FrmTitle = "按订单含税金额拆分",
                FrmType = "ZkAmount",
            });
            frmInputField.ShowDialog();
            if (frmInputField.DialogResult != DialogResult.OK)
            {
                return;
            }
            decimal ddjehs = frmInputField.DecimalValue;
            ResultData<string> res = new BllOrderPretreatment().OrderPretreatmentSplittingMtBll(fpqqlsh, ddjehs);
            MessageBox.Show(res.Message + " " + res.DataModel);
            if (res.Success)
            {
                GetPretreatmentOrderList();
            }
        }

        private void OpenOrderInvoicing(string fpqqlsh)
        {
            // The invoicing dialog is modal; Cancel returns without reloading, while OK always
            // leads to a reload.
            FrmOrderInvoicing2 order = new FrmOrderInvoicing2(fpqqlsh);

            order.ShowDialog();
            if (order.DialogResult != DialogResult.OK)
            {
                return;
            }

            TableOrderInvoice tableOrder = FunCache.GetCache(fpqqlsh) as TableOrderInvoice;
            if (tableOrder != null)
            {
                ModelFormParmt model = new ModelFormParmt();
                model.TaskOrderNo = fpqqlsh;
                model.ElecInvoiceNumber = tableOrder.Fphm;
                model.FilePath = tableOrder.FilePath;
            }
            GetPretreatmentOrderList();
        }


        private void SetAll_Click(object sender, EventArgs e)
        {
            // EndEdit commits any pending checkbox edit first; each assignment below then raises
            // CellValueChanged, which adds the row's details and totals through the same path as a
            // manual tick.
            DgvDataList.EndEdit();
            foreach (DataGridViewRow item in DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell chkbox2 = item.Cells["CheckBoxOrder"] as DataGridViewCheckBoxCell;
                chkbox2.Value = true;
            }
        }

        private void SetUnAll_Click(object sender, EventArgs e)
        {
            DgvDataList.EndEdit();
            foreach (DataGridViewRow item in DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell chkbox2 = item.Cells["CheckBoxOrder"] as DataGridViewCheckBoxCell;
                // Inverts rather than clears: a ticked row becomes unticked and an unticked or
                // never-set row becomes ticked, so rows A ticked and B clear end up as A clear and
                // B ticked.
                if (chkbox2.Value != null && (bool)chkbox2.Value)
                {
                    chkbox2.Value = false;
                }
                else
                {
                    chkbox2.Value = true;
                }
            }
        }

        private void BTNPLKP_Click(object sender, EventArgs e)
        {
            // Committing the edit first makes the stored Value, which the loop reads, agree with
            // what the user sees.
            DgvDataList.EndEdit();
            msgs = "";
            foreach (DataGridViewRow item in DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell chkbox2 = item.Cells["CheckBoxOrder"] as DataGridViewCheckBoxCell;
                if (chkbox2.Value != null && (bool)chkbox2.Value)
                {
                    string Fplxdm = item.Cells["DgvcFplxdm"].Value.ToString();
                    // A checked 004 or 007 row is skipped, and checked rows below it are still
                    // processed.
                    if (Fplxdm == "004") { continue; }
                    if (Fplxdm == "007") { continue; }
                    string Fpqqlsh = item.Cells["DgvcFpqqlsh"].Value.ToString().Trim();
                    ResultData<TableOrderPretreatmentMt> resD = new ResultData<TableOrderPretreatmentMt>();
                    // Each ticked order is fetched again from the business layer, so PLKP works on
                    // stored data rather than on the grid cells; a missing model is logged in msgs
                    // and the loop moves on.
                    resD = new BllOrderPretreatment().GetOrderPretreatmentDetailBll(Fpqqlsh);
                    if (resD.DataModel == null)
                    {
                        msgs += Fpqqlsh + ":" + resD.Message + "\r\n";
                        continue;
                    }
                    PLKP(resD.DataModel, Fpqqlsh);

                }
            }
            // Shows all collected failures in one box; when every order went through, the box is
            // empty.
            MessageBox.Show(msgs);
            GetPretreatmentOrderList();
        }

        public void PLKP(TableOrderPretreatmentMt dataModel, string Fpqqlsh)
        {




            // The account check repeats for every order in a batch, so with no account set the
            // warning appears once per ticked order and none of them is processed.
            if (ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
            {
                if (string.IsNullOrWhiteSpace(ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber) || string.IsNullOrWhiteSpace(ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd))
                {
                    MessageBox.Show("失败,请设置电子税务局账号或密码", "提示");
                    return;
                }
                if (ModelDataParameter.BaseDataSetup.UserData.TaxAccountLoginStatus != "Y")
                {
                    if (!new ApiInvoiceZy().GetFaceAuthStateBll().Success)
                    {
                        MessageBox.Show("失败,请登录认证后重试", "提示");
                        return;
                    }
                }
            }

            string remark = dataModel.Remark == null ? "" : dataModel.Remark;

            string ElecInvoiceNumber = dataModel.Fphm;//需要冲红的电票
            string Ghdwmch = dataModel.Ghdwmch;
            string Ghdwsbh = dataModel.Ghdwsbh;
            string fplxdm = dataModel.Fplxdm;
            if (string.IsNullOrWhiteSpace(Ghdwmch))
            {
                msgs += Fpqqlsh + ":购货单位名称不能为空" + "\r\n";
                return;
            }
            // The buyer identifier is required unless the setting is "Y"; with "Y" it is required
            // only for Fplxdm "002". So an empty identifier on type "002" always fails, while on
            // any other type it passes when the setting is "Y".
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.IsNoTaxNumberMadeTicket != "Y")
            {
                if (string.IsNullOrWhiteSpace(Ghdwsbh))
                {
                    msgs += Fpqqlsh + ":购货单位识别号不能为空" + "\r\n";
                    return;
                }
            }
            else
            {
                if (dataModel.Fplxdm == "002" && string.IsNullOrWhiteSpace(Ghdwsbh))
                {
                    msgs += Fpqqlsh + ":购货单位识别号不能为空" + "\r\n";
                    return;
                }
            }
            // Any nonzero KpType needs the original invoice number from Fphm; the same test later
            // picks the reversal task instead of issuing.
            if (dataModel.KpType != 0)
            {
                if (string.IsNullOrWhiteSpace(ElecInvoiceNumber))
                {
                    msgs += Fpqqlsh + ":发票冲红，原发票号码不能为空" + "\r\n";
                    return;
                }
            }
            if (dataModel.Ghdwmch != Ghdwmch || dataModel.Ghdwsbh != Ghdwsbh || dataModel.Fplxdm != fplxdm)
            {
                ResultData<string> res1 = new BllOrderPretreatment().EditOrderPretreatmentClientBll(dataModel.Fpqqlsh, Ghdwmch, Ghdwsbh, "", "", fplxdm);
                if (!res1.Success)
                {
                    msgs += Fpqqlsh + ":" + res1.Message + "\r\n";
                    return;
                }
            }
            // The order must pass this check before a task dialog is opened; a failure only
            // records its message and the batch continues.
            ResultData<string> res = new BllOrderInvoice().CheckOrderIsKp(Fpqqlsh);
            if (!res.Success)
            {
                msgs += Fpqqlsh + ":" + res.Message + "\r\n";
                return;
            }
            string taskType = "发票开具";

            if (dataModel.KpType != 0)
            {
                taskType = "发票冲红";
            }

            // The task form is shown modally below, so each order's task finishes before the next
            // ticked row is handled.
            FrmOrderTask order = new FrmOrderTask(new ModelFormParmt()
            {
                TaskOrderNo = Fpqqlsh,
                TaskType = taskType,
                Remark = remark,
                ElecInvoiceNumber = ElecInvoiceNumber,
            });
            order.IsShow = false;
            // With e-mail sending enabled, a stored address for the order is attached when the
            // lookup succeeds and returns non-blank text; otherwise the task gets no address.
            if (ModelDataParameter.BaseDataSetup.InvoiceSetup.SendEmail == "Y")
            {
                ResultData<string> resultData = new BllOrderPretreatment().EmailHelper("Get", Fpqqlsh, "");
                if (resultData.Success && resultData.DataModel.Trim() != "")
                {
                    order.Email = resultData.DataModel.Trim();
                }
            }

            order.ShowDialog();
            if (!order.ResultData.Success)
            {
                msgs += Fpqqlsh + ":" + order.ResultData.Message + "\r\n";
            }
            this.DialogResult = DialogResult.OK;
        }

        private void RemoveMsg()
        {
            Dt = new List<TableOrderPretreatmentDt>();
            Rt = new List<TableOrderRelationship>();
            Count = 0;
            amount = 0.00M;
            tax = 0.00M;
            taxAmount = 0.00M;
            // Math.Round rounds midpoints to even, so a value of 0.125 is shown as 0.12.
            ShowMsg.Text = "已选择单据:" + Count + "条" + "  金额:" + Math.Round(amount, 2) + " 税额:" + Math.Round(tax, 2) + " 含税金额:" + Math.Round(taxAmount, 2);

        }

        private void SetMsg(int index, bool type)
        {
            // The three cell texts are parsed with decimal.Parse; ticking rows of 100/13/113 and
            // 50/6.5/56.5 gives count 2 and totals 150, 19.5 and 169.5, and unticking the first
            // leaves 1, 50, 6.5 and 56.5.
            string ddje = DgvDataList.Rows[index].Cells["DgvcAmount"].Value.ToString();//单据金额
            string ddse = DgvDataList.Rows[index].Cells["DgvcTax"].Value.ToString();//单据税额
            string ddjehs = DgvDataList.Rows[index].Cells["DgvcTaxAmount"].Value.ToString();//单据含税金额

            if (type)
            {
                Count += 1;
                amount += decimal.Parse(ddje);
                tax += decimal.Parse(ddse);
                taxAmount += decimal.Parse(ddjehs);
            }
            else
            {
                Count -= 1;
                amount -= decimal.Parse(ddje);
                tax -= decimal.Parse(ddse);
                taxAmount -= decimal.Parse(ddjehs);
            }
            ShowMsg.Text = "已选择单据:" + Count + "条" + "  金额:" + Math.Round(amount, 2) + " 税额:" + Math.Round(tax, 2) + " 含税金额:" + Math.Round(taxAmount, 2);

        }

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 异常处理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgr = DgvDataList.CurrentRow;
            string Fpqqlsh = dgr.Cells["DgvcFpqqlsh"].Value.ToString();
            string FpType = dgr.Cells["DgvcFpType"].Value.ToString();
            // Sends the current row's order number and FpType, reports the outcome and reloads
            // whether or not it succeeded.
            ResultData<string> res = new BllOrderInvoice().FixTheException(Fpqqlsh, FpType);
            if (res.Success)
            {
                MessageBox.Show("执行成功");
            }
            else
            {
                MessageBox.Show("执行失败:" + res.Message);
            }

            GetPretreatmentOrderList();
        }

        private void SetHzDGV_Click(object sender, EventArgs e)
        {
            FrmGridSet gridSet = new FrmGridSet();
            gridSet.dgvModel = DgvDataList;
            // Settings are keyed by form name plus grid name, for example
            // "FrmOrderPretreatment_DgvDataList"; on OK the saved column order is applied to the
            // grid again.
            gridSet.DgvName = this.Name + "_" + DgvDataList.Name;
            gridSet.ShowDialog();
            if (gridSet.DialogResult == DialogResult.OK)
            {
                FrmGridSet.SetColumnIndex(DgvDataList, this.Name + "_" + DgvDataList.Name, true);
            }
        }
        private void SetMxDGV_Click(object sender, EventArgs e)
        {
            // Same as SetHzDGV but for the detail grid, under its own key.
            FrmGridSet gridSet = new FrmGridSet();
            gridSet.dgvModel = DgvDataListDt;
            gridSet.DgvName = this.Name + "_" + DgvDataListDt.Name;
            gridSet.ShowDialog();
            if (gridSet.DialogResult == DialogResult.OK)
            {
                FrmGridSet.SetColumnIndex(DgvDataListDt, this.Name + "_" + DgvDataListDt.Name, true);
            }
        }

        private void DgvDataList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row and carries no value, so it is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCheckBoxCell chkbox2 = DgvDataList.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
            // Only the checkbox column reacts; edits in other editable columns such as the buyer
            // name do not change the details or totals.
            if (chkbox2 != null && chkbox2.OwningColumn is DataGridViewCheckBoxColumn)
            {
                bool val = (bool)chkbox2.EditedFormattedValue;
                string orderNo = "";
                orderNo = DgvDataList.Rows[e.RowIndex].Cells["DgvcFpqqlsh"].Value.ToString();
                GetMxToDgv(orderNo, val);
                SetMsg(e.RowIndex, val);
            }
        }

        private void DgvDataListDt_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first relationship row whose trimmed Fpqqlsh equals the clicked detail
            // line's order number, selects it alone and makes it current so the grid scrolls it
            // into view.
            if (e.RowIndex < 0)
            {
                return;
            }
            string orderNo = "";
            orderNo = DgvDataListDt.Rows[e.RowIndex].Cells["DgvcDtFpqqlsh"].Value.ToString();


            foreach (DataGridViewRow item in DgvDataListRt.Rows)
            {
                if (item.Cells["DgvcRtFpqqlsh"].Value.ToString().Trim() == orderNo)
                {
                    if (!item.Selected)
                    {
                        DgvDataListRt.ClearSelection();
                        item.Selected = true;
                    }
                    if (DgvDataListRt.SelectedRows.Count == 1)
                    {
                        DgvDataListRt.CurrentCell = DgvDataListRt.Rows[item.Index].Cells[0];
                    }

                    return;
                }
            }
        }
        private void DgvDataList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is excluded because clicks on the checkbox already toggle it; on any other
            // cell a double-click selects the row and flips its tick.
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
                    DgvDataList.ClearSelection();
                    DgvDataList.Rows[e.RowIndex].Selected = true;
                }
                if (DgvDataList.SelectedRows.Count == 1)
                {
                    DgvDataList.CurrentCell = DgvDataList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }

                DataGridViewCheckBoxCell chkbox2 = DgvDataList.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
                if (chkbox2 != null && chkbox2.OwningColumn is DataGridViewCheckBoxColumn)
                {
                    bool val = (bool)chkbox2.EditedFormattedValue;

                    // Setting the value raises CellValueChanged, so the toggle updates the details
                    // and totals like a manual tick.
                    DgvDataList.Rows[e.RowIndex].Cells[0].Value = !val;
                }

            }

        }
        private void GetRedStatus_Click(object sender, EventArgs e)
        {
            try
            {
                // The null-conditional yields null for an empty cell, which takes the "no
                // red-letter form number" branch instead of querying.
                string serialNumber = DgvDataList.CurrentRow.Cells["DgvRedConfirmOrder"].Value?.ToString();
                if (serialNumber != null)
                {
                    var res = new ApiInvoiceZy().QueryHzxxb(serialNumber);
                    if (res.Success)
                    {
                        // One character is cut from each end before parsing, so the payload must
                        // be a JSON object wrapped in a single character on each side, such as a
                        // one-element array; a missing clbz or cwxx key throws and is handled by
                        // the catch below.
                        res.DataModel = res.DataModel.Substring(1, res.DataModel.Length - 2);
                        var data = JsonConvert.DeserializeObject<Dictionary<string, object>>(res.DataModel.ToString());
                        MessageBox.Show($"查询成功!当前状态代码:{data["clbz"]},当前状态:{data["cwxx"]}");
                    }
                    else
                    {
                        MessageBox.Show("查询失败!" + res.Message);
                    }
                }
                else
                    MessageBox.Show("没有红字信息表编号");
                // Inside the try, so the list is not reloaded when the query or parsing throws.
                GetPretreatmentOrderList();
            }
            catch (Exception exception)
            {
                FunLog.Error("查询红冲状态异常", JsonConvert.SerializeObject(exception));
                MessageBox.Show(exception.Message);
            }
        }
        private void DelRed_Click(object sender, EventArgs e)
        {
            // Same null check as GetRedStatus_Click, but without a try block, and the list is
            // reloaded in every case.
            string serialNumber = DgvDataList.CurrentRow.Cells["DgvRedConfirmOrder"].Value?.ToString();
            if (serialNumber != null)
            {
                var res = new ApiInvoiceZy().hzxxbcx(serialNumber);
                if (res.Success)
                {
                    MessageBox.Show("撤销成功");
                }
                else
                {
                    MessageBox.Show("撤销失败!" + res.Message);
                }
            }
            else
                MessageBox.Show("没有红字信息表编号");
            GetPretreatmentOrderList();
        }
        private void DgvDataList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox edit as soon as it becomes dirty, so CellValueChanged fires on
            // each click instead of only when the cell loses focus.
            if (DgvDataList.CurrentCell.ColumnIndex == 0)
            {
                DgvDataList.EndEdit();
            }
        }
        //诺诺发票查询开具
        private void 诺诺发票开具查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var bll = new ApiInvoiceNst();
            ResultData<TableOrderInvoice> res = new ResultData<TableOrderInvoice>();
            DataGridViewRow selectedRow = DgvDataList.CurrentRow;
            string fpqqlsh = selectedRow.Cells["DgvcFpqqlsh"].Value?.ToString();
            string fplxdm = selectedRow.Cells["DgvcFplxdm"].Value?.ToString();
            string ghfmch = selectedRow.Cells["DgvcGhdwmch"].Value?.ToString();
            // The order number is passed as both the first and third argument; on success the
            // record is given the grid's buyer name, put into the cache and then saved with a
            // manual-source marker.
            res = bll.ApiQueryInvoice(fpqqlsh, fplxdm, fpqqlsh);
            if (!res.Success)
            {
                MessageBox.Show(res.Message);
                return;
            }

            res.DataModel.BusinessName = ghfmch;
            new ElsaVik.Invoice.CacheInvoiceData().SetModelOrderInvoiceCase(res.DataModel);
            if (!new ElsaVik.Invoice.SaveInvoiceData().SaveOrderInvoiceDetail(res.DataModel, "手动").Success)
            {
                MessageBox.Show(res.Message);
                return;
            }
            GetPretreatmentOrderList();
            MessageBox.Show("回写成功,请在已开中查看");
        }

        private void 按条目数拆分ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // InputBox returns an empty string when cancelled, which the length check turns into a
            // silent return.
            string inputData = Microsoft.VisualBasic.Interaction.InputBox("输入范围正整数,别输千奇百怪的东西...", "按明细拆分", "1");
            if (inputData.Length == 0)
            {
                return;
            }
            // Every run of non-digits is removed, so "1a2" becomes "12", "-5" becomes "5", and
            // "abc" becomes empty and is rejected.
            string number =System.Text.RegularExpressions.Regex.Replace(inputData, "[^0-9]+",""); ;
            if (number.Length==0)
            {
                MessageBox.Show("输入字符检测数字长度为0,已拦截");
                return;
            }
            // "0" and "000" parse to 0 and are refused here; any value of 1 or more is passed on
            // as the per-order split count.
            if (int.Parse(number) < 1)
            {
                MessageBox.Show("请输入正整数!!!");
                return;
            }
            var fpqqlsh = DgvDataList.CurrentRow.Cells["DgvcFpqqlsh"].Value.ToString().Trim();
            var res = new BllOrderPretreatment().ReloadMt(fpqqlsh, int.Parse(number));
            if (res.Success)
            {
                GetPretreatmentOrderList();
                return;
            }

            MessageBox.Show(res.Message);
        }


        public ModelColumnHeader ModelColumnHeader { get; set; }

        private void DgvDataList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void FrmOrderPretreatment_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void DgvDataListDt_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (columnIndex > -1 && rowIndex > -1)
            {
                // Takes the trimmed text of whichever detail cell was edited and sends it with the
                // row's SortId and Fpqqlsh to ReplaceSpflbm; a blank value sends nothing.
                var Spflbm = DgvDataListDt.Rows[rowIndex].Cells[columnIndex].Value.ToString().Trim();
                if (Spflbm != "")
                {
                    var SortId = DgvDataListDt.Rows[rowIndex].Cells["DgvcDtSortId"].Value.ToString().Trim();
                    var Fpqqlsh = DgvDataListDt.Rows[rowIndex].Cells["DgvcDtFpqqlsh"].Value.ToString().Trim();
                    MessageBox.Show(new BllOrderPretreatment().ReplaceSpflbm(Fpqqlsh, SortId, Spflbm).Message);
                }
            }

        }

        private void xSBXSC合并ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Fpqqlsh = DgvDataList.CurrentRow.Cells["DgvcFpqqlsh"].Value.ToString();
            // Shows the result of the merge for the current row's order; the list is not reloaded
            // afterwards.
            ResultData<string> resultData = new BllOrderPretreatment().XSB和XSC合并(Fpqqlsh);
            MessageBox.Show(resultData.Message + " " + resultData.DataModel);
        }

        private void 导出汇总到execlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "保存文件";
            saveFileDialog.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            // The suggested file name starts with today's date in yyyyMMdd form; cancelling the
            // dialog writes nothing.
            saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMdd") + "待处理汇总数据.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string savePath = saveFileDialog.FileName;


                string parameterValue = "";
                // The grid is converted to a table together with an extra parameter string that is
                // passed on to the writer; unlike the detail export, errors are not caught here
                // and no confirmation is shown.
                NpoiHelper.DataTableToExcel(NpoiHelper.DataGridViewToTable(DgvDataList, out parameterValue), savePath, parameterValue);

            }
        }

        private void 导出明细到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "保存文件";
            saveFileDialog.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMdd") + "待处理明细数据.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string savePath = saveFileDialog.FileName;
                try
                {
                    string parameterValue = "";
                    // Writes the detail grid's contents without the parameter string, and any
                    // failure is reported in a message box instead of escaping the handler.
                    NpoiHelper.DataTableToExcel(NpoiHelper.DataGridViewToTable(DgvDataListDt, out parameterValue), savePath);
                    MessageBox.Show("数据已成功导出到指定的 Excel 文件。");
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"出现错误：{ex.Message}");
                }

            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Hiding the button stops repeated requests until the completion callback shows it
            // again on the UI thread.
            button1.Visible = false;
            MessageBox.Show("请求已经发送,请不要重复点击,预估时长1-5分钟,后台自动等待,不影响其他操作,有结果后会弹窗提醒!");
            ResultData<string> res = new ResultData<string>();
            if (!this.IsHandleCreated)
                return;
            Action action = (() =>
            {
                // These dates use yyyyMMdd without times, unlike the yyyy-MM-dd bounds built by
                // the list query.
                var startTime = txtStartDate.Value.ToString("yyyyMMdd");
                var endTime = txtEndDate.Value.ToString("yyyyMMdd");
                res = new ApiInvoiceZy().hzxxbtbBll(startTime, endTime, "");
            });
            action.BeginInvoke(delegate (IAsyncResult asy)
            {
                try
                {
                // Posted back to the UI thread to restore the button and report the result; if the
                // form's handle is already gone, the InvalidOperationException is swallowed and
                // nothing is shown.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    button1.Visible = true;
                    if (!res.Success)
                    {
                        MessageBox.Show(res.Message);
                        return;
                    }
                    MessageBox.Show("同步成功");
                }));
                }
                catch (InvalidOperationException) { }

            }, null);

        }
    }
}
