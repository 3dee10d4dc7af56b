/*
 * Lists the invoice records handed in by the caller in a grid where the user ticks rows and then
 * downloads, prints or writes back file addresses for them, one at a time from the context menu or
 * in batches from the toolbar. The constructor keeps the caller's list, and Load binds the grid to
 * a BindingList over it. A successful download or print removes the record through that bound
 * list, and a failure writes the service's message into the row's error column. Each batch loop is
 * bracketed by ShowJdt, one LoadJDT per row and HideJDT, and after removals the 共N条 count label is
 * refreshed. The grid, error messages included, can be exported to an Excel file.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ElsaVik;
using ElsaVik.Invoice;
using ZalleTorModel;
using Spire.Pdf.Actions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZalleTor
{
    public partial class FrmDownloadFalse : Form
    {
        /// <summary>
        /// 数据集
        /// </summary>
        public List<ModelOrderInvoice> Models { get; set; }

        FrmOrderInvoiceShow2 pdfshow = new FrmOrderInvoiceShow2();

        /// <summary>
        /// The list is kept by reference and Load wraps it in a BindingList without copying, so
        /// every record removed here also leaves the caller's list.
        /// </summary>
        public FrmDownloadFalse(List<ModelOrderInvoice> model)
        {
            InitializeComponent();
            // Created after InitializeComponent, so the grid and its columns already exist when
            // the form is passed to SetDgv.
            VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet gridSet = new VELNEVIA.DataGridViewColumnOrderBy.FrmGridSet();
            gridSet.SetDgv(this);
            this.Models = model;
        }

        private void FrmDownloadFalse_Load(object sender, EventArgs e)
        {
            // Check has no DataPropertyName, so ticks exist only in the grid and are never written
            // back to Models. A row leaves the grid through this bound list: Mono's Rows.RemoveAt
            // would leave its invoice in the list, and the rows after it would show the next one.
            DgvDataList.DataSource = new BindingList<ModelOrderInvoice>(Models);
            jdt.Visible = false;
            // With AllowUserToAddRows off there is no blank new row, so Rows.Count equals the
            // number of records: 5 invoices show 共5条.
            txtRecordCount.Text = "共" + DgvDataList.Rows.Count.ToString() + "条";
        }

        private void SetAll_Click(object sender, EventArgs e)
        {
            // Commits a checkbox that is still in edit mode before the loop writes every tick.
            DgvDataList.EndEdit();
            // A range of 1 is enough because LoadJDT widens Maximum whenever the bar would fill,
            // so the bar keeps growing for any number of rows.
            ShowJdt(1);
            foreach (DataGridViewRow TaxInvoice in DgvDataList.Rows)
            {
                (TaxInvoice.Cells["Check"] as DataGridViewCheckBoxCell).Value = true;
                LoadJDT();
            }
            HideJDT();
        }

        private void SetUnAll_Click(object sender, EventArgs e)
        {
            ShowJdt(1);
            DgvDataList.EndEdit();
            foreach (DataGridViewRow TaxInvoice in DgvDataList.Rows)
            {
                DataGridViewCheckBoxCell cell = TaxInvoice.Cells["Check"] as DataGridViewCheckBoxCell;
                // A cell that was never ticked holds null and counts as unticked, so it becomes
                // ticked.
                if (cell.Value != null && (bool)cell.Value)
                {
                    cell.Value = false;
                }
                else
                {
                    cell.Value = true;
                }
                LoadJDT();
            }
            HideJDT();
        }

        private void PLXZ_Click(object sender, EventArgs e)
        {

            FrmDownload frm = new FrmDownload();
            frm.ShowDialog();
            string LoadType = frm.Type;
            // The chooser's Type is read after it closes; "Edit" is treated as cancel and ends the
            // batch before any folder prompt, and any other value is passed on as the download
            // type.
            if (LoadType == "Edit")
            {
                MessageBox.Show("用户取消操作");
                return;
            }

            // Commits a tick still being edited so that row is included in the batch.
            DgvDataList.EndEdit();
            int Success = 0;
            int FalseNum = 0;
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.ShowDialog();
            // An empty path, as when the folder dialog is dismissed, ends the batch without
            // downloading anything.
            if (folderBrowserDialog1.SelectedPath == "")
            {
                return;
            }
            string RootPath = folderBrowserDialog1.SelectedPath;

            string FilePath = "";
            if (!string.IsNullOrEmpty(RootPath))
            {
                // 拼接新文件夹路径，以当前日期格式化
                FilePath = Path.Combine(RootPath, DateTime.Now.ToString("yyyyMMdd"));

                // 检查目标文件夹是否存在，不存在则创建
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                    
                }
            }
            // GetCheckedCount returns the full row count, which matches this loop because it
            // advances the bar once per row, ticked or not.
            int Mac = GetCheckedCount();
            ShowJdt(Mac);
            foreach (DataGridViewRow TaxInvoice in DgvDataList.Rows.Cast<DataGridViewRow>().ToList()) // rows are removed inside the loop
            {
                DataGridViewCheckBoxCell cell = TaxInvoice.Cells["Check"] as DataGridViewCheckBoxCell;
                // Rows never ticked hold null and are passed over, but they still advance the bar
                // below.
                if (cell.Value != null)
                {
                    if ((bool)cell.Value)
                    {
                        // Success counts every ticked row attempted; FalseNum counts only those
                        // whose download succeeded.
                        Success = Success + 1;
                        string PqqLsh = DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcFpqqlsh"].Value.ToString();
                        string BusinessName = DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcBusinessName"].Value.ToString();
                        string SavePath = ModelDataParameter.BaseDataSetup.PrintSetup.FileType;
                        // Each file goes into the dated subfolder created above, with the type
                        // picked in the chooser.
                        ResultData<string> result = new FunFiles().FunDownInvoiceFile(PqqLsh, LoadType, FilePath, "");
                        // On success the record leaves the bound list, and so the grid and Models;
                        // on failure the row stays with the message in its error column, ready for
                        // a retry or export.
                        if (result.Success)
                        {
                            ((IList)DgvDataList.DataSource).RemoveAt(TaxInvoice.Index);
                            FalseNum = FalseNum + 1;
                        }
                        else
                        {
                            DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcMsg"].Value = result.Message;
                        }
                    }
                }
                LoadJDT();
            }
            HideJDT();
            txtRecordCount.Text = "共" + DgvDataList.Rows.Count.ToString() + "条";
            // With 4 ticked rows of which 3 download, the text reads 共下载4张,成功3张.
            string msg = string.Format("共下载{0}张,成功{1}张", Success, FalseNum);
            MessageBox.Show(msg);
        }
        private void PLHX_Click(object sender, EventArgs e)
        {
            // Every row is visited whether ticked or not, so the range is the full row count.
            ShowJdt(GetCheckedCount());
            DgvDataList.EndEdit();
            foreach (DataGridViewRow TaxInvoice in DgvDataList.Rows)
            {
                TableOrderInvoice checks = new TableOrderInvoice()
                {
                    Fphm = FunBaseData.NullToString(DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcFphm"].Value),
                    KpTime = FunBaseData.NullToString(DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcKpTime"].Value),
                };
                // A row missing its invoice number or issue time is passed over.
                if (checks.Fphm == "" || checks.KpTime == "") { continue; }
                // Looks up the stored file address by invoice number and issue time, shows it in
                // the row, and then saves it through SetFpUrl together with the row's request
                // serial number.
                ResultData<TableOrderInvoice> result = new ApiInvoiceZy().GetInvoiceFilePath(checks);
                if (result.Success)
                {
                    DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcFilePath"].Value = result.DataModel.FilePath;
                    DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcFileName"].Value = result.DataModel.FileName;
                    checks.Fpqqlsh = FunBaseData.NullToString(DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcFpqqlsh"].Value.ToString().Trim());
                    ResultData<string> result2 = SetFpUrl(checks);
                    if (!result2.Success) { DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcMsg"].Value = result2.Message; }
                }
                else { DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcMsg"].Value = result.Message; }
                // Rows skipped by continue never reach this call, so with skips the bar stops
                // short until HideJDT fills it.
                LoadJDT();
            }
            HideJDT();
        }
        private void BtnGdvInvoiceDetail_Click(object sender, EventArgs e)
        {
            // Every field is read from the row holding the current cell, through
            // FunBaseData.NullToString.
            ModelFormParmt par = new ModelFormParmt()
            {
                TaskOrderNo = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFpqqlsh"].Value),
                FilePath = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFilePath"].Value),
                FileName = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFileName"].Value),
                Fplxdm = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFplxdm"].Value),
                ElecInvoiceNumber = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFphm"].Value),
                KpTime = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcKpTime"].Value),
            };
            // The preview receives the row's file address as its HTTP path as well.
            par.HttpFilePath = par.FilePath;
            // An exception while building or showing the preview is shown in a message box instead
            // of escaping the handler.
            try
            {
                FrmOrderInvoiceShow frm = new FrmOrderInvoiceShow(par);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void BtnGdvInvocieDown_Click(object sender, EventArgs e)
        {
            string PqqLsh = DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFpqqlsh"].Value.ToString();
            string SavePath = ModelDataParameter.BaseDataSetup.PrintSetup.FileType;
            // Unlike the batch, this passes the PrintSetup.FileType setting as the type and an
            // empty string instead of the dated folder.
            ResultData<string> result = new FunFiles().FunDownInvoiceFile(PqqLsh, SavePath, "", "");
            if (result.Success)
            {
                // The message is shown first; the record at the current row index then leaves the
                // bound list and the count is refreshed.
                MessageBox.Show(result.Message);
                ((IList)DgvDataList.DataSource).RemoveAt(DgvDataList.CurrentCell.RowIndex);
                txtRecordCount.Text = "共" + DgvDataList.Rows.Count.ToString() + "条";
            }
            else
            {
                DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcMsg"].Value = result.Message;
                MessageBox.Show(result.Message);
            }
        }
        private void 回写发票地址ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TableOrderInvoice checks = new TableOrderInvoice()
            {
                Fphm = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFphm"].Value),
                KpTime = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcKpTime"].Value),
            };
            // Without an invoice number or issue time nothing is looked up and the row stays as it
            // is.
            if (checks.Fphm == "" || checks.KpTime == "") { return; }
            // Same lookup and write-back as the batch version, for the current row only.
            ResultData<TableOrderInvoice> result = new ApiInvoiceZy().GetInvoiceFilePath(checks);
            if (result.Success)
            {
                DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFilePath"].Value = result.DataModel.FilePath;
                DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFileName"].Value = result.DataModel.FileName;
                checks.Fpqqlsh = FunBaseData.NullToString(DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcFpqqlsh"].Value.ToString().Trim());
                ResultData<string> result2 = SetFpUrl(checks);
                if (!result2.Success)
                {
                    DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcMsg"].Value = result2.Message;
                    return;
                }
            }
            else
            {
                DgvDataList.Rows[DgvDataList.CurrentCell.RowIndex].Cells["DgvcMsg"].Value = result.Message;
            }
        }


        /// <summary>
        /// 回写发票文书地址
        /// </summary>
        /// <returns></returns>
        private ResultData<string> SetFpUrl(TableOrderInvoice model)
        {
            #region 1更新原始数据
            CacheInvoiceData cache = new CacheInvoiceData();
            // The cache is updated before the save, and nothing here undoes that update when
            // SaveOrderInvoiceUrl fails.
            cache.SetModelOrderInvoiceCase(model);
            ResultData<string> result = new SaveInvoiceData().SaveOrderInvoiceUrl(model);
            if (!result.Success)
            {
                // Only the message is carried over; success always reports the fixed text 回写成功.
                return new ResultData<string>() { Success = false, Message = result.Message };
            }
            return new ResultData<string>() { Success = true, Message = "回写成功" };
            #endregion
        }

        /// <summary>
        /// 展示进度条
        /// </summary>
        /// <param name="Maxmum"></param>
        private void ShowJdt(int Maxmum = 1)
        {
            // Value is reset before Maximum changes so it never lies outside the new range.
            jdt.Value = 0;
            jdt.Maximum = Maxmum;
            jdt.Minimum = 0;
            // The bar shares its panel with the grid that fills it, so it is raised above the grid
            // before it is shown.
            jdt.BringToFront();
            jdt.Visible = true;
        }
        /// <summary>
        /// 载入进度条
        /// </summary>
        private void LoadJDT()
        {
            // When the next step would fill the bar, Maximum grows by one first, so the bar stays
            // just short of full: with Maximum 3, three calls take Value 0→1→2, then Maximum to 4
            // with Value 3.
            if (jdt.Value == jdt.Maximum - 1)
            {
                jdt.Maximum = jdt.Maximum + 1;
                jdt.Value++;
            }
            else
                jdt.Value++;
        }
        /// <summary>
        /// 隐藏进度条
        /// </summary>
        private void HideJDT()
        {
            // The bar is filled to Maximum and then hidden; ShowJdt resets it before it is used
            // again.
            jdt.Value = jdt.Maximum;
            jdt.Visible = false;
        }

        /// <summary>
        /// 计算表格中带复选框的行数
        /// </summary>
        /// <returns></returns>
        private int GetCheckedCount()
        {
            int num = 0;
            foreach (DataGridViewRow row in DgvDataList.Rows)
            {
                // Cells[0] belongs to the first column, which the designer adds as Check; while
                // that holds, every row counts, so 12 rows with 3 ticked return 12.
                DataGridViewCheckBoxCell cell = row.Cells[0] as DataGridViewCheckBoxCell;
                if (cell != null)
                {
                    if (cell.OwningColumn is DataGridViewCheckBoxColumn)
                    {
                        num = num + 1;
                    }
                }
            }
            return num;
        }
        private void ToFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "保存文件";
            saveFileDialog.Filter = "Excel 文件(*.xls)|*.xls|Excel 文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            // The suggested name is the current date plus 下载失败数据.xls, and the first filter, .xls,
            // is selected by default.
            saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMdd") + $"下载失败数据.xls";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // 获取用户选择的文件路径
                string filePath = saveFileDialog.FileName;

                string v = "";
                // The grid's contents are turned into a DataTable by NpoiHelper and written to the
                // chosen path.
                DataTable dataTable = NpoiHelper.DataGridViewToTable(DgvDataList, out v);
                NpoiHelper.DataTableToExcel(dataTable, filePath);
            }
        }

        private void 发票打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the current row only, and only when it is ticked; an unticked or
            // never-ticked row does nothing and shows no message.
            DataGridViewCheckBoxCell cell = DgvDataList.CurrentRow.Cells["Check"] as DataGridViewCheckBoxCell;
            if (cell.Value != null)
            {
                if ((bool)cell.Value)
                {
                    string PqqLsh = DgvDataList.Rows[DgvDataList.CurrentRow.Index].Cells["DgvcFpqqlsh"].Value.ToString();
                    ResultData<string> result = new FunFiles().FunPrintInvoiceFile(PqqLsh, true);
                    // On success the record leaves the bound list, otherwise the message goes into
                    // the error column; either way the message is then shown.
                    if (result.Success)
                    {
                        ((IList)DgvDataList.DataSource).RemoveAt(DgvDataList.CurrentRow.Index);
                    }
                    else
                    {
                        DgvDataList.Rows[DgvDataList.CurrentRow.Index].Cells["DgvcMsg"].Value = result.Message;
                    }
                    MessageBox.Show(result.Message);
                }
            }
        }

        private void PLDY_Click(object sender, EventArgs e)
        {
            // Follows the batch download without the type and folder prompts; EndEdit comes first
            // so a tick still being edited is included.
            DgvDataList.EndEdit();
            int Success = 0;
            int FalseNum = 0;
            int Mac = GetCheckedCount();
            ShowJdt(Mac);
            foreach (DataGridViewRow TaxInvoice in DgvDataList.Rows.Cast<DataGridViewRow>().ToList()) // rows are removed inside the loop
            {
                DataGridViewCheckBoxCell cell = TaxInvoice.Cells["Check"] as DataGridViewCheckBoxCell;
                if (cell.Value != null)
                {
                    if ((bool)cell.Value)
                    {
                        Success = Success + 1;
                        string PqqLsh = DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcFpqqlsh"].Value.ToString();
                        ResultData<string> result = new FunFiles().FunPrintInvoiceFile(PqqLsh, true);
                        if (result.Success)
                        {
                            ((IList)DgvDataList.DataSource).RemoveAt(TaxInvoice.Index);
                            FalseNum = FalseNum + 1;
                        }
                        else
                        {
                            DgvDataList.Rows[TaxInvoice.Index].Cells["DgvcMsg"].Value = result.Message;
                        }
                    }
                }
                LoadJDT();
            }
            HideJDT();
            txtRecordCount.Text = "共" + DgvDataList.Rows.Count.ToString() + "条";
            // Success is the number of ticked rows attempted and FalseNum the number printed, so 4
            // attempted with 3 printed reads 共打印4张,成功3张.
            string msg = string.Format("共打印{0}张,成功{1}张", Success, FalseNum);
            MessageBox.Show(msg);
        }

        /// <summary>
        /// The designer wires this handler to FormClosing; it does nothing, so the form closes as
        /// usual.
        /// </summary>
        private void FrmDownloadFalse_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
