namespace ZalleTor
{
    partial class FrmAutomaticFailed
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutomaticFailed));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnQueryOrder = new System.Windows.Forms.Button();
            this.txtSqlValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.CheckBoxMt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcMadeTaskStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcMadeTaskMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRedConfirmOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnList = new System.Windows.Forms.BindingNavigator(this.components);
            this.txtPageCount = new System.Windows.Forms.ToolStripLabel();
            this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.btnUpPage = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.txtPageIndex = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.listPageSize = new System.Windows.Forms.ToolStripComboBox();
            this.txtRecordCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnOrderReissueList = new System.Windows.Forms.ToolStripButton();
            this.BtnAll = new System.Windows.Forms.ToolStripButton();
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BtnOrderReissue = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnList)).BeginInit();
            this.BtnList.SuspendLayout();
            this.GridViewContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.BtnQueryOrder);
            this.groupBox1.Controls.Add(this.txtSqlValue);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(1218, 86);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "过滤";
            // 
            // txtEndDate
            // 
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Location = new System.Drawing.Point(382, 31);
            this.txtEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(149, 30);
            this.txtEndDate.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10F);
            this.label4.Location = new System.Drawing.Point(281, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 20);
            this.label4.TabIndex = 11;
            this.label4.Text = "结束日期：";
            // 
            // txtStartDate
            // 
            this.txtStartDate.CustomFormat = "yyyy-MM-dd";
            this.txtStartDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtStartDate.Location = new System.Drawing.Point(114, 32);
            this.txtStartDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(149, 30);
            this.txtStartDate.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(17, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "开始日期：";
            // 
            // BtnQueryOrder
            // 
            this.BtnQueryOrder.Font = new System.Drawing.Font("宋体", 10F);
            this.BtnQueryOrder.ForeColor = System.Drawing.Color.Blue;
            this.BtnQueryOrder.Location = new System.Drawing.Point(1089, 22);
            this.BtnQueryOrder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnQueryOrder.Name = "BtnQueryOrder";
            this.BtnQueryOrder.Size = new System.Drawing.Size(84, 43);
            this.BtnQueryOrder.TabIndex = 6;
            this.BtnQueryOrder.Text = "搜索";
            this.BtnQueryOrder.UseVisualStyleBackColor = true;
            this.BtnQueryOrder.Click += new System.EventHandler(this.BtnQueryOrder_Click);
            // 
            // txtSqlValue
            // 
            this.txtSqlValue.Font = new System.Drawing.Font("宋体", 10F);
            this.txtSqlValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSqlValue.Location = new System.Drawing.Point(650, 30);
            this.txtSqlValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSqlValue.Name = "txtSqlValue";
            this.txtSqlValue.Size = new System.Drawing.Size(337, 30);
            this.txtSqlValue.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10F);
            this.label3.Location = new System.Drawing.Point(558, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "关键字：";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.DgvDataList);
            this.panel1.Controls.Add(this.BtnList);
            this.panel1.Location = new System.Drawing.Point(3, 96);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1218, 744);
            this.panel1.TabIndex = 9;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckBoxMt,
            this.DgvcOrderNo,
            this.DgvcFpType,
            this.DgvcDateTime,
            this.DgvcMadeTaskStatus,
            this.DgvcMadeTaskMessage,
            this.DgvcBusinessCode,
            this.DgvcBusinessName,
            this.DgvcTaxNum,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcFplxdm,
            this.DgvcRemark,
            this.DgvcFpqqlsh,
            this.DgvcRedConfirmOrder});
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 36);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1218, 708);
            this.DgvDataList.TabIndex = 7;
            this.DgvDataList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataList_CellMouseDown);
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
            // DgvcMadeTaskMessage
            // 
            this.DgvcMadeTaskMessage.DataPropertyName = "MadeTaskMessage";
            this.DgvcMadeTaskMessage.HeaderText = "失败原因";
            this.DgvcMadeTaskMessage.MinimumWidth = 8;
            this.DgvcMadeTaskMessage.Name = "DgvcMadeTaskMessage";
            this.DgvcMadeTaskMessage.ReadOnly = true;
            this.DgvcMadeTaskMessage.Width = 150;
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
            // BtnList
            // 
            this.BtnList.AddNewItem = null;
            this.BtnList.CountItem = this.txtPageCount;
            this.BtnList.CountItemFormat = "/ 1";
            this.BtnList.DeleteItem = null;
            this.BtnList.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.BtnList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFirstPage,
            this.btnUpPage,
            this.bindingNavigatorSeparator,
            this.txtPageIndex,
            this.txtPageCount,
            this.bindingNavigatorSeparator1,
            this.btnNextPage,
            this.btnLastPage,
            this.bindingNavigatorSeparator2,
            this.listPageSize,
            this.txtRecordCount,
            this.toolStripSeparator1,
            this.BtnOrderReissueList,
            this.BtnAll});
            this.BtnList.Location = new System.Drawing.Point(0, 0);
            this.BtnList.MoveFirstItem = this.btnFirstPage;
            this.BtnList.MoveLastItem = this.btnLastPage;
            this.BtnList.MoveNextItem = this.btnNextPage;
            this.BtnList.MovePreviousItem = this.btnUpPage;
            this.BtnList.Name = "BtnList";
            this.BtnList.PositionItem = this.txtPageIndex;
            this.BtnList.Size = new System.Drawing.Size(1218, 36);
            this.BtnList.TabIndex = 6;
            this.BtnList.Text = "bindingNavigator1";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Size = new System.Drawing.Size(34, 31);
            this.txtPageCount.Text = "/ 1";
            this.txtPageCount.ToolTipText = "总项数";
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.RightToLeftAutoMirrorImage = true;
            this.btnFirstPage.Size = new System.Drawing.Size(34, 31);
            this.btnFirstPage.Text = "移到第一条记录";
            this.btnFirstPage.Click += new System.EventHandler(this.FirstPage);
            // 
            // btnUpPage
            // 
            this.btnUpPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpPage.Image = ((System.Drawing.Image)(resources.GetObject("btnUpPage.Image")));
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.RightToLeftAutoMirrorImage = true;
            this.btnUpPage.Size = new System.Drawing.Size(34, 31);
            this.btnUpPage.Text = "移到上一条记录";
            this.btnUpPage.Click += new System.EventHandler(this.UpPage);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 36);
            // 
            // txtPageIndex
            // 
            this.txtPageIndex.AccessibleName = "位置";
            this.txtPageIndex.AutoSize = false;
            this.txtPageIndex.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtPageIndex.Name = "txtPageIndex";
            this.txtPageIndex.Size = new System.Drawing.Size(50, 30);
            this.txtPageIndex.Text = "0";
            this.txtPageIndex.ToolTipText = "当前位置";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // btnNextPage
            // 
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.RightToLeftAutoMirrorImage = true;
            this.btnNextPage.Size = new System.Drawing.Size(34, 31);
            this.btnNextPage.Text = "移到下一条记录";
            this.btnNextPage.Click += new System.EventHandler(this.NextPage);
            // 
            // btnLastPage
            // 
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.RightToLeftAutoMirrorImage = true;
            this.btnLastPage.Size = new System.Drawing.Size(34, 31);
            this.btnLastPage.Text = "移到最后一条记录";
            this.btnLastPage.Click += new System.EventHandler(this.LastPage);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // listPageSize
            // 
            this.listPageSize.Items.AddRange(new object[] {
            "50",
            "100",
            "500",
            "3000"});
            this.listPageSize.Name = "listPageSize";
            this.listPageSize.Size = new System.Drawing.Size(84, 36);
            this.listPageSize.Text = "50";
            // 
            // txtRecordCount
            // 
            this.txtRecordCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.txtRecordCount.Name = "txtRecordCount";
            this.txtRecordCount.Size = new System.Drawing.Size(64, 31);
            this.txtRecordCount.Text = "共0条";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // BtnOrderReissueList
            // 
            this.BtnOrderReissueList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnOrderReissueList.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.BtnOrderReissueList.ForeColor = System.Drawing.Color.Blue;
            this.BtnOrderReissueList.Image = ((System.Drawing.Image)(resources.GetObject("BtnOrderReissueList.Image")));
            this.BtnOrderReissueList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnOrderReissueList.Name = "BtnOrderReissueList";
            this.BtnOrderReissueList.Size = new System.Drawing.Size(96, 31);
            this.BtnOrderReissueList.Text = "单据重开";
            this.BtnOrderReissueList.Click += new System.EventHandler(this.BtnOrderReissueList_Click);
            // 
            // BtnAll
            // 
            this.BtnAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnAll.ForeColor = System.Drawing.Color.Blue;
            this.BtnAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnAll.Image")));
            this.BtnAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new System.Drawing.Size(50, 31);
            this.BtnAll.Text = "反选";
            this.BtnAll.Click += new System.EventHandler(this.BtnAll_Click);
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnOrderReissue});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            this.GridViewContextMenuStrip.Size = new System.Drawing.Size(153, 34);
            // 
            // BtnOrderReissue
            // 
            this.BtnOrderReissue.Name = "BtnOrderReissue";
            this.BtnOrderReissue.Size = new System.Drawing.Size(152, 30);
            this.BtnOrderReissue.Text = "单据重开";
            this.BtnOrderReissue.Click += new System.EventHandler(this.BtnOrderReissue_Click);
            // 
            // FrmAutomaticFailed
            // 
            this.AcceptButton = this.BtnQueryOrder;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1223, 841);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmAutomaticFailed";
            this.Text = "自动开票失败";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutomaticFailed_FormClosing);
            this.Load += new System.EventHandler(this.FrmAutomaticFailed_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnList)).EndInit();
            this.BtnList.ResumeLayout(false);
            this.BtnList.PerformLayout();
            this.GridViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BtnQueryOrder;
        private System.Windows.Forms.TextBox txtSqlValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingNavigator BtnList;
        private System.Windows.Forms.ToolStripLabel txtPageCount;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnUpPage;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox txtPageIndex;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripComboBox listPageSize;
        private System.Windows.Forms.ToolStripLabel txtRecordCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton BtnOrderReissueList;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxMt;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcMadeTaskStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcMadeTaskMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRedConfirmOrder;
        private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem BtnOrderReissue;
        private System.Windows.Forms.ToolStripButton BtnAll;
    }
}
