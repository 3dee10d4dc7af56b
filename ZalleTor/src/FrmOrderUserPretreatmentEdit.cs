/*
 * Loads the sale-out detail lines for a set of tasks, lets the user reorder, merge, retag or split
 * them, and saves the result as one pretreatment order. Loading runs on a background delegate, and
 * the grid is bound back on the UI thread to the lines of DataModel. Every edit acts on
 * DataModel.OrderDt and keeps DataModel.OrderOldData in step by SortId, so each line's old-data
 * entries follow it when it moves. The two split actions and the save each hand DataModel to
 * BllOrderPretreatment and close the form with OK on success.
 */
using ZalleTorModel;
using ElsaVik;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalleTor
{
    public partial class FrmOrderUserPretreatmentEdit : Form
    {
        /// <summary>
        /// The tasks whose OrderNo values choose which detail lines are fetched; the auto-merge
        /// button also checks their BusinessId.
        /// </summary>
        public List<ModelTask> TaskList { get; set; }
        /// <summary>
        /// Null until a background fetch succeeds; saving, merging, splitting and row moves all
        /// work on this object.
        /// </summary>
        public TableOrderPretreatmentMt DataModel { get; set; }
        public List<ModelSaleOutMt> ModelSaleOutMtLsit { get; set; }
        /// <summary>
        /// Set to the same list as DataModel.OrderDt when the grid is bound, so the move helper can
        /// find a line by its grid row index.
        /// </summary>
        private List<TableOrderPretreatmentDt> Dt = new List<TableOrderPretreatmentDt>();

        public FrmOrderUserPretreatmentEdit(List<ModelTask> taskList)
        {
            InitializeComponent();
            this.TaskList = taskList;
        }

        private void FrmOrderPretreatmentEdit_Load(object sender, EventArgs e)
        {
            // Raises the height from the designer's 27 for rows created from now on, so it must
            // come before the data is bound.
            DgvDataList.RowTemplate.Height = 40;
            DgvDataList.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DgvDataList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; //列标题居中
            DgvDataList.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            DgvDataList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            new ZJBG.DataGridViewColumnOrderBy.FrmGridSet().SetDgv(this);
            // Column 0 is the tick column, so freezing it keeps it visible while scrolling
            // sideways.
            DgvDataList.Columns[0].Frozen = true;
            获取单据明细();
        }

        /// <summary>
        /// Sends the task order numbers to the sale-out BLL, converts the returned lines into
        /// DataModel off the UI thread, then binds the grid; both Load and the reload button call
        /// it.
        /// </summary>
        public void 获取单据明细()
        {
            ResultData<ModelSaleOutDt> resData = new ResultData<ModelSaleOutDt>();
            List<string> djbhList = new List<string>();
            foreach (var d in TaskList)
            {
                djbhList.Add(d.OrderNo);
            }
            // The completion callback posts back through this.BeginInvoke, which needs a window
            // handle.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // Delegate BeginInvoke runs this body off the UI thread, and the callback runs once it
            // finishes, even after the early returns below.
            new Action(() =>
            {
                resData = new BllOrderSaleOut().GetModelSaleOutDtListBll(djbhList);
                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                if (resData.DataList==null || resData.DataList.Count==0)
                {
                    return;
                }
                // On failure DataModel keeps its earlier value, so the callback rebinds the old
                // lines, or nothing on a first load.
                var res = new BllOrderPretreatment().未开模型转换成待处理模型(TaskList, resData.DataList);
                if (res.Success)
                {
                    DataModel = res.DataModel;
                }
            }).BeginInvoke(asy =>
            {
                try
                {
                // Control.BeginInvoke throws InvalidOperationException once the form's handle is
                // gone, so a form closed during the fetch just drops the result.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (DataModel == null)
                    {
                        return;
                    }
                    Dt = DataModel.OrderDt;
                    DgvDataList.DataSource = new SortableBindingList<TableOrderPretreatmentDt>(DataModel.OrderDt);
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
        }

        /// <summary>
        /// Swaps the current line with the one above it in the data, their SortIds and their
        /// old-data entries, then moves the tick and the selection with it.
        /// </summary>
        private void 向上移动当前行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentRow == null || DgvDataList.CurrentRow.Index == -1)
            {
                return;
            }
            // Commits a pending tick edit so the check cell's Value read below is current.
            DgvDataList.EndEdit();
            var a = DgvDataList.CurrentRow.Index;
            if (a - 1 < 0)
            {
                return;
            }
            修改序号和对应原始数据序号(a, false);
            // The tick column has no DataPropertyName, so its value stays with the grid position;
            // these lines carry the moved line's tick to its new row.
            var bz = DgvDataList.Rows[a].Cells["DgvcCheckBox"] as DataGridViewCheckBoxCell;
            if (bz.Value != null && (bool)bz.Value)
            {
                bz.Value = false;
                DgvDataList.Rows[a - 1].Cells["DgvcCheckBox"].Value = true;
            }
            // Keeps the moved line current so repeated clicks keep moving the same line.
            DgvDataList.CurrentCell = DgvDataList.Rows[a - 1].Cells[DgvDataList.CurrentCell.ColumnIndex];
            DgvDataList.Refresh();
        }

        private void 向下移动当前行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentRow == null || DgvDataList.CurrentRow.Index == -1)
            {
                return;
            }
            DgvDataList.EndEdit();
            var a = DgvDataList.CurrentRow.Index;
            // The last row has nothing below it to swap with.
            if (a + 1 > DgvDataList.Rows.Count - 1)
            {
                return;
            }
            修改序号和对应原始数据序号(a, true);
            var bz = DgvDataList.Rows[a].Cells["DgvcCheckBox"] as DataGridViewCheckBoxCell;
            if (bz.Value != null && (bool)bz.Value)
            {
                bz.Value = false;
                DgvDataList.Rows[a + 1].Cells["DgvcCheckBox"].Value = true;
            }
            DgvDataList.CurrentCell = DgvDataList.Rows[a + 1].Cells[DgvDataList.CurrentCell.ColumnIndex];
            DgvDataList.Refresh();
        }

        private void BtnOrderSaveToMx_Click(object sender, EventArgs e)
        {
            // Nothing is loaded when the fetch failed or found no lines.
            if (DataModel == null)
            {
                return;
            }
            // A positive tax-inclusive total gives KpType 0; zero or negative gives 1.
            if (DataModel.TaxAmount>0)
            {
                DataModel.KpType = 0;
            }
            else
            {
                DataModel.KpType = 1;
            }
            var res = new BllOrderPretreatment().保存单据(new List<TableOrderPretreatmentMt>() { DataModel});
            if (!res.Success)
            {
                // The model is attached to the log before the error is written.
                FunLog.TData = DataModel;
                FunLog.Error("BllOrderPretreatment/SaveOrderPretreatment", res.Message);
                MessageBox.Show(res.Message);
                return;
            }
            MessageBox.Show("保存成功,请到待处理查看");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Swaps the line at rowindex with its neighbour below (type true) or above (false):
        /// old-data entries, SortIds and list positions.
        /// </summary>
        private void 修改序号和对应原始数据序号(int rowindex, bool type)
        {
            var row = Dt[rowindex];
            if (type == true)
            {
                // Negating marks this row's old-data entries so the next line, which shifts the
                // neighbour's entries by one, cannot pick them up. Example moving SortId 3 down:
                // its entries become -4, then the entries with 4 become 3, then the marked -4 become 4.
                DataModel.OrderOldData.Where(x => x.SortId == row.SortId).ToList().ForEach(a => a.SortId = -(a.SortId + 1));
                DataModel.OrderOldData.Where(x => x.SortId == row.SortId + 1).ToList().ForEach(a => a.SortId -= 1);
                DataModel.OrderOldData.Where(x => x.SortId == -(row.SortId + 1)).ToList().ForEach(a => a.SortId = Math.Abs(a.SortId));
                DataModel.OrderDt[(rowindex + 1)].SortId -= 1;
                DataModel.OrderDt.Remove(row);
                row.SortId += 1;
                DataModel.OrderDt.Insert((rowindex + 1), row);
            }
            else
            {
                // Same three-step marking as the downward case; moving SortId 3 up, its entries
                // become -2, the entries with 2 become 3, then the marked -2 become 2.
                DataModel.OrderOldData.Where(x => x.SortId == row.SortId).ToList().ForEach(a => a.SortId = -(a.SortId - 1));
                DataModel.OrderOldData.Where(x => x.SortId == row.SortId - 1).ToList().ForEach(a => a.SortId += 1);
                DataModel.OrderOldData.Where(x => x.SortId == -(row.SortId - 1)).ToList().ForEach(a => a.SortId = Math.Abs(a.SortId));
                // The neighbour takes the moved line's number before the line is taken out and put
                // back one place up.
                DataModel.OrderDt[(rowindex - 1)].SortId += 1;
                DataModel.OrderDt.Remove(row);
                row.SortId -= 1;
                DataModel.OrderDt.Insert((rowindex - 1), row);
            }
        }

        /// <summary>
        /// After a repaint, renumbers lines so the line shown at grid row i has SortId i+1, as when
        /// the grid shows lines in a new order.
        /// </summary>
        private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            // Stops on grid rows past the end of the list.
            if (e.RowIndex >= DataModel.OrderDt.Count)
            {
                return;
            }
            var cell = DgvDataList.Rows[e.RowIndex].Cells["DgvcDtSortId"];
            if (cell == null)
            {
                return;
            }
            int SortId = (int)cell.Value;

            // newRow is the line that should hold this position's number, Row the line actually
            // shown here; if they match, nothing changes.
            TableOrderPretreatmentDt newRow = DataModel.OrderDt.Where(x => x.SortId == e.RowIndex + 1).FirstOrDefault();
            if (newRow == null)
            {
                return;
            }
            TableOrderPretreatmentDt Row = DataModel.OrderDt.Where(x => x.SortId == SortId).First();
            if (newRow.SortId == Row.SortId)
            {
                return;
            }
            // Example, row 0 shows SortId 3: old data with 1 become -3 and with 3 become -1, then
            // Math.Abs turns them into 3 and 1, swapping the two sets without mixing them.
            DataModel.OrderOldData.Where(x => x.SortId == newRow.SortId).ToList().ForEach(a => a.SortId = -(Row.SortId));
            DataModel.OrderOldData.Where(x => x.SortId == Row.SortId).ToList().ForEach(a => a.SortId = -(newRow.SortId));
            DataModel.OrderOldData.ForEach(a => a.SortId = Math.Abs(a.SortId));
            // The two lines then swap SortIds the same way.
            Row.SortId = newRow.SortId;
            newRow.SortId = SortId;
            DataModel.OrderDt.OrderBy(x => x.SortId);
            DgvDataList.Refresh();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            获取单据明细();
        }

        /// <summary>
        /// Fetches the same lines as a reload, but builds DataModel through
        /// ProcessOrderPretreatment and only when every task has the same BusinessId.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            ResultData<ModelSaleOutDt> resData = new ResultData<ModelSaleOutDt>();
            List<string> djbhList = new List<string>();
            // Tasks from more than one BusinessId are refused before anything is fetched.
            if (TaskList.Select(a=>a.BusinessId).Distinct().ToList().Count>1)
            {
                string cc = "";
                foreach (var x in TaskList)
                {
                    // Every task is added to the message, repeating ids that occur more than once.
                    cc = cc + "客户id:"+ x.BusinessId;
                }
                MessageBox.Show($"不同单位的单据不能合并，请重新选择"+cc, "提示", MessageBoxButtons.OK
       , MessageBoxIcon.Warning);
                return;
            }
            foreach (var d in TaskList)
            {
                djbhList.Add(d.OrderNo);
            }
            if (!this.IsHandleCreated)
            {
                return;
            }
            new Action(() =>
            {
                resData = new BllOrderSaleOut().GetModelSaleOutDtListBll(djbhList);
                if (!resData.Success)
                {
                    MessageBox.Show(resData.Message);
                    return;
                }
                if (resData.DataList == null || resData.DataList.Count == 0)
                {
                    return;
                }
                List<TableOldOrder> xh= new List<TableOldOrder>();
                var res = new BllOrderPretreatment().ProcessOrderPretreatment(TaskList, resData.DataList, ref xh);
                if (res.Success)
                {
                    DataModel = res.DataModel;
                }
            }).BeginInvoke(asy =>
            {
                try
                {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (DataModel == null)
                    {
                        return;
                    }
                    Dt = DataModel.OrderDt;
                    DgvDataList.DataSource = new SortableBindingList<TableOrderPretreatmentDt>(DataModel.OrderDt);
                }));
                }
                catch (InvalidOperationException) { }
            }, null);
        }

        private void DgvDataList_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the SortIds of all ticked lines to 合并明细 and rebinds the grid to DataModel.OrderDt
        /// when it succeeds.
        /// </summary>
        private void 合并ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Commits a pending tick so every row's check value is read as shown.
            DgvDataList.EndEdit();
            List<int> rows = new List<int>();
            for (int i = 0; i < DgvDataList.Rows.Count; i++)
            {
                var bz = DgvDataList.Rows[i].Cells["DgvcCheckBox"] as DataGridViewCheckBoxCell;
                if (bz.Value != null && (bool)bz.Value)
                {
                    // The BLL gets SortIds, not grid row indexes.
                    int a = (int)DgvDataList.Rows[i].Cells["DgvcDtSortId"].Value;
                    rows.Add(a);
                }
            }
            // Merging needs at least two ticked lines.
            if (rows.Count <= 1)
            {
                return;
            }
            var result = new BllOrderPretreatment().合并明细(DataModel, rows);
            if (result.Success)
            {
                DgvDataList.DataSource = new SortableBindingList<TableOrderPretreatmentDt>(DataModel.OrderDt);
                DgvDataList.Refresh();
            }
        }

        /// <summary>
        /// The menu is attached to the Fphxz column; per its tooltip, this item writes 0 for a
        /// normal line, 被折扣行 writes 2 and 折扣行 writes 1, always into DgvDataList.CurrentCell.
        /// </summary>
        private void 正常行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentCell.RowIndex > -1 && DgvDataList.CurrentCell.ColumnIndex > -1)
            {
                DgvDataList.CurrentCell.Value = "0";
                DgvDataList.Refresh();
            }
        }

        private void 被折扣行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentCell.RowIndex > -1 && DgvDataList.CurrentCell.ColumnIndex > -1)
            {
                DgvDataList.CurrentCell.Value = "2";
                DgvDataList.Refresh();
            }
        }

        private void 折扣行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DgvDataList.CurrentCell.RowIndex > -1 && DgvDataList.CurrentCell.ColumnIndex > -1)
            {
                DgvDataList.CurrentCell.Value = "1";
                DgvDataList.Refresh();
            }
        }

        /// <summary>
        /// Having any handler stops the grid from showing its default error dialog, so a value that
        /// cannot be converted or committed is dropped without a message.
        /// </summary>
        private void DgvDataList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Asks for an amount to take from the current line, turns it into a quantity and has the
        /// BLL save the order split in two.
        /// </summary>
        private void 按金额拆分ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int RowIndex = DgvDataList.CurrentCell.RowIndex;
            // The line is found by the SortId shown in the row, not by row index.
            int sortId = int.Parse( DgvDataList.Rows[RowIndex].Cells["DgvcDtSortId"].Value.ToString());
            TableOrderPretreatmentDt row = DataModel.OrderDt.FirstOrDefault(a => a.SortId == sortId);
            if (row == null)
            {
                MessageBox.Show("商品信息读取失败", "错误");
                return;
            }
            // Only Fphxz 0 lines can be split; discount pairs stay whole.
            if (row.Fphxz != 0)
            {
                MessageBox.Show("折扣行和被折扣行不允许拆分", "错误");
                return;
            }
            ModelFormParmt frmParmt = new ModelFormParmt
            {
                Num = row.Num,
                Amount = row.Amount,
                Price = row.Price,
                Remark = "商品名称：" + row.GoodsName + "(" + row.GoodsCode + ") ",
                FrmTitle = "按商品金额拆分",
                FrmType = "SplittingAmount"
            };
            FrmInputField frm = new FrmInputField(frmParmt);
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.OK)
            {
                return;
            }
            // Read only after the dialog closed with OK.
            decimal amount = frm.DecimalValue;
            List<ModelTask> taskList = new List<ModelTask>();
            // Num carries the quantity that the entered amount is of the line, and OrderSn carries
            // the line's SortId.
            ModelTask modelTask = new ModelTask()
            {
                OrderNo = row.Fpqqlsh,
                OrderSn = sortId,
                Num = Math.Round(row.Num * amount / row.Amount, 6, MidpointRounding.AwayFromZero)
            };
            taskList.Add(modelTask);
            // The order is not stored until this editor saves it, so the split saves both parts as new orders.
            var res_BLL = new BllOrderPretreatment().OrderPretreatmentSplittingBll(taskList, DataModel, "Add");
            if (!res_BLL.Success)
            {
                MessageBox.Show("单据保存失败" + res_BLL.Message, "错误");
                return;
            }
            // Drops any cached detail for this order number so it is read fresh next time.
            FunCache.RemoveAllCache("OrderPretreatmentDetail" + DataModel.Fpqqlsh);
            MessageBox.Show("单据保存成功,请在待处理订单选择开票", "成功");
            // Closes with OK as the save does; the split has already stored the order.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Works like the amount split, but the quantity entered in the dialog is passed on
        /// unchanged.
        /// </summary>
        private void 按数量拆分ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int RowIndex = DgvDataList.CurrentCell.RowIndex;
            int sortId = int.Parse(DgvDataList.Rows[RowIndex].Cells["DgvcDtSortId"].Value.ToString());
            TableOrderPretreatmentDt row = DataModel.OrderDt.FirstOrDefault(a => a.SortId == sortId);
            if (row == null)
            {
                MessageBox.Show("商品信息读取失败", "错误");
                return;
            }
            // Discount and discounted lines are refused here too.
            if (row.Fphxz != 0)
            {
                MessageBox.Show("折扣行和被折扣行不允许拆分", "错误");
                return;
            }
            ModelFormParmt frmParmt = new ModelFormParmt
            {
                Num = row.Num,
                Amount = row.Amount,
                Price = row.Price,
                Remark = "商品名称：" + row.GoodsName + "(" + row.GoodsCode + ") ",
                FrmTitle = "按商品数量拆分",
                FrmType = "SplittingNum"
            };
            FrmInputField frm = new FrmInputField(frmParmt);
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.OK)
            {
                return;
            }
            decimal num = frm.DecimalValue;
            List<ModelTask> taskList = new List<ModelTask>();
            ModelTask modelTask = new ModelTask() {
                OrderNo = row.Fpqqlsh,
                OrderSn = sortId,
                Num = num
            };
            taskList.Add(modelTask);
            var res_BLL = new BllOrderPretreatment().OrderPretreatmentSplittingBll(taskList, DataModel, "Add");
            if (!res_BLL.Success)
            {
                MessageBox.Show("单据保存失败" + res_BLL.Message, "错误");
                return;
            }
            // Cached detail for this order number is dropped after a successful split, as above.
            FunCache.RemoveAllCache("OrderPretreatmentDetail" + DataModel.Fpqqlsh);
            MessageBox.Show("单据保存成功,请在待处理订单选择开票", "成功");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
