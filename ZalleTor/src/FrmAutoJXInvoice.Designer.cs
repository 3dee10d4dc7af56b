namespace ZalleTor
{
    partial class FrmAutoJXInvoice
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutoJXInvoice));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.BtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnTaskControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.labt = new System.Windows.Forms.ToolStripLabel();
            this.LabTime = new System.Windows.Forms.ToolStripTextBox();
            this.MsgLabal = new System.Windows.Forms.ToolStripLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labpagecount = new System.Windows.Forms.Label();
            this.labpage = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.DgvcFphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvgfkpmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcYfphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AutomaticTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1223, 841);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnRefresh,
            this.toolStripSeparator1,
            this.BtnTaskControl,
            this.toolStripSeparator4,
            this.BtnCancel,
            this.toolStripSeparator2,
            this.labt,
            this.LabTime,
            this.MsgLabal});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1223, 38);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("BtnRefresh.Image")));
            this.BtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Size = new System.Drawing.Size(86, 33);
            this.BtnRefresh.Text = "数据刷新";
            this.BtnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // BtnTaskControl
            // 
            this.BtnTaskControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnTaskControl.ForeColor = System.Drawing.Color.Blue;
            this.BtnTaskControl.Image = ((System.Drawing.Image)(resources.GetObject("BtnTaskControl.Image")));
            this.BtnTaskControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnTaskControl.Name = "BtnTaskControl";
            this.BtnTaskControl.Size = new System.Drawing.Size(86, 33);
            this.BtnTaskControl.Text = "启动任务";
            this.BtnTaskControl.Click += new System.EventHandler(this.BtnTaskControl_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnCancel.ForeColor = System.Drawing.Color.OrangeRed;
            this.BtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("BtnCancel.Image")));
            this.BtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(86, 33);
            this.BtnCancel.Text = "任务取消";
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // labt
            // 
            this.labt.Name = "labt";
            this.labt.Size = new System.Drawing.Size(104, 33);
            this.labt.Text = "刷新时间/S:";
            // 
            // LabTime
            // 
            this.LabTime.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LabTime.Name = "LabTime";
            this.LabTime.Size = new System.Drawing.Size(100, 38);
            this.LabTime.TextChanged += new System.EventHandler(this.LabTime_TextChanged);
            // 
            // MsgLabal
            // 
            this.MsgLabal.ActiveLinkColor = System.Drawing.Color.Red;
            this.MsgLabal.ForeColor = System.Drawing.Color.Red;
            this.MsgLabal.Name = "MsgLabal";
            this.MsgLabal.Size = new System.Drawing.Size(0, 33);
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
            this.splitContainer1.Panel1.Controls.Add(this.labpagecount);
            this.splitContainer1.Panel1.Controls.Add(this.labpage);
            this.splitContainer1.Panel1.Controls.Add(this.txtEndDate);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.txtStartDate);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DgvDataList);
            this.splitContainer1.Size = new System.Drawing.Size(1223, 841);
            this.splitContainer1.SplitterDistance = 83;
            this.splitContainer1.TabIndex = 8;
            // 
            // labpagecount
            // 
            this.labpagecount.AutoSize = true;
            this.labpagecount.Location = new System.Drawing.Point(695, 51);
            this.labpagecount.Name = "labpagecount";
            this.labpagecount.Size = new System.Drawing.Size(80, 18);
            this.labpagecount.TabIndex = 18;
            this.labpagecount.Text = "总页码:1";
            // 
            // labpage
            // 
            this.labpage.AutoSize = true;
            this.labpage.Location = new System.Drawing.Point(578, 51);
            this.labpage.Name = "labpage";
            this.labpage.Size = new System.Drawing.Size(98, 18);
            this.labpage.TabIndex = 17;
            this.labpage.Text = "当前页码:1";
            // 
            // txtEndDate
            // 
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Location = new System.Drawing.Point(394, 41);
            this.txtEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(149, 30);
            this.txtEndDate.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10F);
            this.label4.Location = new System.Drawing.Point(296, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 20);
            this.label4.TabIndex = 15;
            this.label4.Text = "结束日期：";
            // 
            // txtStartDate
            // 
            this.txtStartDate.CustomFormat = "yyyy-MM-dd";
            this.txtStartDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtStartDate.Location = new System.Drawing.Point(120, 40);
            this.txtStartDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(149, 30);
            this.txtStartDate.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F);
            this.label2.Location = new System.Drawing.Point(21, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "开始日期：";
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvcFphm,
            this.DgvcKpDate,
            this.DgvcFpType,
            this.DgvcFplxdm,
            this.dgvgfkpmc,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcStatus,
            this.DgvcRemark,
            this.DgvcYfphm});
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 0);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1223, 754);
            this.DgvDataList.TabIndex = 8;
            // 
            // DgvcFphm
            // 
            this.DgvcFphm.DataPropertyName = "fphm";
            this.DgvcFphm.HeaderText = "发票号码";
            this.DgvcFphm.MinimumWidth = 8;
            this.DgvcFphm.Name = "DgvcFphm";
            this.DgvcFphm.Width = 150;
            // 
            // DgvcKpDate
            // 
            this.DgvcKpDate.DataPropertyName = "kprq";
            this.DgvcKpDate.HeaderText = "开票日期";
            this.DgvcKpDate.MinimumWidth = 8;
            this.DgvcKpDate.Name = "DgvcKpDate";
            this.DgvcKpDate.ReadOnly = true;
            this.DgvcKpDate.Width = 150;
            // 
            // DgvcFpType
            // 
            this.DgvcFpType.DataPropertyName = "FpType";
            this.DgvcFpType.HeaderText = "开票类型";
            this.DgvcFpType.MinimumWidth = 8;
            this.DgvcFpType.Name = "DgvcFpType";
            this.DgvcFpType.ReadOnly = true;
            this.DgvcFpType.Width = 150;
            // 
            // DgvcFplxdm
            // 
            this.DgvcFplxdm.DataPropertyName = "fplxdm";
            this.DgvcFplxdm.HeaderText = "发票类型代码";
            this.DgvcFplxdm.MinimumWidth = 8;
            this.DgvcFplxdm.Name = "DgvcFplxdm";
            this.DgvcFplxdm.Visible = false;
            this.DgvcFplxdm.Width = 150;
            // 
            // dgvgfkpmc
            // 
            this.dgvgfkpmc.DataPropertyName = "gfkpmc";
            this.dgvgfkpmc.HeaderText = "客户名称";
            this.dgvgfkpmc.MinimumWidth = 8;
            this.dgvgfkpmc.Name = "dgvgfkpmc";
            this.dgvgfkpmc.Width = 150;
            // 
            // DgvcAmount
            // 
            this.DgvcAmount.DataPropertyName = "hjje";
            this.DgvcAmount.HeaderText = "金额";
            this.DgvcAmount.MinimumWidth = 8;
            this.DgvcAmount.Name = "DgvcAmount";
            this.DgvcAmount.ReadOnly = true;
            this.DgvcAmount.Width = 60;
            // 
            // DgvcTax
            // 
            this.DgvcTax.DataPropertyName = "hjse";
            this.DgvcTax.HeaderText = "税额";
            this.DgvcTax.MinimumWidth = 8;
            this.DgvcTax.Name = "DgvcTax";
            this.DgvcTax.ReadOnly = true;
            this.DgvcTax.Width = 60;
            // 
            // DgvcTaxAmount
            // 
            this.DgvcTaxAmount.DataPropertyName = "jshj";
            this.DgvcTaxAmount.HeaderText = "含税金额";
            this.DgvcTaxAmount.MinimumWidth = 8;
            this.DgvcTaxAmount.Name = "DgvcTaxAmount";
            this.DgvcTaxAmount.ReadOnly = true;
            this.DgvcTaxAmount.Width = 80;
            // 
            // DgvcStatus
            // 
            this.DgvcStatus.DataPropertyName = "fpzt";
            this.DgvcStatus.HeaderText = "发票状态";
            this.DgvcStatus.MinimumWidth = 8;
            this.DgvcStatus.Name = "DgvcStatus";
            this.DgvcStatus.Visible = false;
            this.DgvcStatus.Width = 150;
            // 
            // DgvcRemark
            // 
            this.DgvcRemark.DataPropertyName = "kpr";
            this.DgvcRemark.HeaderText = "开票人";
            this.DgvcRemark.MinimumWidth = 8;
            this.DgvcRemark.Name = "DgvcRemark";
            this.DgvcRemark.Visible = false;
            this.DgvcRemark.Width = 150;
            // 
            // DgvcYfphm
            // 
            this.DgvcYfphm.DataPropertyName = "yfphm";
            this.DgvcYfphm.HeaderText = "原发票号";
            this.DgvcYfphm.MinimumWidth = 8;
            this.DgvcYfphm.Name = "DgvcYfphm";
            this.DgvcYfphm.ReadOnly = true;
            this.DgvcYfphm.Width = 150;
            // 
            // AutomaticTimer
            // 
            this.AutomaticTimer.Interval = 1000;
            this.AutomaticTimer.Tick += new System.EventHandler(this.AutomaticTimer_Tick);
            // 
            // FrmAutoJXInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1223, 841);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmAutoJXInvoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动获取进项发票";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutoJXInvoice_FormClosing);
            this.Load += new System.EventHandler(this.FrmAutomaticInvoice_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer AutomaticTimer;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton BtnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton BtnTaskControl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton BtnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel labt;
        private System.Windows.Forms.ToolStripLabel MsgLabal;
        private System.Windows.Forms.ToolStripTextBox LabTime;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtStartDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFphm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvgfkpmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcYfphm;
        private System.Windows.Forms.Label labpage;
        private System.Windows.Forms.Label labpagecount;
    }
}
