namespace ZalleTor
{
    partial class FrmAutomaticInvoice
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutomaticInvoice));
            this.panel1 = new System.Windows.Forms.Panel();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.CheckBoxMt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcMadeTaskStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcSalesMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRedConfirmOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcMadeTaskMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvczykpy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.BtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnTaskControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.LabTime = new System.Windows.Forms.ToolStripLabel();
            this.MsgLabal = new System.Windows.Forms.ToolStripLabel();
            this.AutomaticTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DgvDataList);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1223, 841);
            this.panel1.TabIndex = 0;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvDataList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckBoxMt,
            this.DgvcOrderNo,
            this.DgvcFpType,
            this.DgvcDateTime,
            this.DgvcMadeTaskStatus,
            this.DgvcBusinessCode,
            this.DgvcBusinessName,
            this.DgvcTaxNum,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcFplxdm,
            this.DgvcRemark,
            this.DgvcSalesMan,
            this.DgvcFpqqlsh,
            this.DgvcRedConfirmOrder,
            this.DgvcMadeTaskMessage,
            this.dgvczykpy});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvDataList.DefaultCellStyle = dataGridViewCellStyle14;
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 38);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1223, 803);
            this.DgvDataList.TabIndex = 6;
            this.DgvDataList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvDataList_RowPostPaint);
            // 
            // CheckBoxMt
            // 
            this.CheckBoxMt.HeaderText = "选择";
            this.CheckBoxMt.MinimumWidth = 8;
            this.CheckBoxMt.Name = "CheckBoxMt";
            this.CheckBoxMt.Width = 50;
            // 
            // DgvcOrderNo
            // 
            this.DgvcOrderNo.DataPropertyName = "OrderNo";
            this.DgvcOrderNo.HeaderText = "单据编号";
            this.DgvcOrderNo.MinimumWidth = 8;
            this.DgvcOrderNo.Name = "DgvcOrderNo";
            this.DgvcOrderNo.ReadOnly = true;
            this.DgvcOrderNo.Width = 90;
            // 
            // DgvcFpType
            // 
            this.DgvcFpType.DataPropertyName = "FpType";
            this.DgvcFpType.HeaderText = "开票类型";
            this.DgvcFpType.MinimumWidth = 8;
            this.DgvcFpType.Name = "DgvcFpType";
            this.DgvcFpType.ReadOnly = true;
            this.DgvcFpType.Width = 90;
            // 
            // DgvcDateTime
            // 
            this.DgvcDateTime.DataPropertyName = "DateTime";
            this.DgvcDateTime.HeaderText = "单据日期";
            this.DgvcDateTime.MinimumWidth = 8;
            this.DgvcDateTime.Name = "DgvcDateTime";
            this.DgvcDateTime.ReadOnly = true;
            this.DgvcDateTime.Width = 120;
            // 
            // DgvcMadeTaskStatus
            // 
            this.DgvcMadeTaskStatus.DataPropertyName = "MadeTaskStatus";
            this.DgvcMadeTaskStatus.HeaderText = "开票状态";
            this.DgvcMadeTaskStatus.MinimumWidth = 8;
            this.DgvcMadeTaskStatus.Name = "DgvcMadeTaskStatus";
            this.DgvcMadeTaskStatus.ReadOnly = true;
            this.DgvcMadeTaskStatus.Width = 76;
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
            // DgvcTaxNum
            // 
            this.DgvcTaxNum.DataPropertyName = "TaxNum";
            this.DgvcTaxNum.HeaderText = "税号";
            this.DgvcTaxNum.MinimumWidth = 8;
            this.DgvcTaxNum.Name = "DgvcTaxNum";
            this.DgvcTaxNum.Width = 150;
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
            // DgvcFplxdm
            // 
            this.DgvcFplxdm.DataPropertyName = "Fplxdm";
            this.DgvcFplxdm.HeaderText = "发票类型代码";
            this.DgvcFplxdm.MinimumWidth = 8;
            this.DgvcFplxdm.Name = "DgvcFplxdm";
            this.DgvcFplxdm.Visible = false;
            this.DgvcFplxdm.Width = 150;
            // 
            // DgvcRemark
            // 
            this.DgvcRemark.DataPropertyName = "Remark";
            this.DgvcRemark.HeaderText = "备注";
            this.DgvcRemark.MinimumWidth = 8;
            this.DgvcRemark.Name = "DgvcRemark";
            this.DgvcRemark.ReadOnly = true;
            this.DgvcRemark.Width = 150;
            // 
            // DgvcSalesMan
            // 
            this.DgvcSalesMan.DataPropertyName = "SalesMan";
            this.DgvcSalesMan.HeaderText = "业务员";
            this.DgvcSalesMan.MinimumWidth = 8;
            this.DgvcSalesMan.Name = "DgvcSalesMan";
            this.DgvcSalesMan.Width = 150;
            // 
            // DgvcFpqqlsh
            // 
            this.DgvcFpqqlsh.DataPropertyName = "Fpqqlsh";
            this.DgvcFpqqlsh.HeaderText = "开票流水号";
            this.DgvcFpqqlsh.MinimumWidth = 8;
            this.DgvcFpqqlsh.Name = "DgvcFpqqlsh";
            this.DgvcFpqqlsh.ReadOnly = true;
            this.DgvcFpqqlsh.Width = 150;
            // 
            // DgvcRedConfirmOrder
            // 
            this.DgvcRedConfirmOrder.DataPropertyName = "RedConfirmOrder";
            this.DgvcRedConfirmOrder.HeaderText = "Api单号";
            this.DgvcRedConfirmOrder.MinimumWidth = 8;
            this.DgvcRedConfirmOrder.Name = "DgvcRedConfirmOrder";
            this.DgvcRedConfirmOrder.ReadOnly = true;
            this.DgvcRedConfirmOrder.Visible = false;
            this.DgvcRedConfirmOrder.Width = 150;
            // 
            // DgvcMadeTaskMessage
            // 
            this.DgvcMadeTaskMessage.DataPropertyName = "MadeTaskMessage";
            this.DgvcMadeTaskMessage.HeaderText = "开票信息";
            this.DgvcMadeTaskMessage.MinimumWidth = 8;
            this.DgvcMadeTaskMessage.Name = "DgvcMadeTaskMessage";
            this.DgvcMadeTaskMessage.ReadOnly = true;
            this.DgvcMadeTaskMessage.Width = 150;
            // 
            // dgvczykpy
            // 
            this.dgvczykpy.DataPropertyName = "zykpy";
            this.dgvczykpy.HeaderText = "智友开票员";
            this.dgvczykpy.MinimumWidth = 8;
            this.dgvczykpy.Name = "dgvczykpy";
            this.dgvczykpy.Width = 150;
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
            // LabTime
            // 
            this.LabTime.Name = "LabTime";
            this.LabTime.Size = new System.Drawing.Size(32, 33);
            this.LabTime.Text = "10";
            // 
            // MsgLabal
            // 
            this.MsgLabal.ActiveLinkColor = System.Drawing.Color.Red;
            this.MsgLabal.ForeColor = System.Drawing.Color.Red;
            this.MsgLabal.Name = "MsgLabal";
            this.MsgLabal.Size = new System.Drawing.Size(0, 33);
            // 
            // AutomaticTimer
            // 
            this.AutomaticTimer.Interval = 1000;
            this.AutomaticTimer.Tick += new System.EventHandler(this.AutomaticTimer_Tick);
            // 
            // FrmAutomaticInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1223, 841);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmAutomaticInvoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动开具发票";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutomaticInvoice_FormClosing);
            this.Load += new System.EventHandler(this.FrmAutomaticInvoice_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton BtnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton BtnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton BtnTaskControl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Timer AutomaticTimer;
        private System.Windows.Forms.ToolStripLabel LabTime;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.ToolStripLabel MsgLabal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxMt;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcMadeTaskStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcSalesMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRedConfirmOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcMadeTaskMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvczykpy;
    }
}
