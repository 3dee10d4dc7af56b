namespace ZalleTor
{
    partial class FrmDownloadFalse
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDownloadFalse));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BtnOrderQuery = new System.Windows.Forms.BindingNavigator(this.components);
            this.txtRecordCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SetUnAll = new System.Windows.Forms.ToolStripButton();
            this.SetAll = new System.Windows.Forms.ToolStripButton();
            this.PLXZ = new System.Windows.Forms.ToolStripButton();
            this.PLDY = new System.Windows.Forms.ToolStripButton();
            this.PLHX = new System.Windows.Forms.ToolStripButton();
            this.ToFile = new System.Windows.Forms.ToolStripButton();
            this.jdt = new System.Windows.Forms.ProgressBar();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcStatusName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcEntid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BtnGdvInvoiceDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnGdvInvocieDown = new System.Windows.Forms.ToolStripMenuItem();
            this.回写发票地址ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.发票打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnOrderQuery)).BeginInit();
            this.BtnOrderQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.GridViewContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.BtnOrderQuery);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.jdt);
            this.splitContainer1.Panel2.Controls.Add(this.DgvDataList);
            this.splitContainer1.Size = new System.Drawing.Size(1186, 743);
            this.splitContainer1.SplitterDistance = 68;
            this.splitContainer1.TabIndex = 0;
            // 
            // BtnOrderQuery
            // 
            this.BtnOrderQuery.AddNewItem = null;
            this.BtnOrderQuery.CountItem = null;
            this.BtnOrderQuery.CountItemFormat = "/ 1";
            this.BtnOrderQuery.DeleteItem = null;
            this.BtnOrderQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BtnOrderQuery.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.BtnOrderQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtRecordCount,
            this.toolStripSeparator1,
            this.SetUnAll,
            this.SetAll,
            this.PLXZ,
            this.PLDY,
            this.PLHX,
            this.ToFile});
            this.BtnOrderQuery.Location = new System.Drawing.Point(0, 0);
            this.BtnOrderQuery.MoveFirstItem = null;
            this.BtnOrderQuery.MoveLastItem = null;
            this.BtnOrderQuery.MoveNextItem = null;
            this.BtnOrderQuery.MovePreviousItem = null;
            this.BtnOrderQuery.Name = "BtnOrderQuery";
            this.BtnOrderQuery.PositionItem = null;
            this.BtnOrderQuery.Size = new System.Drawing.Size(1186, 68);
            this.BtnOrderQuery.TabIndex = 6;
            this.BtnOrderQuery.Text = "bindingNavigator1";
            // 
            // txtRecordCount
            // 
            this.txtRecordCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.txtRecordCount.Name = "txtRecordCount";
            this.txtRecordCount.Size = new System.Drawing.Size(64, 63);
            this.txtRecordCount.Text = "共0条";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 68);
            // 
            // SetUnAll
            // 
            this.SetUnAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SetUnAll.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.SetUnAll.Image = ((System.Drawing.Image)(resources.GetObject("SetUnAll.Image")));
            this.SetUnAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetUnAll.Name = "SetUnAll";
            this.SetUnAll.Size = new System.Drawing.Size(56, 63);
            this.SetUnAll.Text = "反选";
            this.SetUnAll.Click += new System.EventHandler(this.SetUnAll_Click);
            // 
            // SetAll
            // 
            this.SetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SetAll.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.SetAll.Image = ((System.Drawing.Image)(resources.GetObject("SetAll.Image")));
            this.SetAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetAll.Name = "SetAll";
            this.SetAll.Size = new System.Drawing.Size(56, 63);
            this.SetAll.Text = "全选";
            this.SetAll.Click += new System.EventHandler(this.SetAll_Click);
            // 
            // PLXZ
            // 
            this.PLXZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PLXZ.Image = ((System.Drawing.Image)(resources.GetObject("PLXZ.Image")));
            this.PLXZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PLXZ.Name = "PLXZ";
            this.PLXZ.Size = new System.Drawing.Size(86, 63);
            this.PLXZ.Text = "批量下载";
            this.PLXZ.Click += new System.EventHandler(this.PLXZ_Click);
            // 
            // PLDY
            // 
            this.PLDY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PLDY.Image = ((System.Drawing.Image)(resources.GetObject("PLDY.Image")));
            this.PLDY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PLDY.Name = "PLDY";
            this.PLDY.Size = new System.Drawing.Size(86, 63);
            this.PLDY.Text = "批量打印";
            this.PLDY.Click += new System.EventHandler(this.PLDY_Click);
            // 
            // PLHX
            // 
            this.PLHX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PLHX.Image = ((System.Drawing.Image)(resources.GetObject("PLHX.Image")));
            this.PLHX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PLHX.Name = "PLHX";
            this.PLHX.Size = new System.Drawing.Size(122, 63);
            this.PLHX.Text = "批量回写地址";
            this.PLHX.Click += new System.EventHandler(this.PLHX_Click);
            // 
            // ToFile
            // 
            this.ToFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToFile.Image = ((System.Drawing.Image)(resources.GetObject("ToFile.Image")));
            this.ToFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToFile.Name = "ToFile";
            this.ToFile.Size = new System.Drawing.Size(111, 63);
            this.ToFile.Text = "导出为Excel";
            this.ToFile.Click += new System.EventHandler(this.ToFile_Click);
            // 
            // jdt
            // 
            this.jdt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jdt.Location = new System.Drawing.Point(442, 286);
            this.jdt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jdt.Name = "jdt";
            this.jdt.Size = new System.Drawing.Size(269, 50);
            this.jdt.TabIndex = 9;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check,
            this.DgvcFpqqlsh,
            this.DgvcFphm,
            this.DgvcMsg,
            this.DgvcFpType,
            this.DgvcFilePath,
            this.DgvcFileName,
            this.DgvcStatusName,
            this.DgvcBusinessCode,
            this.DgvcBusinessName,
            this.DgvcKpTime,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcStatus,
            this.DgvcKpType,
            this.DgvcFplxdm,
            this.DgvcEntid,
            this.DgvcEmail});
            this.DgvDataList.ContextMenuStrip = this.GridViewContextMenuStrip;
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 0);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1186, 671);
            this.DgvDataList.TabIndex = 7;
            // 
            // Check
            // 
            this.Check.HeaderText = "选择";
            this.Check.MinimumWidth = 8;
            this.Check.Name = "Check";
            this.Check.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Check.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Check.Width = 60;
            // 
            // DgvcFpqqlsh
            // 
            this.DgvcFpqqlsh.DataPropertyName = "Fpqqlsh";
            this.DgvcFpqqlsh.HeaderText = "单据编号";
            this.DgvcFpqqlsh.MinimumWidth = 8;
            this.DgvcFpqqlsh.Name = "DgvcFpqqlsh";
            this.DgvcFpqqlsh.ReadOnly = true;
            this.DgvcFpqqlsh.Width = 130;
            // 
            // DgvcFphm
            // 
            this.DgvcFphm.DataPropertyName = "Fphm";
            this.DgvcFphm.HeaderText = "发票号码";
            this.DgvcFphm.MinimumWidth = 8;
            this.DgvcFphm.Name = "DgvcFphm";
            this.DgvcFphm.ReadOnly = true;
            this.DgvcFphm.Width = 150;
            // 
            // DgvcMsg
            // 
            this.DgvcMsg.DataPropertyName = "Msg";
            this.DgvcMsg.HeaderText = "错误信息";
            this.DgvcMsg.MinimumWidth = 8;
            this.DgvcMsg.Name = "DgvcMsg";
            this.DgvcMsg.Width = 150;
            // 
            // DgvcFpType
            // 
            this.DgvcFpType.DataPropertyName = "FpType";
            this.DgvcFpType.HeaderText = "开票类型";
            this.DgvcFpType.MinimumWidth = 8;
            this.DgvcFpType.Name = "DgvcFpType";
            this.DgvcFpType.ReadOnly = true;
            this.DgvcFpType.Width = 80;
            // 
            // DgvcFilePath
            // 
            this.DgvcFilePath.DataPropertyName = "FilePath";
            this.DgvcFilePath.HeaderText = "文件地址";
            this.DgvcFilePath.MinimumWidth = 8;
            this.DgvcFilePath.Name = "DgvcFilePath";
            this.DgvcFilePath.Width = 150;
            // 
            // DgvcFileName
            // 
            this.DgvcFileName.DataPropertyName = "FileName";
            this.DgvcFileName.HeaderText = "文件名";
            this.DgvcFileName.MinimumWidth = 8;
            this.DgvcFileName.Name = "DgvcFileName";
            this.DgvcFileName.ReadOnly = true;
            this.DgvcFileName.Visible = false;
            this.DgvcFileName.Width = 150;
            // 
            // DgvcStatusName
            // 
            this.DgvcStatusName.DataPropertyName = "StatusName";
            this.DgvcStatusName.HeaderText = "发票状态";
            this.DgvcStatusName.MinimumWidth = 8;
            this.DgvcStatusName.Name = "DgvcStatusName";
            this.DgvcStatusName.ReadOnly = true;
            this.DgvcStatusName.Width = 80;
            // 
            // DgvcBusinessCode
            // 
            this.DgvcBusinessCode.DataPropertyName = "BusinessCode";
            this.DgvcBusinessCode.HeaderText = "客户编号";
            this.DgvcBusinessCode.MinimumWidth = 8;
            this.DgvcBusinessCode.Name = "DgvcBusinessCode";
            this.DgvcBusinessCode.ReadOnly = true;
            this.DgvcBusinessCode.Width = 80;
            // 
            // DgvcBusinessName
            // 
            this.DgvcBusinessName.DataPropertyName = "BusinessName";
            this.DgvcBusinessName.HeaderText = "客户名称";
            this.DgvcBusinessName.MinimumWidth = 8;
            this.DgvcBusinessName.Name = "DgvcBusinessName";
            this.DgvcBusinessName.ReadOnly = true;
            this.DgvcBusinessName.Width = 120;
            // 
            // DgvcKpTime
            // 
            this.DgvcKpTime.DataPropertyName = "KpTime";
            this.DgvcKpTime.HeaderText = "开票日期";
            this.DgvcKpTime.MinimumWidth = 8;
            this.DgvcKpTime.Name = "DgvcKpTime";
            this.DgvcKpTime.ReadOnly = true;
            this.DgvcKpTime.Width = 120;
            // 
            // DgvcAmount
            // 
            this.DgvcAmount.DataPropertyName = "Amount";
            this.DgvcAmount.HeaderText = "金额";
            this.DgvcAmount.MinimumWidth = 8;
            this.DgvcAmount.Name = "DgvcAmount";
            this.DgvcAmount.ReadOnly = true;
            this.DgvcAmount.Width = 60;
            // 
            // DgvcTax
            // 
            this.DgvcTax.DataPropertyName = "Tax";
            this.DgvcTax.HeaderText = "税额";
            this.DgvcTax.MinimumWidth = 8;
            this.DgvcTax.Name = "DgvcTax";
            this.DgvcTax.ReadOnly = true;
            this.DgvcTax.Width = 60;
            // 
            // DgvcTaxAmount
            // 
            this.DgvcTaxAmount.DataPropertyName = "TaxAmount";
            this.DgvcTaxAmount.HeaderText = "含税金额";
            this.DgvcTaxAmount.MinimumWidth = 8;
            this.DgvcTaxAmount.Name = "DgvcTaxAmount";
            this.DgvcTaxAmount.ReadOnly = true;
            this.DgvcTaxAmount.Width = 80;
            // 
            // DgvcStatus
            // 
            this.DgvcStatus.DataPropertyName = "Status";
            this.DgvcStatus.HeaderText = "发票状态1";
            this.DgvcStatus.MinimumWidth = 8;
            this.DgvcStatus.Name = "DgvcStatus";
            this.DgvcStatus.Visible = false;
            this.DgvcStatus.Width = 150;
            // 
            // DgvcKpType
            // 
            this.DgvcKpType.DataPropertyName = "KpType";
            this.DgvcKpType.HeaderText = "开票类型";
            this.DgvcKpType.MinimumWidth = 8;
            this.DgvcKpType.Name = "DgvcKpType";
            this.DgvcKpType.Visible = false;
            this.DgvcKpType.Width = 150;
            // 
            // DgvcFplxdm
            // 
            this.DgvcFplxdm.DataPropertyName = "Fplxdm";
            this.DgvcFplxdm.HeaderText = "发票类型代码";
            this.DgvcFplxdm.MinimumWidth = 8;
            this.DgvcFplxdm.Name = "DgvcFplxdm";
            this.DgvcFplxdm.Visible = false;
            this.DgvcFplxdm.Width = 150;
            // 
            // DgvcEntid
            // 
            this.DgvcEntid.DataPropertyName = "Entid";
            this.DgvcEntid.HeaderText = "机构ID";
            this.DgvcEntid.MinimumWidth = 8;
            this.DgvcEntid.Name = "DgvcEntid";
            this.DgvcEntid.Width = 150;
            // 
            // DgvcEmail
            // 
            this.DgvcEmail.DataPropertyName = "Email";
            this.DgvcEmail.HeaderText = "邮箱";
            this.DgvcEmail.MinimumWidth = 8;
            this.DgvcEmail.Name = "DgvcEmail";
            this.DgvcEmail.Width = 150;
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnGdvInvoiceDetail,
            this.BtnGdvInvocieDown,
            this.回写发票地址ToolStripMenuItem,
            this.发票打印ToolStripMenuItem});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            this.GridViewContextMenuStrip.Size = new System.Drawing.Size(189, 124);
            // 
            // BtnGdvInvoiceDetail
            // 
            this.BtnGdvInvoiceDetail.Name = "BtnGdvInvoiceDetail";
            this.BtnGdvInvoiceDetail.Size = new System.Drawing.Size(188, 30);
            this.BtnGdvInvoiceDetail.Text = "发票预览";
            this.BtnGdvInvoiceDetail.Click += new System.EventHandler(this.BtnGdvInvoiceDetail_Click);
            // 
            // BtnGdvInvocieDown
            // 
            this.BtnGdvInvocieDown.Name = "BtnGdvInvocieDown";
            this.BtnGdvInvocieDown.Size = new System.Drawing.Size(188, 30);
            this.BtnGdvInvocieDown.Text = "发票下载";
            this.BtnGdvInvocieDown.Click += new System.EventHandler(this.BtnGdvInvocieDown_Click);
            // 
            // 回写发票地址ToolStripMenuItem
            // 
            this.回写发票地址ToolStripMenuItem.Name = "回写发票地址ToolStripMenuItem";
            this.回写发票地址ToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.回写发票地址ToolStripMenuItem.Text = "回写发票地址";
            this.回写发票地址ToolStripMenuItem.Click += new System.EventHandler(this.回写发票地址ToolStripMenuItem_Click);
            // 
            // 发票打印ToolStripMenuItem
            // 
            this.发票打印ToolStripMenuItem.Name = "发票打印ToolStripMenuItem";
            this.发票打印ToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.发票打印ToolStripMenuItem.Text = "发票打印";
            this.发票打印ToolStripMenuItem.Click += new System.EventHandler(this.发票打印ToolStripMenuItem_Click);
            // 
            // FrmDownloadFalse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1186, 743);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmDownloadFalse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出错列表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDownloadFalse_FormClosing);
            this.Load += new System.EventHandler(this.FrmDownloadFalse_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnOrderQuery)).EndInit();
            this.BtnOrderQuery.ResumeLayout(false);
            this.BtnOrderQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.GridViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFphm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcMsg;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcStatusName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcEntid;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcEmail;
        private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem BtnGdvInvoiceDetail;
        private System.Windows.Forms.ToolStripMenuItem BtnGdvInvocieDown;
        private System.Windows.Forms.ToolStripMenuItem 回写发票地址ToolStripMenuItem;
        private System.Windows.Forms.BindingNavigator BtnOrderQuery;
        private System.Windows.Forms.ToolStripLabel txtRecordCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton SetUnAll;
        private System.Windows.Forms.ToolStripButton SetAll;
        private System.Windows.Forms.ToolStripButton PLXZ;
        private System.Windows.Forms.ToolStripButton PLHX;
        private System.Windows.Forms.ProgressBar jdt;
        private System.Windows.Forms.ToolStripButton ToFile;
        private System.Windows.Forms.ToolStripButton PLDY;
        private System.Windows.Forms.ToolStripMenuItem 发票打印ToolStripMenuItem;
    }
}
