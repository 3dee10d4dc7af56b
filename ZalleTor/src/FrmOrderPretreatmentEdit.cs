/*
 * Lets the user rework one pending document before invoicing: its lines are fetched in the
 * background, shown in a sortable grid, and changed either by splitting lines or by discounting
 * them. Discounting needs a target first, either a typed tax-inclusive total or the combined total
 * of discount documents picked in FrmInputOrder. The target is then used up by per-line discounts
 * from the right-click menu or by spreading the remainder over the order. ZkOrderSumAmount
 * (target), ZkOrderAmount (allocated), the two mode flags and DataModel form the shared state that
 * every handler reads. GetOrderDetail rebuilds all of that state and is also the reset path.
 */
namespace ZalleTor
{
    using ElsaVik;
    using ZalleTorModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using VELNEVIA.DataGridViewColumnOrderBy;

    /// <summary>
    /// Edits one pending document loaded by Fpqqlsh. The user either splits lines, or sets a
    /// discount target (a typed total or chosen discount documents) and allocates it to lines.
    /// Saving is refused unless the line totals plus the allocated discount still equal the
    /// tax-inclusive total captured at load.
    /// </summary>
    public class FrmOrderPretreatmentEdit : Form
    {
        /// <summary>
        /// Set after discount documents are chosen. It is cleared only by a reload through
        /// GetOrderDetail.
        /// </summary>
        private bool IsSetZkOrderAmount;
        /// <summary>
        /// Set after a discount total is typed in. The two set buttons reload instead of proceeding
        /// while either flag is true, so at most one of the two is ever set.
        /// </summary>
        private bool IsSetZkAmount;
        /// <summary>
        /// The tax-inclusive total as loaded. It is the baseline the save check compares against.
        /// </summary>
        private decimal YTaxAmount;
        /// <summary>
        /// Container that owns GridViewContextMenuStrip, which is created with it in
        /// InitializeComponent and disposed through it in Dispose.
        /// </summary>
        private IContainer components;
        private Panel PlanerderPretreatmentEdit;
        private ToolStrip ToolStripOrderEdit;
        private ToolStripButton BtnOrderSaveToMx;
        /// <summary>
        /// Bound to the document's lines through LoadDgvcData. Column 0 is the unbound checkbox
        /// column read by the save, and every other column is bound to a line property.
        /// </summary>
        private DataGridView DgvDataList;
        /// <summary>
        /// Not attached to the grid as its ContextMenuStrip. DgvDataList_CellMouseDown shows it by
        /// hand and decides which of its four items are visible for the clicked row.
        /// </summary>
        private ContextMenuStrip GridViewContextMenuStrip;
        private ToolStripMenuItem BtnSplittingNum;
        private ToolStripMenuItem BtnSplittingAmount;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Starts the chosen-documents discount mode. It turns into a reset while either mode flag
        /// is set.
        /// </summary>
        private ToolStripButton TsBtnChoseOrder;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Shows the discount target, ZkOrderSumAmount. It is hidden until a target exists.
        /// </summary>
        private ToolStripLabel TsLabSumOrderAmount;
        private ToolStripLabel TsLabSumOrder;
        private ToolStripLabel toolStripSeparator3;
        /// <summary>
        /// Divider text shown and hidden together with the four discount labels.
        /// </summary>
        private ToolStripLabel LabFg;
        /// <summary>
        /// Shows the running allocated total, ZkOrderAmount, and is updated after each accepted
        /// line discount, deletion or whole-order spread.
        /// </summary>
        private ToolStripLabel TsLabZkOrderAmount;
        private ToolStripLabel TsLabZkOrder;
        /// <summary>
        /// Starts the typed-total discount mode. Like TsBtnChoseOrder, it reloads instead while a
        /// mode is already set.
        /// </summary>
        private ToolStripButton BtnSetTaxAmount;
        /// <summary>
        /// Adds a discount line to the clicked row. It is offered only on Fphxz "0" rows.
        /// </summary>
        private ToolStripMenuItem TsBtnDiscount;
        /// <summary>
        /// Removes a discount line. It is offered only on KpType "6" rows.
        /// </summary>
        private ToolStripMenuItem TsBtnDiscountDlt;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Wired to BtnSetOrderDistAmount_Click, which spreads the unallocated remainder over the
        /// order.
        /// </summary>
        private ToolStripButton BtnSetOrderZkAmount;
        /// <summary>
        /// Has no DataPropertyName, so the ticks live only in the grid and are lost whenever
        /// LoadDgvcData rebinds it.
        /// </summary>
        private DataGridViewCheckBoxColumn DgvcCheckBox;
        /// <summary>
        /// SortId is the key every handler uses to find a row's line in DataModel.OrderDt.
        /// </summary>
        private DataGridViewTextBoxColumn DgvcDtSortId;
        /// <summary>
        /// Read at save as the OrderNo of each split task.
        /// </summary>
        private DataGridViewTextBoxColumn DgvcDtFpqqlsh;
        /// <summary>
        /// Hidden, but its cell text is still read by name in LoadDgvcData and
        /// DgvDataList_CellMouseDown.
        /// </summary>
        private DataGridViewTextBoxColumn DgvcDtFphxz;
        private DataGridViewTextBoxColumn DgvcDtGoodsCode;
        private DataGridViewTextBoxColumn DgvcDtGoodsName;
        private DataGridViewTextBoxColumn DgvcDtGoodsSpec;
        private DataGridViewTextBoxColumn DgvcDtUnit;
        /// <summary>
        /// Read at save as the full quantity of each ticked line.
        /// </summary>
        private DataGridViewTextBoxColumn DgvcDtNum;
        private DataGridViewTextBoxColumn DgvcDtPrice;
        private DataGridViewTextBoxColumn DgvcDtTaxPrice;
        private DataGridViewTextBoxColumn DgvcDtAmount;
        /// <summary>
        /// Read by both discount menu handlers as the row's tax-inclusive amount.
        /// </summary>
        private DataGridViewTextBoxColumn DgvcDtTaxAmount;
        private DataGridViewTextBoxColumn DgvcDtRate;
        private DataGridViewTextBoxColumn DgvcDtTax;
        private DataGridViewTextBoxColumn DgvcDtHsbz;
        private DataGridViewTextBoxColumn DgvcDtGoodsId;
        private DataGridViewTextBoxColumn DgvcDtPihao;
        /// <summary>
        /// Hidden column whose text "6" marks rows that may be deleted as discount lines.
        /// </summary>
        private DataGridViewTextBoxColumn DgvcDtKpType;
        private DataGridViewTextBoxColumn DgvcDtZeroRateFlag;
        private DataGridViewTextBoxColumn DgvcDtEntId;
        private DataGridViewTextBoxColumn DgvcDtSpflbm;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Toggles the extra DGVCGYZZ column on and off.
        /// </summary>
        private ToolStripButton GYZZ;

        /// <summary>
        /// 单据流水号
        /// 外部赋值传入参数
        /// </summary>
        public string Fpqqlsh { get; set; }

        /// <summary>
        /// 数据模型
        /// 初始化加载订单信息
        /// </summary>
        public TableOrderPretreatmentMt DataModel { get; set; }

        /// <summary>
        /// 已折扣总金额
        /// 加载通用折扣行使用
        /// </summary>
        private decimal ZkOrderSumAmount { get; set; }

        /// <summary>
        /// 已保存折扣金额
        /// 用来计算已保存金额
        /// </summary>
        private decimal ZkOrderAmount { get; set; }

        /// <summary>
        /// 折扣单据列表
        /// 用来计算已保存金额
        /// </summary>
        private List<ModelTask> ZkOrderlist { get; set; }

        /// <summary>
        /// 加载商品控制列
        /// </summary>
        private List<string> DtNames = new List<string>() { "SortId", "Fpqqlsh", "Fphxz", "GoodsCode", "GoodsName", "GoodsSpec", "Unit", "Num", "Price", "Pihao", "TaxPrice", "Amount", "TaxAmount", "Rate", "Tax", "GoodsId", "KpType", "Spflbm" };

        /// <summary>
        /// Only stores the key; the data is fetched in the Load handler, once the window handle
        /// exists.
        /// </summary>
        public FrmOrderPretreatmentEdit(string fpqqlsh)
        {
            // Must run first. It creates the controls and wires the Load handler that does the
            // real loading.
            this.InitializeComponent();
            this.Fpqqlsh = fpqqlsh;
        }

        /// <summary>
        /// At Load the window handle exists, so the GetOrderDetail call at the end passes its
        /// IsHandleCreated check and starts the fetch.
        /// </summary>
        private void FrmOrderPretreatmentEdit_Load(object sender, EventArgs e)
        {
            // Runs before the fetch so ZkOrderlist is never null. TsBtnDiscount_Click reads its
            // Count.
            this.LoadZkLable();
            // Replaces the 27 set in InitializeComponent. AutoSizeRowsMode AllCells may still make
            // rows taller to fit their content.
            this.DgvDataList.RowTemplate.Height = 40;//增加行高
            this.DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            // White and light grey alternate as row backgrounds. LoadDgvcData changes only
            // ForeColor.
            this.DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);

            #region 列排序
            FrmGridSet dgvfrm = new FrmGridSet();
            dgvfrm.SetDgv(this);
            // Applied after FrmGridSet has arranged the columns, so the checkbox column stays
            // pinned at the left.
            this.DgvDataList.Columns[0].Frozen = true;
            #endregion
            // Runs last, after the columns have their final layout, so the first binding lands in
            // the arranged grid.
            this.GetOrderDetail(this.Fpqqlsh);
        }

        /// <summary>
        /// 保存列设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The key passed is this.Name, which InitializeComponent sets to
            // "FrmOrderPretreatmentEdit".
            FrmGridSet.SaveColumns(sender, this.Name);
        }

        /// <summary>
        /// Also serves as the reset path. Both discount set buttons call it to discard everything
        /// set so far, so it must clear the flags and the discount state as well as the grid.
        /// </summary>
        private void GetOrderDetail(string fpqqlsh)
        {
            // Captured by the lambda below. If the fetch throws, resData keeps this initial
            // instance, and the callback reads that instead.
            ResultData<TableOrderPretreatmentMt> resData = new ResultData<TableOrderPretreatmentMt>();
            // Until the background fetch completes, handlers see this empty model rather than
            // stale data.
            this.DataModel = new TableOrderPretreatmentMt();

            // Control.BeginInvoke throws without a window handle, so the fetch is skipped entirely
            // before the handle exists.
            if (!this.IsHandleCreated) { return; }
            // The lambda writes the captured resData variable, not a copy, so the callback sees
            // the fetched result.
            Action getResData = () =>
            { resData = new BllOrderPretreatment().CacheOrderPretreatmentDetail(fpqqlsh); };
            // Delegate BeginInvoke runs the fetch on a thread-pool thread, a .NET Framework
            // feature. The callback fires only after getResData has finished, so resData is fully
            // written before it is read.
            getResData.BeginInvoke(asy =>
            {
                // Control.BeginInvoke throws InvalidOperationException when the form has no
                // handle, for example when it closed while the fetch ran. The catch drops that
                // reload silently.
                try
                {
                // Marshals back to the UI thread, because the grid, the labels and the flags are
                // touched from here.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    #region 判断执行结果
                    // A failed fetch still continues with an empty model, so the grid is cleared
                    // rather than left showing the previous document.
                    if (!resData.Success) { MessageBox.Show(resData.Message, "错误"); }
                    // Guarantees DataModel is non-null after every reload, even when the fetch
                    // returned no model.
                    if (resData.DataModel is null) { resData.DataModel = new TableOrderPretreatmentMt(); }
                    // Handlers that ran during the fetch saw the empty model set earlier. From
                    // here they see the fetched one.
                    this.DataModel = resData.DataModel;
                    // Snapshot taken before any discount exists, e.g. 1000.00. The save must later
                    // arrive back at this same figure.
                    this.YTaxAmount = this.DataModel.TaxAmount;
                    // The flags are cleared here on the UI thread, not when the reset starts, so
                    // the reset finishes only when this callback runs.
                    this.IsSetZkOrderAmount = false;
                    this.IsSetZkAmount = false;
                    #endregion

                    #region 加载数据
                    this.LoadDgvcData();
                    #endregion

                    #region 加载标签
                    // Resets the target, the allocated total and the chosen document list. Without
                    // this, a reload would keep discount figures whose lines no longer exist.
                    this.LoadZkLable();
                    #endregion

                }));
                }
                catch (InvalidOperationException) { }
            }, null);
        }

        /// <summary>
        /// 初始化折扣标签
        /// </summary>
        private void LoadZkLable()
        {
            // A new list is assigned rather than clearing the old one, so the list earlier
            // returned by FrmInputOrder is left untouched.
            this.ZkOrderlist = new List<ModelTask>();
            // All four discount labels and the divider stay hidden until ShowZkLable runs.
            this.TsLabZkOrder.Visible = false;
            this.TsLabZkOrderAmount.Visible = false;
            this.LabFg.Visible = false;
            this.TsLabSumOrder.Visible = false;
            this.TsLabSumOrderAmount.Visible = false;
            this.TsLabZkOrderAmount.Text = "0";
            this.TsLabSumOrderAmount.Text = "0";
            // With both counters at 0, the save's allocation check passes and its total check
            // compares the plain line sum with YTaxAmount.
            this.ZkOrderAmount = 0;
            this.ZkOrderSumAmount = 0;
        }

        /// <summary>
        /// Callers reach this only while neither flag is set, when ZkOrderAmount is still 0 from
        /// LoadZkLable, so the allocated label starts at "0".
        /// </summary>
        public void ShowZkLable(decimal sumAmount)
        {
            // Both callers pass an absolute value, so the target is never negative once a mode is
            // set.
            this.ZkOrderSumAmount = sumAmount;
            this.TsLabZkOrder.Visible = true;
            this.TsLabZkOrderAmount.Visible = true;
            this.LabFg.Visible = true;
            this.TsLabSumOrder.Visible = true;
            this.TsLabSumOrderAmount.Visible = true;
            this.TsLabZkOrderAmount.Text = "0";
            // Decimal keeps its scale in ToString. A target of 50.00 shows as "50.00", and 50
            // shows as "50".
            this.TsLabSumOrderAmount.Text = sumAmount.ToString();
        }

        /// <summary>
        /// Called after every fetch and after each discount call replaces DataModel. It binds
        /// twice: first to the raw list for the column check and colouring, then to a sortable
        /// wrapper.
        /// </summary>
        public void LoadDgvcData()
        {
            // This first binding to OrderDt is replaced a few lines below.
            this.DgvDataList.DataSource = this.DataModel.OrderDt;
            new FunCheckColumn().CheckView(this.DgvDataList, this.DtNames);

            #region 数据加工
            // Rows here follow OrderDt order, because this binding is the raw list and nothing has
            // sorted it yet.
            for (int i = 0; i < this.DgvDataList.Rows.Count; i++)
            {
                // Fphxz "1" rows are red and "2" rows blue. "0" marks an ordinary goods line, the
                // only kind that may be split or given a discount line.
                string tempFphxz = this.DgvDataList.Rows[i].Cells["DgvcDtFphxz"].Value.ToString();
                if (tempFphxz == "2")
                {
                    this.DgvDataList.Rows[i].DefaultCellStyle.ForeColor = Color.Blue;
                }
                else if (tempFphxz == "1")
                {
                    this.DgvDataList.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
                else
                {
                    this.DgvDataList.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                }
            }
            #endregion

            #region 列表加载
            // Rebinding to a sortable list lets header clicks reorder the rows. Row position
            // therefore says nothing about position in OrderDt, and the handlers look lines up by
            // SortId.
            this.DgvDataList.DataSource = new SortHelper.SortableBindingList<TableOrderPretreatmentDt>(this.DataModel.OrderDt);
            // With no blank new row at the bottom, every grid row is a bound line, and SortId
            // reads in the handlers always find a value.
            this.DgvDataList.AllowUserToAddRows = false;
            #endregion
        }

        /// <summary>
        /// Only right-clicks on data rows do anything. Column headers have RowIndex -1 and are
        /// ignored.
        /// </summary>
        private void DgvDataList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // A right-click on an unselected row selects only that row. A right-click inside
                // an existing multi-selection keeps it.
                if (!DgvDataList.Rows[e.RowIndex].Selected)
                {
                    DgvDataList.ClearSelection();
                    DgvDataList.Rows[e.RowIndex].Selected = true;
                }
                // CurrentCell moves only for a single selection. With several rows selected, the
                // menu handlers act on whatever row CurrentCell was already on, which may not be
                // the row clicked.
                if (this.DgvDataList.SelectedRows.Count == 1)
                {
                    // ColumnIndex is -1 outside the cell columns, so column 0 is used then.
                    this.DgvDataList.CurrentCell = DgvDataList.Rows[e.RowIndex].Cells[e.ColumnIndex >= 0 ? e.ColumnIndex : 0];
                }
                this.GridViewContextMenuStrip.Show(MousePosition.X, MousePosition.Y);
                // All four items go back to their defaults on each right-click, so the previous
                // row's visibility is not carried over.
                this.TsBtnDiscount.Visible = false;
                this.TsBtnDiscountDlt.Visible = false;
                this.BtnSplittingNum.Visible = true;
                this.BtnSplittingAmount.Visible = true;
                string tempFphxz = this.DgvDataList.Rows[e.RowIndex].Cells["DgvcDtFphxz"].Value.ToString();
                // The discount item is offered only on ordinary lines, deletion only on KpType "6"
                // rows, and splitting is hidden on Fphxz "1" rows.
                if (tempFphxz == "0")
                {
                    this.TsBtnDiscount.Visible = true;
                }
                // KpType is compared as text. A row whose value prints as "6" gets the delete
                // item.
                if (this.DgvDataList.Rows[e.RowIndex].Cells["DgvcDtKpType"].Value.ToString() == "6")
                {
                    this.TsBtnDiscountDlt.Visible = true;
                }
                if (tempFphxz == "1")
                {
                    // Fphxz "1" rows lose both split items. Fphxz "2" rows still show them, but
                    // the split handlers reject those rows.
                    this.BtnSplittingNum.Visible = false;
                    this.BtnSplittingAmount.Visible = false;
                }
            }
        }

        /// <summary>
        /// A split saves the order, so it is refused, with the save's message, while a discount
        /// target is not fully allocated.
        /// </summary>
        private bool ZkUnallocated()
        {
            // Exact decimal comparison. A target of 100.00 with 99.99 allocated counts as
            // unallocated.
            if ((this.IsSetZkOrderAmount || this.IsSetZkAmount) && this.ZkOrderSumAmount != this.ZkOrderAmount)
            {
                MessageBox.Show(this.IsSetZkOrderAmount ? "已选单据金额未分配完，无法提交订单" : "已设置折扣金额未分配完，无法提交订单", "提示");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拆分按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSplittingNum_Click(object sender, EventArgs e)
        {
            // Splitting saves the document at once, so an unfinished discount would otherwise be
            // saved half done.
            if (this.ZkUnallocated())
            {
                return;
            }
            // CurrentCell is the row DgvDataList_CellMouseDown moved to, or the earlier current
            // row when several rows are selected.
            int i = this.DgvDataList.CurrentCell.RowIndex;
            // Found by SortId rather than by row index, because the grid may be sorted differently
            // from OrderDt.
            int sortId = int.Parse(this.DgvDataList.Rows[i].Cells["DgvcDtSortId"].Value.ToString());
            // If two lines shared a SortId, the first one in OrderDt would be split.
            TableOrderPretreatmentDt modelDt = this.DataModel.OrderDt.FirstOrDefault(a => a.SortId == sortId);
            if (modelDt is null)
            {
                MessageBox.Show("商品信息读取失败", "错误");
                return;
            }
            // The menu hides splitting only for Fphxz 1. This check also turns away Fphxz 2 rows.
            if (modelDt.Fphxz != 0)
            {
                MessageBox.Show("折扣行和被折扣行不允许拆分", "错误");
                return;
            }
            // FrmType is the only mode marker passed. It is "SplittingNum" here and
            // "SplittingAmount" in the amount handler, and the other fields carry the line's
            // current figures.
            ModelFormParmt parm = new ModelFormParmt();
            parm.Num = modelDt.Num;
            parm.Amount = modelDt.Amount;
            parm.Price = modelDt.Price;
            parm.Remark = "商品名称：" + modelDt.GoodsName + "(" + modelDt.GoodsCode + ") ";
            parm.FrmTitle = "按商品数量拆分";
            parm.FrmType = "SplittingNum";

            FrmInputField frmInput = new FrmInputField(parm);
            frmInput.ShowDialog();
            // A cancelled or closed dialog leaves the document and the form unchanged.
            if (frmInput.DialogResult != DialogResult.OK)
            {
                return;
            }

            // The entered value is used directly as the quantity to split off.
            decimal inputNum = frmInput.DecimalValue;
            List<ModelTask> listTask = new List<ModelTask>();
            // The line is identified by document number and SortId. Num is the quantity the split
            // request receives.
            ModelTask task = new ModelTask()
            {
                OrderNo = modelDt.Fpqqlsh,
                OrderSn = sortId,
                Num = inputNum,
            };
            listTask.Add(task);

            // The split request gets the whole current DataModel alongside the task and saves
            // immediately, not through the save button.
            ResultData<String> response = new BllOrderPretreatment().OrderPretreatmentSplittingBll(listTask, this.DataModel);
            if (!response.Success)
            {
                MessageBox.Show("单据保存失败" + response.Message, "错误");
                return;
            }
            // Drops the cached detail so the next open fetches the split document instead of the
            // pre-split copy.
            FunCache.RemoveAllCache("OrderPretreatmentDetail" + DataModel.Fpqqlsh);
            MessageBox.Show("单据保存成功,请在待处理订单选择开票", "成功");
            // DialogResult OK tells the opener that the document changed. The form closes after
            // every successful save.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 拆分按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSplittingAmount_Click(object sender, EventArgs e)
        {
            // Same guard as the quantity split, because this path also saves at once.
            if (this.ZkUnallocated())
            {
                return;
            }
            int i = this.DgvDataList.CurrentCell.RowIndex;
            int sortId = int.Parse(this.DgvDataList.Rows[i].Cells["DgvcDtSortId"].Value.ToString());
            TableOrderPretreatmentDt modelDt = this.DataModel.OrderDt.FirstOrDefault(a => a.SortId == sortId);
            if (modelDt is null)
            {
                MessageBox.Show("商品信息读取失败", "错误");
                return;
            }
            // Only ordinary lines reach the dialog. Fphxz "1" and "2" rows are refused here.
            if (modelDt.Fphxz != 0)
            {
                MessageBox.Show("折扣行和被折扣行不允许拆分", "错误");
                return;
            }
            ModelFormParmt parm = new ModelFormParmt();
            parm.Num = modelDt.Num;
            parm.Amount = modelDt.Amount;
            parm.Price = modelDt.Price;
            parm.Remark = "商品名称：" + modelDt.GoodsName + "(" + modelDt.GoodsCode + ") ";
            parm.FrmTitle = "按商品金额拆分";
            parm.FrmType = "SplittingAmount";

            FrmInputField frmInput = new FrmInputField(parm);
            frmInput.ShowDialog();
            if (frmInput.DialogResult != DialogResult.OK)
            {
                return;
            }

            // The split takes Num as a quantity, so the entered amount travels as the quantity that
            // carries it. E.g. 36.00 of a line of 4 at 18.00 (Amount 72.00) splits off 2.
            decimal inputAmount = frmInput.DecimalValue;
            List<ModelTask> listTask = new List<ModelTask>();
            // Num is rounded to 6 places, half away from zero. For example, 10.00 of a line of 3
            // with Amount 31.00 gives 0.967742.
            ModelTask task = new ModelTask()
            {
                OrderNo = modelDt.Fpqqlsh,
                OrderSn = sortId,
                Num = Math.Round(modelDt.Num * inputAmount / modelDt.Amount, 6, MidpointRounding.AwayFromZero),
            };
            listTask.Add(task);

            // From here the amount split follows the same request, cache and close steps as the
            // quantity split.
            ResultData<String> response = new BllOrderPretreatment().OrderPretreatmentSplittingBll(listTask, this.DataModel);
            if (!response.Success)
            {
                MessageBox.Show("单据保存失败" + response.Message, "错误");
                return;
            }
            FunCache.RemoveAllCache("OrderPretreatmentDetail" + DataModel.Fpqqlsh);
            MessageBox.Show("单据保存成功,请在待处理订单选择开票", "成功");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 单据确认按钮
        /// 用来保存最终单据
        /// 在进行折扣操作时需要检查折扣附单列表是否符合
        /// 如果已设置附单折扣，需检测附单金额总和＝已折扣附单总和
        /// 如果已设置折扣总金额，需检测折扣总金额＝已折扣总金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOrderSaveToMx_Click(object sender, EventArgs e)
        {
            // In either mode the whole target must be allocated first. E.g. a target of 100 with
            // 70 allocated blocks the save.
            if (this.IsSetZkOrderAmount)
            {
                // Each branch names its own mode in the message. The check itself is identical in
                // both.
                if (this.ZkOrderSumAmount != this.ZkOrderAmount)
                {
                    MessageBox.Show("已选单据金额未分配完，无法提交订单", "提示");
                    return;
                }
            }
            else if (this.IsSetZkAmount)
            {
                if (this.ZkOrderSumAmount != this.ZkOrderAmount)
                {
                    MessageBox.Show("已设置折扣金额未分配完，无法提交订单", "提示");
                    return;
                }
            }
            // Totals are rebuilt from the current lines, because discount and split calls replace
            // lines without keeping the header sums in step.
            this.DataModel.Amount = 0;
            // These header writes stay on DataModel even when the check below refuses the save.
            // YTaxAmount is untouched, so a retry compares against the same baseline.
            this.DataModel.Tax = 0;
            this.DataModel.TaxAmount = 0;
            // The header becomes the plain line sums. For example, lines of 600 and 300 set
            // TaxAmount to 900.
            this.DataModel.OrderDt.ForEach(item =>
            {
                this.DataModel.Amount += item.Amount;
                this.DataModel.Tax += item.Tax;
                this.DataModel.TaxAmount += item.TaxAmount;
            });

            // Discount lines lower the line sum by what was allocated. E.g. lines now summing to
            // 900 plus 100 allocated must give the loaded 1000; any other result means the lines
            // no longer match the original.
            if ((this.DataModel.TaxAmount + this.ZkOrderAmount) != this.YTaxAmount)
            {
                // There is no tolerance. A sum that is off by 0.01 is refused.
                MessageBox.Show("单据保存失败，金额与原单不符", "提示");
                return;
            }

            #region 包装发起拆分单据
            List<ModelTask> listTask = new List<ModelTask>();
            // The tasks are read from grid cells, not from OrderDt, so a sorted grid gives the
            // same set of lines.
            for (int i = 0; i < this.DgvDataList.Rows.Count; i++)
            {
                // EditedFormattedValue includes a tick the user has not yet committed by leaving
                // the cell, so a box clicked just before pressing save still counts.
                if ((bool)this.DgvDataList.Rows[i].Cells[0].EditedFormattedValue)
                {
                    // Num is the line's full current quantity, parsed from the cell text with
                    // decimal.Parse.
                    ModelTask task = new ModelTask()
                    {
                        OrderNo = this.DgvDataList.Rows[i].Cells["DgvcDtFpqqlsh"].Value.ToString(),
                        OrderSn = int.Parse(this.DgvDataList.Rows[i].Cells["DgvcDtSortId"].Value.ToString()),
                        Num = decimal.Parse(this.DgvDataList.Rows[i].Cells["DgvcDtNum"].Value.ToString()),
                    };
                    listTask.Add(task);
                }
            }
            if (listTask is null) { listTask = new List<ModelTask>(); }
            // With no ticked lines and no allocated discount there is nothing to save.
            if (listTask.Count == 0 && this.ZkOrderAmount == 0)
            {
                MessageBox.Show("请选择商品", "提示");
                return;
            }
            #endregion
            #region 发起保存请求
            // Same key prefix the split handlers remove, so every save path clears the one cached
            // detail.
            string cachKey = "OrderPretreatmentDetail" + this.DataModel.Fpqqlsh;
            // No ticked lines but a positive allocated discount saves the discounted lines as they
            // are.
            if (listTask.Count == 0 && this.ZkOrderAmount > 0)
            {
                // With nothing ticked, the discounted DataModel is saved whole in a single
                // request.
                ResultData<String> response = new BllOrderPretreatment().SaveOrderPretreatmentToGoodsZk(this.DataModel);
                if (!response.Success)
                {
                    MessageBox.Show("单据保存失败" + response.Message, "错误");
                    return;
                }
                FunCache.RemoveAllCache(cachKey);
                MessageBox.Show("单据保存成功,请在待处理订单选择开票", "成功");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (listTask.Count < this.DataModel.OrderDt.Count)
            {
                // KpType 41 relationship rows are the ones TsBtnChoseOrder adds. Once discount
                // documents are attached, splitting is refused.
                int num = this.DataModel.OrderRt.Where(x => x.KpType == 41).Count();
                // Counts the KpType 41 rows that TsBtnChoseOrder added to OrderRt.
                if (num > 0)
                {
                    MessageBox.Show("单据已存在折扣单据,不能再进行拆分!", "警告");
                    return;
                }
                // The ticked lines are sent as split tasks together with the whole DataModel.
                ResultData<String> response = new BllOrderPretreatment().OrderPretreatmentSplittingBll(listTask, this.DataModel);

                if (!response.Success)
                {
                    MessageBox.Show("单据保存失败" + response.Message, "错误");
                    return;
                }
                FunCache.RemoveAllCache(cachKey);
                MessageBox.Show("单据保存成功,请在待处理订单选择开票", "成功");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // Reached when every line is ticked. It returns without a message and saves
                // nothing.
                return;
            }
            #endregion
        }

        /// <summary>
        /// 折扣选择单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsBtnChoseOrder_Click(object sender, EventArgs e)
        {
            // The reload is asynchronous and this returns at once. The user has to click again,
            // after the reload, to choose documents.
            if (this.IsSetZkOrderAmount || this.IsSetZkAmount)
            {
                // The confirm text asks whether to reset. Cancel keeps the current target and
                // allocation.
                if (MessageBox.Show("重新选择单据需要重置已设置信息", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                { return; }
                // After the reload the flags are false, so a second click reaches the document
                // dialog.
                this.GetOrderDetail(this.Fpqqlsh);
                return;
            }
            // The check here uses the untaxed Amount of ordinary lines, while the typed-total path
            // checks TaxAmount.
            decimal amount = this.DataModel.OrderDt.Where(a => a.Fphxz == 0).Sum(a => a.Amount);
            // Zero or negative untaxed totals are refused. For example, lines summing to 0 leave
            // nothing to discount.
            if (amount <= 0)
            {
                MessageBox.Show("无可折扣商品", "提示");
                return;
            }

            #region 发起整单折扣选单
            // Passes the header's untaxed Amount, along with the business id and the invoice type
            // code, to FrmInputOrder.
            ModelFormParmt parm = new ModelFormParmt()
            {
                TaskOrderNo = this.DataModel.Fpqqlsh,
                BusinessId = this.DataModel.BusinessId,
                Amount = this.DataModel.Amount,
                Fplxdm = this.DataModel.Fplxdm
            };
            FrmInputOrder frmInputOrder = new FrmInputOrder(parm);
            frmInputOrder.ShowDialog();

            if (frmInputOrder.DialogResult != DialogResult.OK)
            {
                return;
            }
            // The dialog's list replaces the empty one from LoadZkLable.
            this.ZkOrderlist = frmInputOrder.TaskList;
            // An empty pick leaves both flags false, so the other discount handlers still refuse
            // to act.
            if (this.ZkOrderlist is null || this.ZkOrderlist.Count == 0)
            {
                MessageBox.Show("单据信息读取错误", "错误");
                return;
            }
            #endregion

            #region 计算折扣总和并加载折扣标签
            // The absolute value of the combined sum is used, not the sum of absolute values. E.g.
            // documents of -30 and -20 give a target of 50, but -30 and +10 give 20.
            decimal sum = this.ZkOrderlist.Sum(a => a.SaleOutMt.TaxAmount);
            this.ShowZkLable(Math.Abs(sum));
            // One local-time string is used for every relationship row and detail row added below.
            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // All relationship rows share one timestamp and carry KpType 41. The save path tests
            // for that type to block splitting.
            this.ZkOrderlist.ForEach(a =>
            {
                // Added only to the in-memory DataModel. A reload through GetOrderDetail replaces
                // the model and drops them.
                this.DataModel.OrderRt.Add(new TableOrderRelationship()
                {
                    Fpqqlsh = this.DataModel.Fpqqlsh,
                    OrderNo = a.OrderNo,
                    Status = 1,
                    AddTime = dateTime,
                    Lastmodifytime = dateTime,
                    KpType = 41,
                    EntId = this.DataModel.EntId,
                });
                // One detail row per line of each chosen document. SortId takes that document
                // line's OrderSn, not a line of this document.
                List<TableOrderRelationshipDt> rtList = a.SaleOutMt.OrderDt.Select(dt => new TableOrderRelationshipDt()
                {
                    Fpqqlsh = this.DataModel.Fpqqlsh,
                    OrderNo = a.OrderNo,
                    GoodsId = dt.GoodsId,
                    SortId = dt.OrderSn,
                    Pihao = dt.Pihao,
                    AddTime = dateTime,
                }).ToList();
                this.DataModel.OrderRtDetail.AddRange(rtList);
            });
            // The flag is set only after the target and the relationship rows exist, so a failure
            // above leaves the form out of document mode.
            this.IsSetZkOrderAmount = true;
            #endregion
        }

        /// <summary>
        /// 折扣设置金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSetTaxAmount_Click(object sender, EventArgs e)
        {
            if (this.IsSetZkOrderAmount || this.IsSetZkAmount)
            {
                if (MessageBox.Show("重新设置需要重置现有数据", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                { return; }
                this.GetOrderDetail(this.Fpqqlsh);
                return;
            }

            // Uses TaxAmount of ordinary lines, so a typed target is checked against tax-inclusive
            // figures.
            decimal amount = this.DataModel.OrderDt.Where(a => a.Fphxz == 0).Sum(a => a.TaxAmount);
            if (amount <= 0)
            {
                MessageBox.Show("无可折扣商品", "提示");
                return;
            }
            // Amount carries the ordinary lines' tax-inclusive total into the dialog, and TaskType
            // and FrmType both mark the total mode.
            ModelFormParmt parm = new ModelFormParmt()
            {
                TaskType = "ZkSumAmount",
                FrmType = "ZkSumAmount",
                FrmTitle = "设置折扣含税金额",
                Amount = amount,
            };

            FrmInputField frmInput = new FrmInputField(parm);
            frmInput.ShowDialog();
            if (frmInput.DialogResult != DialogResult.OK)
            {
                return;
            }
            this.ZkOrderSumAmount = frmInput.DecimalValue;
            // The raw input is stored first and then replaced with its absolute value inside
            // ShowZkLable. E.g. typing -80 leaves a target of 80.
            this.ShowZkLable(Math.Abs(this.ZkOrderSumAmount));
            // Set last, after the labels show the target. While it is set, TsBtnChoseOrder and
            // this button only offer a reset.
            this.IsSetZkAmount = true;
        }

        /// <summary>
        /// 单商品折扣设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsBtnDiscount_Click(object sender, EventArgs e)
        {
            // With no target, there is nothing to allocate a line discount against.
            if (!this.IsSetZkAmount && !this.IsSetZkOrderAmount)
            {
                MessageBox.Show("请设置折扣含税金额", "提示");
                return;
            }
            int currentRow = this.DgvDataList.CurrentCell.RowIndex;
            int sortId = int.Parse(this.DgvDataList.Rows[currentRow].Cells["DgvcDtSortId"].Value.ToString());
            // The row's tax-inclusive amount, parsed from the cell text, is used only to prefill
            // the dialog.
            decimal amount = decimal.Parse(this.DgvDataList.Rows[currentRow].Cells["DgvcDtTaxAmount"].Value.ToString());
            // The prefilled value is capped at what remains. E.g. with a target of 100, 70 already
            // allocated and a line of 50, the dialog opens with 30. Only the prefill is capped;
            // the value entered is not re-checked here.
            if (amount > this.ZkOrderSumAmount - this.ZkOrderAmount)
            {
                amount = this.ZkOrderSumAmount - this.ZkOrderAmount;
            }

            #region 接收折扣行单行折扣金额
            ModelFormParmt parm = new ModelFormParmt()
            {
                TaskType = "ZkAmount",
                FrmType = "ZkAmount",
                FrmTitle = "设置商品折扣行金额",
                Amount = amount,
            };

            FrmInputField frmInput = new FrmInputField(parm);
            frmInput.ShowDialog();
            if (frmInput.DialogResult != DialogResult.OK)
            {
                return;
            }
            decimal inputAmount = frmInput.DecimalValue;
            #endregion

            #region 发起单品折扣处理请求
            // ZkOrderlist is empty in typed-total mode and holds the chosen documents in document
            // mode. It is passed in both cases.
            ResultData<TableOrderPretreatmentMt> response = new ResultData<TableOrderPretreatmentMt>();
            if (this.ZkOrderlist.Count > 0)
            {
                response = new BllOrderPretreatment().SetOrderPretreatmentToGoodsZk(this.DataModel, sortId, inputAmount, this.ZkOrderlist);
            }
            else
            {
                response = new BllOrderPretreatment().SetOrderPretreatmentToGoodsZk(this.DataModel, sortId, inputAmount, this.ZkOrderlist);
            }
            // On failure, the counters and DataModel stay as they were.
            if (!response.Success)
            {
                MessageBox.Show(response.Message, "错误");
                return;
            }
            // The running total must move with every accepted line discount, because the save
            // compares it with the target and adds it back to the line totals.
            this.ZkOrderAmount += inputAmount;
            this.TsLabZkOrderAmount.Text = this.ZkOrderAmount.ToString();
            // The returned model replaces DataModel, and the grid is rebound to it, so the new
            // discount line appears.
            this.DataModel = response.DataModel;
            this.LoadDgvcData();
            #endregion
        }

        /// <summary>
        /// 单商品折扣删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsBtnDiscountDlt_Click(object sender, EventArgs e)
        {
            // No mode flag is checked. The menu offers this item on any KpType "6" row.
            int currentRow = this.DgvDataList.CurrentCell.RowIndex;
            int sortId = int.Parse(this.DgvDataList.Rows[currentRow].Cells["DgvcDtSortId"].Value.ToString());
            // Read before the call, because the returned model no longer contains this discount
            // row.
            decimal amount = decimal.Parse(this.DgvDataList.Rows[currentRow].Cells["DgvcDtTaxAmount"].Value.ToString());
            if (sortId <= 0)
            {
                MessageBox.Show("单据明细读取错误");
            }

            #region 发起单品折扣处理请求
            // The request removes the discount row identified by SortId from the current
            // DataModel.
            var response = new BllOrderPretreatment().ClearOrderPretreatmentToGoodsZk(this.DataModel, sortId);
            if (!response.Success)
            {
                MessageBox.Show(response.Message, "错误");
                return;
            }

            // The row's stored amount may be negative, so its absolute value is taken back off.
            // E.g. a row of -30 lowers the allocated total by 30.
            this.ZkOrderAmount -= Math.Abs(amount);
            this.TsLabZkOrderAmount.Text = this.ZkOrderAmount.ToString();
            // As with adding, the returned model replaces DataModel, and the grid is rebound.
            this.DataModel = response.DataModel;
            this.LoadDgvcData();
            #endregion
        }

        /// <summary>
        /// 整单折扣
        /// 平摊订单折扣金额到未折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSetOrderDistAmount_Click(object sender, EventArgs e)
        {
            if (!this.IsSetZkAmount && !this.IsSetZkOrderAmount)
            {
                MessageBox.Show("请设置折扣含税金额", "提示");
                return;
            }
            // Requires a positive unallocated remainder. E.g. a target of 100 with 100 already
            // allocated is refused.
            if (this.ZkOrderSumAmount - this.ZkOrderAmount <= 0)
            {
                MessageBox.Show("暂无可折扣明细", "提示");
                return;
            }
            // Spreading over the whole order is allowed only for a typed target, not for chosen
            // discount documents.
            if (IsSetZkOrderAmount)
            {
                MessageBox.Show("选择单据的情况下不能整单折扣", "提示");
                return;
            }

            // The remainder is target minus allocated. For example, a target of 100 with 30
            // allocated spreads 70.
            decimal amount = this.ZkOrderSumAmount - this.ZkOrderAmount;
            if (MessageBox.Show("是否按照订单金额均分剩余可折扣含税金额(" + amount.ToString() + ") ", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            #region 发起整单折扣处理
            // The whole remainder is sent in one request against the current DataModel.
            var response = new BllOrderPretreatment().SetOrderPretreatmentToOrderZk(this.DataModel, amount);
            if (!response.Success)
            {
                MessageBox.Show(response.Message, "错误");
                return;
            }
            // The whole remainder is allocated at once, so afterwards ZkOrderAmount equals
            // ZkOrderSumAmount and the save's allocation check passes.
            this.ZkOrderAmount += amount;
            this.TsLabZkOrderAmount.Text = this.ZkOrderAmount.ToString();
            this.DataModel = response.DataModel;
            this.LoadDgvcData();
            #endregion
        }

        private void FrmOrderPretreatmentEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// Only the column is added or removed. The bound lines and the save are unaffected.
        /// </summary>
        private void GYZZ_Click(object sender, EventArgs e)
        {
            // A toggle: the first click adds an unbound column at display position 1, and the next
            // click removes it.
            if (this.DgvDataList.Columns.Contains("DGVCGYZZ"))
            {
                this.DgvDataList.Columns.Remove(this.DgvDataList.Columns["DGVCGYZZ"]);
            }
            else
            {
                // The column has no DataPropertyName, so its cells are not filled from the bound
                // lines.
                DataGridViewColumn column = new DataGridViewTextBoxColumn
                {
                    Name = "DGVCGYZZ",
                    HeaderText = "国药准字",
                    DisplayIndex = 1,
                    DefaultCellStyle = new DataGridViewCellStyle()
                };

                // AddRange is given a single column. The DisplayIndex of 1 places it just after
                // the checkbox column.
                this.DgvDataList.Columns.AddRange(column);
            }
        }

        /// <summary>
        /// Disposing components also disposes the context menu strip created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel, the grid with its 22 columns, the toolbar and the context menu, and
        /// wires the Load, FormClosing, CellMouseDown and click handlers. The discount labels are
        /// right-aligned on the toolbar. DgvcDtFphxz and DgvcDtKpType are hidden, yet the handlers
        /// read them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderPretreatmentEdit));
            this.PlanerderPretreatmentEdit = new System.Windows.Forms.Panel();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.DgvcCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcDtSortId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtFphxz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtGoodsCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtGoodsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtGoodsSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtTaxPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtHsbz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtGoodsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtPihao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtKpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtZeroRateFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtEntId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtSpflbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolStripOrderEdit = new System.Windows.Forms.ToolStrip();
            this.BtnOrderSaveToMx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TsBtnChoseOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TsLabSumOrderAmount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripLabel();
            this.TsLabSumOrder = new System.Windows.Forms.ToolStripLabel();
            this.LabFg = new System.Windows.Forms.ToolStripLabel();
            this.TsLabZkOrderAmount = new System.Windows.Forms.ToolStripLabel();
            this.TsLabZkOrder = new System.Windows.Forms.ToolStripLabel();
            this.BtnSetTaxAmount = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnSetOrderZkAmount = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.GYZZ = new System.Windows.Forms.ToolStripButton();
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TsBtnDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.TsBtnDiscountDlt = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnSplittingNum = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnSplittingAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.PlanerderPretreatmentEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.ToolStripOrderEdit.SuspendLayout();
            this.GridViewContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlanerderPretreatmentEdit
            // 
            this.PlanerderPretreatmentEdit.Controls.Add(this.DgvDataList);
            this.PlanerderPretreatmentEdit.Controls.Add(this.ToolStripOrderEdit);
            this.PlanerderPretreatmentEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlanerderPretreatmentEdit.Location = new System.Drawing.Point(0, 0);
            this.PlanerderPretreatmentEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PlanerderPretreatmentEdit.Name = "PlanerderPretreatmentEdit";
            this.PlanerderPretreatmentEdit.Size = new System.Drawing.Size(1088, 778);
            this.PlanerderPretreatmentEdit.TabIndex = 0;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToOrderColumns = true;
            this.DgvDataList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvcCheckBox,
            this.DgvcDtSortId,
            this.DgvcDtFpqqlsh,
            this.DgvcDtFphxz,
            this.DgvcDtGoodsCode,
            this.DgvcDtGoodsName,
            this.DgvcDtGoodsSpec,
            this.DgvcDtUnit,
            this.DgvcDtNum,
            this.DgvcDtPrice,
            this.DgvcDtTaxPrice,
            this.DgvcDtAmount,
            this.DgvcDtTaxAmount,
            this.DgvcDtRate,
            this.DgvcDtTax,
            this.DgvcDtHsbz,
            this.DgvcDtGoodsId,
            this.DgvcDtPihao,
            this.DgvcDtKpType,
            this.DgvcDtZeroRateFlag,
            this.DgvcDtEntId,
            this.DgvcDtSpflbm});
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 38);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersVisible = false;
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 27;
            this.DgvDataList.Size = new System.Drawing.Size(1088, 740);
            this.DgvDataList.TabIndex = 1;
            this.DgvDataList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataList_CellMouseDown);
            // 
            // DgvcCheckBox
            // 
            this.DgvcCheckBox.HeaderText = "选择";
            this.DgvcCheckBox.MinimumWidth = 8;
            this.DgvcCheckBox.Name = "DgvcCheckBox";
            this.DgvcCheckBox.Width = 50;
            // 
            // DgvcDtSortId
            // 
            this.DgvcDtSortId.DataPropertyName = "SortId";
            this.DgvcDtSortId.HeaderText = "序号";
            this.DgvcDtSortId.MinimumWidth = 8;
            this.DgvcDtSortId.Name = "DgvcDtSortId";
            this.DgvcDtSortId.ReadOnly = true;
            this.DgvcDtSortId.Width = 60;
            // 
            // DgvcDtFpqqlsh
            // 
            this.DgvcDtFpqqlsh.DataPropertyName = "Fpqqlsh";
            this.DgvcDtFpqqlsh.HeaderText = "单据编号";
            this.DgvcDtFpqqlsh.MinimumWidth = 8;
            this.DgvcDtFpqqlsh.Name = "DgvcDtFpqqlsh";
            this.DgvcDtFpqqlsh.ReadOnly = true;
            this.DgvcDtFpqqlsh.Width = 200;
            // 
            // DgvcDtFphxz
            // 
            this.DgvcDtFphxz.DataPropertyName = "Fphxz";
            this.DgvcDtFphxz.HeaderText = "发票行性质";
            this.DgvcDtFphxz.MinimumWidth = 8;
            this.DgvcDtFphxz.Name = "DgvcDtFphxz";
            this.DgvcDtFphxz.ReadOnly = true;
            this.DgvcDtFphxz.Visible = false;
            this.DgvcDtFphxz.Width = 150;
            // 
            // DgvcDtGoodsCode
            // 
            this.DgvcDtGoodsCode.DataPropertyName = "GoodsCode";
            this.DgvcDtGoodsCode.HeaderText = "商品编号";
            this.DgvcDtGoodsCode.MinimumWidth = 8;
            this.DgvcDtGoodsCode.Name = "DgvcDtGoodsCode";
            this.DgvcDtGoodsCode.ReadOnly = true;
            this.DgvcDtGoodsCode.Width = 150;
            // 
            // DgvcDtGoodsName
            // 
            this.DgvcDtGoodsName.DataPropertyName = "GoodsName";
            this.DgvcDtGoodsName.HeaderText = "商品名称";
            this.DgvcDtGoodsName.MinimumWidth = 8;
            this.DgvcDtGoodsName.Name = "DgvcDtGoodsName";
            this.DgvcDtGoodsName.ReadOnly = true;
            this.DgvcDtGoodsName.Width = 200;
            // 
            // DgvcDtGoodsSpec
            // 
            this.DgvcDtGoodsSpec.DataPropertyName = "GoodsSpec";
            this.DgvcDtGoodsSpec.HeaderText = "商品规格";
            this.DgvcDtGoodsSpec.MinimumWidth = 8;
            this.DgvcDtGoodsSpec.Name = "DgvcDtGoodsSpec";
            this.DgvcDtGoodsSpec.ReadOnly = true;
            this.DgvcDtGoodsSpec.Width = 150;
            // 
            // DgvcDtUnit
            // 
            this.DgvcDtUnit.DataPropertyName = "Unit";
            this.DgvcDtUnit.HeaderText = "包装单位";
            this.DgvcDtUnit.MinimumWidth = 8;
            this.DgvcDtUnit.Name = "DgvcDtUnit";
            this.DgvcDtUnit.ReadOnly = true;
            this.DgvcDtUnit.Width = 80;
            // 
            // DgvcDtNum
            // 
            this.DgvcDtNum.DataPropertyName = "Num";
            this.DgvcDtNum.HeaderText = "商品数量";
            this.DgvcDtNum.MinimumWidth = 8;
            this.DgvcDtNum.Name = "DgvcDtNum";
            this.DgvcDtNum.ReadOnly = true;
            this.DgvcDtNum.Width = 200;
            // 
            // DgvcDtPrice
            // 
            this.DgvcDtPrice.DataPropertyName = "Price";
            this.DgvcDtPrice.HeaderText = "单价";
            this.DgvcDtPrice.MinimumWidth = 8;
            this.DgvcDtPrice.Name = "DgvcDtPrice";
            this.DgvcDtPrice.ReadOnly = true;
            this.DgvcDtPrice.Width = 200;
            // 
            // DgvcDtTaxPrice
            // 
            this.DgvcDtTaxPrice.DataPropertyName = "TaxPrice";
            this.DgvcDtTaxPrice.HeaderText = "含税价";
            this.DgvcDtTaxPrice.MinimumWidth = 8;
            this.DgvcDtTaxPrice.Name = "DgvcDtTaxPrice";
            this.DgvcDtTaxPrice.ReadOnly = true;
            this.DgvcDtTaxPrice.Width = 200;
            // 
            // DgvcDtAmount
            // 
            this.DgvcDtAmount.DataPropertyName = "Amount";
            this.DgvcDtAmount.HeaderText = "金额";
            this.DgvcDtAmount.MinimumWidth = 8;
            this.DgvcDtAmount.Name = "DgvcDtAmount";
            this.DgvcDtAmount.ReadOnly = true;
            this.DgvcDtAmount.Width = 200;
            // 
            // DgvcDtTaxAmount
            // 
            this.DgvcDtTaxAmount.DataPropertyName = "TaxAmount";
            this.DgvcDtTaxAmount.HeaderText = "含税金额";
            this.DgvcDtTaxAmount.MinimumWidth = 8;
            this.DgvcDtTaxAmount.Name = "DgvcDtTaxAmount";
            this.DgvcDtTaxAmount.ReadOnly = true;
            this.DgvcDtTaxAmount.Width = 200;
            // 
            // DgvcDtRate
            // 
            this.DgvcDtRate.DataPropertyName = "Rate";
            this.DgvcDtRate.HeaderText = "税率";
            this.DgvcDtRate.MinimumWidth = 8;
            this.DgvcDtRate.Name = "DgvcDtRate";
            this.DgvcDtRate.ReadOnly = true;
            this.DgvcDtRate.Width = 150;
            // 
            // DgvcDtTax
            // 
            this.DgvcDtTax.DataPropertyName = "Tax";
            this.DgvcDtTax.HeaderText = "税额";
            this.DgvcDtTax.MinimumWidth = 8;
            this.DgvcDtTax.Name = "DgvcDtTax";
            this.DgvcDtTax.ReadOnly = true;
            this.DgvcDtTax.Width = 200;
            // 
            // DgvcDtHsbz
            // 
            this.DgvcDtHsbz.DataPropertyName = "Hsbz";
            this.DgvcDtHsbz.HeaderText = "含税标志";
            this.DgvcDtHsbz.MinimumWidth = 8;
            this.DgvcDtHsbz.Name = "DgvcDtHsbz";
            this.DgvcDtHsbz.Visible = false;
            this.DgvcDtHsbz.Width = 150;
            // 
            // DgvcDtGoodsId
            // 
            this.DgvcDtGoodsId.DataPropertyName = "GoodsId";
            this.DgvcDtGoodsId.HeaderText = "商品Id";
            this.DgvcDtGoodsId.MinimumWidth = 8;
            this.DgvcDtGoodsId.Name = "DgvcDtGoodsId";
            this.DgvcDtGoodsId.Visible = false;
            this.DgvcDtGoodsId.Width = 150;
            // 
            // DgvcDtPihao
            // 
            this.DgvcDtPihao.DataPropertyName = "Pihao";
            this.DgvcDtPihao.HeaderText = "批号";
            this.DgvcDtPihao.MinimumWidth = 8;
            this.DgvcDtPihao.Name = "DgvcDtPihao";
            this.DgvcDtPihao.ReadOnly = true;
            this.DgvcDtPihao.Width = 300;
            // 
            // DgvcDtKpType
            // 
            this.DgvcDtKpType.DataPropertyName = "KpType";
            this.DgvcDtKpType.HeaderText = "开票类型";
            this.DgvcDtKpType.MinimumWidth = 8;
            this.DgvcDtKpType.Name = "DgvcDtKpType";
            this.DgvcDtKpType.Visible = false;
            this.DgvcDtKpType.Width = 150;
            // 
            // DgvcDtZeroRateFlag
            // 
            this.DgvcDtZeroRateFlag.DataPropertyName = "ZeroRateFlag";
            this.DgvcDtZeroRateFlag.HeaderText = "零税率";
            this.DgvcDtZeroRateFlag.MinimumWidth = 8;
            this.DgvcDtZeroRateFlag.Name = "DgvcDtZeroRateFlag";
            this.DgvcDtZeroRateFlag.Visible = false;
            this.DgvcDtZeroRateFlag.Width = 150;
            // 
            // DgvcDtEntId
            // 
            this.DgvcDtEntId.DataPropertyName = "EntId";
            this.DgvcDtEntId.HeaderText = "机构Id";
            this.DgvcDtEntId.MinimumWidth = 8;
            this.DgvcDtEntId.Name = "DgvcDtEntId";
            this.DgvcDtEntId.Visible = false;
            this.DgvcDtEntId.Width = 150;
            // 
            // DgvcDtSpflbm
            // 
            this.DgvcDtSpflbm.DataPropertyName = "Spflbm";
            this.DgvcDtSpflbm.HeaderText = "商品编码";
            this.DgvcDtSpflbm.MinimumWidth = 8;
            this.DgvcDtSpflbm.Name = "DgvcDtSpflbm";
            this.DgvcDtSpflbm.ReadOnly = true;
            this.DgvcDtSpflbm.Width = 200;
            // 
            // ToolStripOrderEdit
            // 
            this.ToolStripOrderEdit.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ToolStripOrderEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnOrderSaveToMx,
            this.toolStripSeparator1,
            this.TsBtnChoseOrder,
            this.toolStripSeparator2,
            this.TsLabSumOrderAmount,
            this.toolStripSeparator3,
            this.TsLabSumOrder,
            this.LabFg,
            this.TsLabZkOrderAmount,
            this.TsLabZkOrder,
            this.BtnSetTaxAmount,
            this.toolStripSeparator4,
            this.BtnSetOrderZkAmount,
            this.toolStripSeparator5,
            this.GYZZ});
            this.ToolStripOrderEdit.Location = new System.Drawing.Point(0, 0);
            this.ToolStripOrderEdit.Name = "ToolStripOrderEdit";
            this.ToolStripOrderEdit.Size = new System.Drawing.Size(1088, 38);
            this.ToolStripOrderEdit.TabIndex = 0;
            this.ToolStripOrderEdit.Text = "toolStrip1";
            // 
            // BtnOrderSaveToMx
            // 
            this.BtnOrderSaveToMx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnOrderSaveToMx.ForeColor = System.Drawing.Color.Blue;
            this.BtnOrderSaveToMx.Image = ((System.Drawing.Image)(resources.GetObject("BtnOrderSaveToMx.Image")));
            this.BtnOrderSaveToMx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnOrderSaveToMx.Name = "BtnOrderSaveToMx";
            this.BtnOrderSaveToMx.Size = new System.Drawing.Size(86, 33);
            this.BtnOrderSaveToMx.Text = "单据保存";
            this.BtnOrderSaveToMx.Click += new System.EventHandler(this.BtnOrderSaveToMx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // TsBtnChoseOrder
            // 
            this.TsBtnChoseOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsBtnChoseOrder.ForeColor = System.Drawing.Color.Maroon;
            this.TsBtnChoseOrder.Image = ((System.Drawing.Image)(resources.GetObject("TsBtnChoseOrder.Image")));
            this.TsBtnChoseOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsBtnChoseOrder.Name = "TsBtnChoseOrder";
            this.TsBtnChoseOrder.Size = new System.Drawing.Size(122, 33);
            this.TsBtnChoseOrder.Text = "折扣选择单据";
            this.TsBtnChoseOrder.Click += new System.EventHandler(this.TsBtnChoseOrder_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // TsLabSumOrderAmount
            // 
            this.TsLabSumOrderAmount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TsLabSumOrderAmount.ForeColor = System.Drawing.Color.Red;
            this.TsLabSumOrderAmount.Name = "TsLabSumOrderAmount";
            this.TsLabSumOrderAmount.Size = new System.Drawing.Size(21, 33);
            this.TsLabSumOrderAmount.Text = "0";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(0, 33);
            // 
            // TsLabSumOrder
            // 
            this.TsLabSumOrder.ActiveLinkColor = System.Drawing.Color.Black;
            this.TsLabSumOrder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TsLabSumOrder.ForeColor = System.Drawing.Color.Red;
            this.TsLabSumOrder.Name = "TsLabSumOrder";
            this.TsLabSumOrder.Size = new System.Drawing.Size(86, 33);
            this.TsLabSumOrder.Text = "含税金额:";
            // 
            // LabFg
            // 
            this.LabFg.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.LabFg.Name = "LabFg";
            this.LabFg.Size = new System.Drawing.Size(34, 33);
            this.LabFg.Text = "---";
            // 
            // TsLabZkOrderAmount
            // 
            this.TsLabZkOrderAmount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TsLabZkOrderAmount.ForeColor = System.Drawing.Color.Blue;
            this.TsLabZkOrderAmount.Name = "TsLabZkOrderAmount";
            this.TsLabZkOrderAmount.Size = new System.Drawing.Size(21, 33);
            this.TsLabZkOrderAmount.Text = "0";
            // 
            // TsLabZkOrder
            // 
            this.TsLabZkOrder.ActiveLinkColor = System.Drawing.Color.Blue;
            this.TsLabZkOrder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TsLabZkOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsLabZkOrder.ForeColor = System.Drawing.Color.Blue;
            this.TsLabZkOrder.Name = "TsLabZkOrder";
            this.TsLabZkOrder.Size = new System.Drawing.Size(140, 33);
            this.TsLabZkOrder.Text = "已折扣含税金额:";
            // 
            // BtnSetTaxAmount
            // 
            this.BtnSetTaxAmount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnSetTaxAmount.ForeColor = System.Drawing.Color.DarkViolet;
            this.BtnSetTaxAmount.Image = ((System.Drawing.Image)(resources.GetObject("BtnSetTaxAmount.Image")));
            this.BtnSetTaxAmount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnSetTaxAmount.Name = "BtnSetTaxAmount";
            this.BtnSetTaxAmount.Size = new System.Drawing.Size(122, 33);
            this.BtnSetTaxAmount.Text = "折扣设置金额";
            this.BtnSetTaxAmount.Click += new System.EventHandler(this.BtnSetTaxAmount_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // BtnSetOrderZkAmount
            // 
            this.BtnSetOrderZkAmount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnSetOrderZkAmount.ForeColor = System.Drawing.Color.Magenta;
            this.BtnSetOrderZkAmount.Image = ((System.Drawing.Image)(resources.GetObject("BtnSetOrderZkAmount.Image")));
            this.BtnSetOrderZkAmount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnSetOrderZkAmount.Name = "BtnSetOrderZkAmount";
            this.BtnSetOrderZkAmount.Size = new System.Drawing.Size(86, 33);
            this.BtnSetOrderZkAmount.Text = "整单折扣";
            this.BtnSetOrderZkAmount.Click += new System.EventHandler(this.BtnSetOrderDistAmount_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 38);
            // 
            // GYZZ
            // 
            this.GYZZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.GYZZ.ForeColor = System.Drawing.Color.Magenta;
            this.GYZZ.Image = ((System.Drawing.Image)(resources.GetObject("GYZZ.Image")));
            this.GYZZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.GYZZ.Name = "GYZZ";
            this.GYZZ.Size = new System.Drawing.Size(86, 33);
            this.GYZZ.Text = "国药准字";
            this.GYZZ.Click += new System.EventHandler(this.GYZZ_Click);
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsBtnDiscount,
            this.TsBtnDiscountDlt,
            this.BtnSplittingNum,
            this.BtnSplittingAmount});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            this.GridViewContextMenuStrip.Size = new System.Drawing.Size(171, 124);
            // 
            // TsBtnDiscount
            // 
            this.TsBtnDiscount.Name = "TsBtnDiscount";
            this.TsBtnDiscount.Size = new System.Drawing.Size(170, 30);
            this.TsBtnDiscount.Text = "商品折扣行";
            this.TsBtnDiscount.Click += new System.EventHandler(this.TsBtnDiscount_Click);
            // 
            // TsBtnDiscountDlt
            // 
            this.TsBtnDiscountDlt.Name = "TsBtnDiscountDlt";
            this.TsBtnDiscountDlt.Size = new System.Drawing.Size(170, 30);
            this.TsBtnDiscountDlt.Text = "删除折扣行";
            this.TsBtnDiscountDlt.Click += new System.EventHandler(this.TsBtnDiscountDlt_Click);
            // 
            // BtnSplittingNum
            // 
            this.BtnSplittingNum.Name = "BtnSplittingNum";
            this.BtnSplittingNum.Size = new System.Drawing.Size(170, 30);
            this.BtnSplittingNum.Text = "按数量拆分";
            this.BtnSplittingNum.Click += new System.EventHandler(this.BtnSplittingNum_Click);
            // 
            // BtnSplittingAmount
            // 
            this.BtnSplittingAmount.Name = "BtnSplittingAmount";
            this.BtnSplittingAmount.Size = new System.Drawing.Size(170, 30);
            this.BtnSplittingAmount.Text = "按金额拆分";
            this.BtnSplittingAmount.Click += new System.EventHandler(this.BtnSplittingAmount_Click);
            // 
            // FrmOrderPretreatmentEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1088, 778);
            this.Controls.Add(this.PlanerderPretreatmentEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmOrderPretreatmentEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "待处理单据编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrderPretreatmentEdit_FormClosing);
            this.Load += new System.EventHandler(this.FrmOrderPretreatmentEdit_Load);
            this.PlanerderPretreatmentEdit.ResumeLayout(false);
            this.PlanerderPretreatmentEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.ToolStripOrderEdit.ResumeLayout(false);
            this.ToolStripOrderEdit.PerformLayout();
            this.GridViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
