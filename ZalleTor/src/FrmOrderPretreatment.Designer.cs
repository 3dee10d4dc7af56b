namespace ZalleTor
{
    partial class FrmOrderPretreatment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderPretreatment));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BtnOrderPretreatment = new System.Windows.Forms.BindingNavigator(this.components);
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
            this.BtnOrderDlt = new System.Windows.Forms.ToolStripButton();
            this.SetAll = new System.Windows.Forms.ToolStripButton();
            this.SetUnAll = new System.Windows.Forms.ToolStripButton();
            this.BTNPLKP = new System.Windows.Forms.ToolStripButton();
            this.SetHzDGV = new System.Windows.Forms.ToolStripButton();
            this.SetMxDGV = new System.Windows.Forms.ToolStripButton();
            this.ShowMsg = new System.Windows.Forms.ToolStripLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnQueryOrder = new System.Windows.Forms.Button();
            this.txtSqlValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.CheckBoxOrder = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAddTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcGhdwmch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcGhdwsbh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcYFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcLastmodifytime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcOrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcInvoiceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcEntId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvRedConfirmOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dgvywy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvczykpy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BtnGdvOrderInvoicing = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnOrderEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnSplittingAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnGdvOrderDlt = new System.Windows.Forms.ToolStripMenuItem();
            this.异常处理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GetRedStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.DelRed = new System.Windows.Forms.ToolStripMenuItem();
            this.诺诺发票开具查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按条目数拆分ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xSBXSC合并ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出汇总到execlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出明细到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.DgvDataListDt = new System.Windows.Forms.DataGridView();
            this.DgvcDtFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtSortId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtSpflbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.DgvDataListRt = new System.Windows.Forms.DataGridView();
            this.DgvcRtFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtFphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtAddTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtLastmodifytime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtKpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRtEntId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnOrderPretreatment)).BeginInit();
            this.BtnOrderPretreatment.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.GridViewContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListRt)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.BtnOrderPretreatment);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // BtnOrderPretreatment
            // 
            this.BtnOrderPretreatment.AddNewItem = null;
            this.BtnOrderPretreatment.CountItem = this.txtPageCount;
            this.BtnOrderPretreatment.CountItemFormat = "/ 1";
            this.BtnOrderPretreatment.DeleteItem = null;
            resources.ApplyResources(this.BtnOrderPretreatment, "BtnOrderPretreatment");
            this.BtnOrderPretreatment.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.BtnOrderPretreatment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.BtnOrderDlt,
            this.SetAll,
            this.SetUnAll,
            this.BTNPLKP,
            this.SetHzDGV,
            this.SetMxDGV,
            this.ShowMsg});
            this.BtnOrderPretreatment.MoveFirstItem = this.btnFirstPage;
            this.BtnOrderPretreatment.MoveLastItem = this.btnLastPage;
            this.BtnOrderPretreatment.MoveNextItem = this.btnNextPage;
            this.BtnOrderPretreatment.MovePreviousItem = this.btnUpPage;
            this.BtnOrderPretreatment.Name = "BtnOrderPretreatment";
            this.BtnOrderPretreatment.PositionItem = this.txtPageIndex;
            // 
            // txtPageCount
            // 
            this.txtPageCount.Name = "txtPageCount";
            resources.ApplyResources(this.txtPageCount, "txtPageCount");
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFirstPage, "btnFirstPage");
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Click += new System.EventHandler(this.FirstPage);
            // 
            // btnUpPage
            // 
            this.btnUpPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnUpPage, "btnUpPage");
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Click += new System.EventHandler(this.UpPage);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            // 
            // txtPageIndex
            // 
            resources.ApplyResources(this.txtPageIndex, "txtPageIndex");
            this.txtPageIndex.Name = "txtPageIndex";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            // 
            // btnNextPage
            // 
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNextPage, "btnNextPage");
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Click += new System.EventHandler(this.NextPage);
            // 
            // btnLastPage
            // 
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnLastPage, "btnLastPage");
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Click += new System.EventHandler(this.LastPage);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            // 
            // listPageSize
            // 
            this.listPageSize.Items.AddRange(new object[] {
            resources.GetString("listPageSize.Items"),
            resources.GetString("listPageSize.Items1"),
            resources.GetString("listPageSize.Items2"),
            resources.GetString("listPageSize.Items3"),
            resources.GetString("listPageSize.Items4"),
            resources.GetString("listPageSize.Items5")});
            this.listPageSize.Name = "listPageSize";
            resources.ApplyResources(this.listPageSize, "listPageSize");
            // 
            // txtRecordCount
            // 
            resources.ApplyResources(this.txtRecordCount, "txtRecordCount");
            this.txtRecordCount.Name = "txtRecordCount";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // BtnOrderDlt
            // 
            this.BtnOrderDlt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.BtnOrderDlt, "BtnOrderDlt");
            this.BtnOrderDlt.ForeColor = System.Drawing.Color.Blue;
            this.BtnOrderDlt.Name = "BtnOrderDlt";
            this.BtnOrderDlt.Click += new System.EventHandler(this.BtnOrderDlt_Click);
            // 
            // SetAll
            // 
            this.SetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.SetAll, "SetAll");
            this.SetAll.Name = "SetAll";
            this.SetAll.Click += new System.EventHandler(this.SetAll_Click);
            // 
            // SetUnAll
            // 
            this.SetUnAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.SetUnAll, "SetUnAll");
            this.SetUnAll.Name = "SetUnAll";
            this.SetUnAll.Click += new System.EventHandler(this.SetUnAll_Click);
            // 
            // BTNPLKP
            // 
            this.BTNPLKP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.BTNPLKP, "BTNPLKP");
            this.BTNPLKP.Name = "BTNPLKP";
            this.BTNPLKP.Click += new System.EventHandler(this.BTNPLKP_Click);
            // 
            // SetHzDGV
            // 
            this.SetHzDGV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.SetHzDGV, "SetHzDGV");
            this.SetHzDGV.Name = "SetHzDGV";
            this.SetHzDGV.Click += new System.EventHandler(this.SetHzDGV_Click);
            // 
            // SetMxDGV
            // 
            this.SetMxDGV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.SetMxDGV, "SetMxDGV");
            this.SetMxDGV.Name = "SetMxDGV";
            this.SetMxDGV.Click += new System.EventHandler(this.SetMxDGV_Click);
            // 
            // ShowMsg
            // 
            this.ShowMsg.ForeColor = System.Drawing.Color.Red;
            this.ShowMsg.Name = "ShowMsg";
            resources.ApplyResources(this.ShowMsg, "ShowMsg");
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.BtnQueryOrder);
            this.groupBox1.Controls.Add(this.txtSqlValue);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.Color.Blue;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtEndDate
            // 
            resources.ApplyResources(this.txtEndDate, "txtEndDate");
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Name = "txtEndDate";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtStartDate
            // 
            resources.ApplyResources(this.txtStartDate, "txtStartDate");
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtStartDate.Name = "txtStartDate";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BtnQueryOrder
            // 
            resources.ApplyResources(this.BtnQueryOrder, "BtnQueryOrder");
            this.BtnQueryOrder.ForeColor = System.Drawing.Color.Blue;
            this.BtnQueryOrder.Name = "BtnQueryOrder";
            this.BtnQueryOrder.UseVisualStyleBackColor = true;
            this.BtnQueryOrder.Click += new System.EventHandler(this.BtnQueryOrder_Click);
            // 
            // txtSqlValue
            // 
            resources.ApplyResources(this.txtSqlValue, "txtSqlValue");
            this.txtSqlValue.Name = "txtSqlValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.DgvDataList);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.AllowUserToOrderColumns = true;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckBoxOrder,
            this.DgvcFpqqlsh,
            this.DgvcFpType,
            this.DgvcAddTime,
            this.DgvcBusinessCode,
            this.DgvcGhdwmch,
            this.DgvcGhdwsbh,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcFplxdm,
            this.DgvcBusinessId,
            this.DgvcKpType,
            this.DgvcStatus,
            this.DgvcRemark,
            this.DgvcFphm,
            this.DgvcYFpqqlsh,
            this.DgvcLastmodifytime,
            this.DgvcOrderType,
            this.DgvcInvoiceType,
            this.DgvcEntId,
            this.DgvcUserId,
            this.DgvRedConfirmOrder,
            this.Dgvywy,
            this.dgvczykpy});
            this.DgvDataList.ContextMenuStrip = this.GridViewContextMenuStrip;
            resources.ApplyResources(this.DgvDataList, "DgvDataList");
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersVisible = false;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellDoubleClick);
            this.DgvDataList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellValueChanged);
            this.DgvDataList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataList_ColumnHeaderMouseClick);
            this.DgvDataList.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvDataList_CurrentCellDirtyStateChanged);
            this.DgvDataList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvDataList_RowPostPaint);
            // 
            // CheckBoxOrder
            // 
            resources.ApplyResources(this.CheckBoxOrder, "CheckBoxOrder");
            this.CheckBoxOrder.Name = "CheckBoxOrder";
            // 
            // DgvcFpqqlsh
            // 
            this.DgvcFpqqlsh.DataPropertyName = "Fpqqlsh";
            resources.ApplyResources(this.DgvcFpqqlsh, "DgvcFpqqlsh");
            this.DgvcFpqqlsh.Name = "DgvcFpqqlsh";
            this.DgvcFpqqlsh.ReadOnly = true;
            // 
            // DgvcFpType
            // 
            this.DgvcFpType.DataPropertyName = "FpType";
            resources.ApplyResources(this.DgvcFpType, "DgvcFpType");
            this.DgvcFpType.Name = "DgvcFpType";
            this.DgvcFpType.ReadOnly = true;
            // 
            // DgvcAddTime
            // 
            this.DgvcAddTime.DataPropertyName = "AddTime";
            resources.ApplyResources(this.DgvcAddTime, "DgvcAddTime");
            this.DgvcAddTime.Name = "DgvcAddTime";
            this.DgvcAddTime.ReadOnly = true;
            // 
            // DgvcBusinessCode
            // 
            this.DgvcBusinessCode.DataPropertyName = "BusinessCode";
            resources.ApplyResources(this.DgvcBusinessCode, "DgvcBusinessCode");
            this.DgvcBusinessCode.Name = "DgvcBusinessCode";
            this.DgvcBusinessCode.ReadOnly = true;
            // 
            // DgvcGhdwmch
            // 
            this.DgvcGhdwmch.DataPropertyName = "Ghdwmch";
            resources.ApplyResources(this.DgvcGhdwmch, "DgvcGhdwmch");
            this.DgvcGhdwmch.Name = "DgvcGhdwmch";
            // 
            // DgvcGhdwsbh
            // 
            this.DgvcGhdwsbh.DataPropertyName = "Ghdwsbh";
            resources.ApplyResources(this.DgvcGhdwsbh, "DgvcGhdwsbh");
            this.DgvcGhdwsbh.Name = "DgvcGhdwsbh";
            // 
            // DgvcAmount
            // 
            this.DgvcAmount.DataPropertyName = "Amount";
            resources.ApplyResources(this.DgvcAmount, "DgvcAmount");
            this.DgvcAmount.Name = "DgvcAmount";
            this.DgvcAmount.ReadOnly = true;
            // 
            // DgvcTax
            // 
            this.DgvcTax.DataPropertyName = "Tax";
            resources.ApplyResources(this.DgvcTax, "DgvcTax");
            this.DgvcTax.Name = "DgvcTax";
            this.DgvcTax.ReadOnly = true;
            // 
            // DgvcTaxAmount
            // 
            this.DgvcTaxAmount.DataPropertyName = "TaxAmount";
            resources.ApplyResources(this.DgvcTaxAmount, "DgvcTaxAmount");
            this.DgvcTaxAmount.Name = "DgvcTaxAmount";
            this.DgvcTaxAmount.ReadOnly = true;
            // 
            // DgvcFplxdm
            // 
            this.DgvcFplxdm.DataPropertyName = "Fplxdm";
            resources.ApplyResources(this.DgvcFplxdm, "DgvcFplxdm");
            this.DgvcFplxdm.Name = "DgvcFplxdm";
            // 
            // DgvcBusinessId
            // 
            this.DgvcBusinessId.DataPropertyName = "BusinessId";
            resources.ApplyResources(this.DgvcBusinessId, "DgvcBusinessId");
            this.DgvcBusinessId.Name = "DgvcBusinessId";
            // 
            // DgvcKpType
            // 
            this.DgvcKpType.DataPropertyName = "KpType";
            resources.ApplyResources(this.DgvcKpType, "DgvcKpType");
            this.DgvcKpType.Name = "DgvcKpType";
            this.DgvcKpType.ReadOnly = true;
            // 
            // DgvcStatus
            // 
            this.DgvcStatus.DataPropertyName = "Status";
            resources.ApplyResources(this.DgvcStatus, "DgvcStatus");
            this.DgvcStatus.Name = "DgvcStatus";
            // 
            // DgvcRemark
            // 
            this.DgvcRemark.DataPropertyName = "Remark";
            resources.ApplyResources(this.DgvcRemark, "DgvcRemark");
            this.DgvcRemark.Name = "DgvcRemark";
            // 
            // DgvcFphm
            // 
            this.DgvcFphm.DataPropertyName = "Fphm";
            resources.ApplyResources(this.DgvcFphm, "DgvcFphm");
            this.DgvcFphm.Name = "DgvcFphm";
            // 
            // DgvcYFpqqlsh
            // 
            this.DgvcYFpqqlsh.DataPropertyName = "YFpqqlsh";
            resources.ApplyResources(this.DgvcYFpqqlsh, "DgvcYFpqqlsh");
            this.DgvcYFpqqlsh.Name = "DgvcYFpqqlsh";
            // 
            // DgvcLastmodifytime
            // 
            this.DgvcLastmodifytime.DataPropertyName = "Lastmodifytime";
            resources.ApplyResources(this.DgvcLastmodifytime, "DgvcLastmodifytime");
            this.DgvcLastmodifytime.Name = "DgvcLastmodifytime";
            // 
            // DgvcOrderType
            // 
            this.DgvcOrderType.DataPropertyName = "OrderType";
            resources.ApplyResources(this.DgvcOrderType, "DgvcOrderType");
            this.DgvcOrderType.Name = "DgvcOrderType";
            // 
            // DgvcInvoiceType
            // 
            this.DgvcInvoiceType.DataPropertyName = "InvoiceType";
            resources.ApplyResources(this.DgvcInvoiceType, "DgvcInvoiceType");
            this.DgvcInvoiceType.Name = "DgvcInvoiceType";
            // 
            // DgvcEntId
            // 
            this.DgvcEntId.DataPropertyName = "EntId";
            resources.ApplyResources(this.DgvcEntId, "DgvcEntId");
            this.DgvcEntId.Name = "DgvcEntId";
            // 
            // DgvcUserId
            // 
            this.DgvcUserId.DataPropertyName = "UserId";
            resources.ApplyResources(this.DgvcUserId, "DgvcUserId");
            this.DgvcUserId.Name = "DgvcUserId";
            // 
            // DgvRedConfirmOrder
            // 
            this.DgvRedConfirmOrder.DataPropertyName = "RedConfirmOrder";
            resources.ApplyResources(this.DgvRedConfirmOrder, "DgvRedConfirmOrder");
            this.DgvRedConfirmOrder.Name = "DgvRedConfirmOrder";
            // 
            // Dgvywy
            // 
            this.Dgvywy.DataPropertyName = "ywy";
            resources.ApplyResources(this.Dgvywy, "Dgvywy");
            this.Dgvywy.Name = "Dgvywy";
            // 
            // dgvczykpy
            // 
            this.dgvczykpy.DataPropertyName = "zykpy";
            resources.ApplyResources(this.dgvczykpy, "dgvczykpy");
            this.dgvczykpy.Name = "dgvczykpy";
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnGdvOrderInvoicing,
            this.BtnOrderEdit,
            this.BtnSplittingAmount,
            this.BtnGdvOrderDlt,
            this.异常处理ToolStripMenuItem,
            this.GetRedStatus,
            this.DelRed,
            this.诺诺发票开具查询ToolStripMenuItem,
            this.按条目数拆分ToolStripMenuItem,
            this.xSBXSC合并ToolStripMenuItem,
            this.导出汇总到execlToolStripMenuItem,
            this.导出明细到ExcelToolStripMenuItem});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            resources.ApplyResources(this.GridViewContextMenuStrip, "GridViewContextMenuStrip");
            // 
            // BtnGdvOrderInvoicing
            // 
            this.BtnGdvOrderInvoicing.Name = "BtnGdvOrderInvoicing";
            resources.ApplyResources(this.BtnGdvOrderInvoicing, "BtnGdvOrderInvoicing");
            this.BtnGdvOrderInvoicing.Click += new System.EventHandler(this.BtnGdvOrderInvoicing_Click);
            // 
            // BtnOrderEdit
            // 
            this.BtnOrderEdit.Name = "BtnOrderEdit";
            resources.ApplyResources(this.BtnOrderEdit, "BtnOrderEdit");
            this.BtnOrderEdit.Click += new System.EventHandler(this.BtnOrderEdit_Click);
            // 
            // BtnSplittingAmount
            // 
            this.BtnSplittingAmount.Name = "BtnSplittingAmount";
            resources.ApplyResources(this.BtnSplittingAmount, "BtnSplittingAmount");
            this.BtnSplittingAmount.Click += new System.EventHandler(this.BtnSplittingAmount_Click);
            // 
            // BtnGdvOrderDlt
            // 
            this.BtnGdvOrderDlt.Name = "BtnGdvOrderDlt";
            resources.ApplyResources(this.BtnGdvOrderDlt, "BtnGdvOrderDlt");
            this.BtnGdvOrderDlt.Click += new System.EventHandler(this.BtnGdvOrderDlt_Click);
            // 
            // 异常处理ToolStripMenuItem
            // 
            this.异常处理ToolStripMenuItem.Name = "异常处理ToolStripMenuItem";
            resources.ApplyResources(this.异常处理ToolStripMenuItem, "异常处理ToolStripMenuItem");
            this.异常处理ToolStripMenuItem.Click += new System.EventHandler(this.异常处理ToolStripMenuItem_Click);
            // 
            // GetRedStatus
            // 
            this.GetRedStatus.Name = "GetRedStatus";
            resources.ApplyResources(this.GetRedStatus, "GetRedStatus");
            this.GetRedStatus.Click += new System.EventHandler(this.GetRedStatus_Click);
            // 
            // DelRed
            // 
            this.DelRed.Name = "DelRed";
            resources.ApplyResources(this.DelRed, "DelRed");
            this.DelRed.Click += new System.EventHandler(this.DelRed_Click);
            // 
            // 诺诺发票开具查询ToolStripMenuItem
            // 
            this.诺诺发票开具查询ToolStripMenuItem.Name = "诺诺发票开具查询ToolStripMenuItem";
            resources.ApplyResources(this.诺诺发票开具查询ToolStripMenuItem, "诺诺发票开具查询ToolStripMenuItem");
            this.诺诺发票开具查询ToolStripMenuItem.Click += new System.EventHandler(this.诺诺发票开具查询ToolStripMenuItem_Click);
            // 
            // 按条目数拆分ToolStripMenuItem
            // 
            this.按条目数拆分ToolStripMenuItem.Name = "按条目数拆分ToolStripMenuItem";
            resources.ApplyResources(this.按条目数拆分ToolStripMenuItem, "按条目数拆分ToolStripMenuItem");
            this.按条目数拆分ToolStripMenuItem.Click += new System.EventHandler(this.按条目数拆分ToolStripMenuItem_Click);
            // 
            // xSBXSC合并ToolStripMenuItem
            // 
            this.xSBXSC合并ToolStripMenuItem.Name = "xSBXSC合并ToolStripMenuItem";
            resources.ApplyResources(this.xSBXSC合并ToolStripMenuItem, "xSBXSC合并ToolStripMenuItem");
            this.xSBXSC合并ToolStripMenuItem.Click += new System.EventHandler(this.xSBXSC合并ToolStripMenuItem_Click);
            // 
            // 导出汇总到execlToolStripMenuItem
            // 
            this.导出汇总到execlToolStripMenuItem.Name = "导出汇总到execlToolStripMenuItem";
            resources.ApplyResources(this.导出汇总到execlToolStripMenuItem, "导出汇总到execlToolStripMenuItem");
            this.导出汇总到execlToolStripMenuItem.Click += new System.EventHandler(this.导出汇总到execlToolStripMenuItem_Click);
            // 
            // 导出明细到ExcelToolStripMenuItem
            // 
            this.导出明细到ExcelToolStripMenuItem.Name = "导出明细到ExcelToolStripMenuItem";
            resources.ApplyResources(this.导出明细到ExcelToolStripMenuItem, "导出明细到ExcelToolStripMenuItem");
            this.导出明细到ExcelToolStripMenuItem.Click += new System.EventHandler(this.导出明细到ExcelToolStripMenuItem_Click);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.DgvDataListDt);
            this.splitContainer3.Panel2.Controls.Add(this.DgvDataListRt);
            // 
            // DgvDataListDt
            // 
            this.DgvDataListDt.AllowUserToOrderColumns = true;
            this.DgvDataListDt.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataListDt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataListDt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvcDtFpqqlsh,
            this.DgvcDtSortId,
            this.DgvcDtSpflbm,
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
            this.DgvcDtEntId});
            resources.ApplyResources(this.DgvDataListDt, "DgvDataListDt");
            this.DgvDataListDt.Name = "DgvDataListDt";
            this.DgvDataListDt.RowHeadersVisible = false;
            this.DgvDataListDt.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.DgvDataListDt.RowTemplate.Height = 27;
            this.DgvDataListDt.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataListDt_CellClick);
            this.DgvDataListDt.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataListDt_CellEndEdit);
            // 
            // DgvcDtFpqqlsh
            // 
            this.DgvcDtFpqqlsh.DataPropertyName = "Fpqqlsh";
            resources.ApplyResources(this.DgvcDtFpqqlsh, "DgvcDtFpqqlsh");
            this.DgvcDtFpqqlsh.Name = "DgvcDtFpqqlsh";
            this.DgvcDtFpqqlsh.ReadOnly = true;
            // 
            // DgvcDtSortId
            // 
            this.DgvcDtSortId.DataPropertyName = "SortId";
            resources.ApplyResources(this.DgvcDtSortId, "DgvcDtSortId");
            this.DgvcDtSortId.Name = "DgvcDtSortId";
            this.DgvcDtSortId.ReadOnly = true;
            // 
            // DgvcDtSpflbm
            // 
            this.DgvcDtSpflbm.DataPropertyName = "Spflbm";
            resources.ApplyResources(this.DgvcDtSpflbm, "DgvcDtSpflbm");
            this.DgvcDtSpflbm.Name = "DgvcDtSpflbm";
            // 
            // DgvcDtFphxz
            // 
            this.DgvcDtFphxz.DataPropertyName = "Fphxz";
            resources.ApplyResources(this.DgvcDtFphxz, "DgvcDtFphxz");
            this.DgvcDtFphxz.Name = "DgvcDtFphxz";
            this.DgvcDtFphxz.ReadOnly = true;
            // 
            // DgvcDtGoodsCode
            // 
            this.DgvcDtGoodsCode.DataPropertyName = "GoodsCode";
            resources.ApplyResources(this.DgvcDtGoodsCode, "DgvcDtGoodsCode");
            this.DgvcDtGoodsCode.Name = "DgvcDtGoodsCode";
            this.DgvcDtGoodsCode.ReadOnly = true;
            // 
            // DgvcDtGoodsName
            // 
            this.DgvcDtGoodsName.DataPropertyName = "GoodsName";
            resources.ApplyResources(this.DgvcDtGoodsName, "DgvcDtGoodsName");
            this.DgvcDtGoodsName.Name = "DgvcDtGoodsName";
            this.DgvcDtGoodsName.ReadOnly = true;
            // 
            // DgvcDtGoodsSpec
            // 
            this.DgvcDtGoodsSpec.DataPropertyName = "GoodsSpec";
            resources.ApplyResources(this.DgvcDtGoodsSpec, "DgvcDtGoodsSpec");
            this.DgvcDtGoodsSpec.Name = "DgvcDtGoodsSpec";
            this.DgvcDtGoodsSpec.ReadOnly = true;
            // 
            // DgvcDtUnit
            // 
            this.DgvcDtUnit.DataPropertyName = "Unit";
            resources.ApplyResources(this.DgvcDtUnit, "DgvcDtUnit");
            this.DgvcDtUnit.Name = "DgvcDtUnit";
            this.DgvcDtUnit.ReadOnly = true;
            // 
            // DgvcDtNum
            // 
            this.DgvcDtNum.DataPropertyName = "Num";
            resources.ApplyResources(this.DgvcDtNum, "DgvcDtNum");
            this.DgvcDtNum.Name = "DgvcDtNum";
            this.DgvcDtNum.ReadOnly = true;
            // 
            // DgvcDtPrice
            // 
            this.DgvcDtPrice.DataPropertyName = "Price";
            resources.ApplyResources(this.DgvcDtPrice, "DgvcDtPrice");
            this.DgvcDtPrice.Name = "DgvcDtPrice";
            this.DgvcDtPrice.ReadOnly = true;
            // 
            // DgvcDtTaxPrice
            // 
            this.DgvcDtTaxPrice.DataPropertyName = "TaxPrice";
            resources.ApplyResources(this.DgvcDtTaxPrice, "DgvcDtTaxPrice");
            this.DgvcDtTaxPrice.Name = "DgvcDtTaxPrice";
            this.DgvcDtTaxPrice.ReadOnly = true;
            // 
            // DgvcDtAmount
            // 
            this.DgvcDtAmount.DataPropertyName = "Amount";
            resources.ApplyResources(this.DgvcDtAmount, "DgvcDtAmount");
            this.DgvcDtAmount.Name = "DgvcDtAmount";
            this.DgvcDtAmount.ReadOnly = true;
            // 
            // DgvcDtTaxAmount
            // 
            this.DgvcDtTaxAmount.DataPropertyName = "TaxAmount";
            resources.ApplyResources(this.DgvcDtTaxAmount, "DgvcDtTaxAmount");
            this.DgvcDtTaxAmount.Name = "DgvcDtTaxAmount";
            this.DgvcDtTaxAmount.ReadOnly = true;
            // 
            // DgvcDtRate
            // 
            this.DgvcDtRate.DataPropertyName = "Rate";
            resources.ApplyResources(this.DgvcDtRate, "DgvcDtRate");
            this.DgvcDtRate.Name = "DgvcDtRate";
            this.DgvcDtRate.ReadOnly = true;
            // 
            // DgvcDtTax
            // 
            this.DgvcDtTax.DataPropertyName = "Tax";
            resources.ApplyResources(this.DgvcDtTax, "DgvcDtTax");
            this.DgvcDtTax.Name = "DgvcDtTax";
            this.DgvcDtTax.ReadOnly = true;
            // 
            // DgvcDtHsbz
            // 
            this.DgvcDtHsbz.DataPropertyName = "Hsbz";
            resources.ApplyResources(this.DgvcDtHsbz, "DgvcDtHsbz");
            this.DgvcDtHsbz.Name = "DgvcDtHsbz";
            // 
            // DgvcDtGoodsId
            // 
            this.DgvcDtGoodsId.DataPropertyName = "GoodsId";
            resources.ApplyResources(this.DgvcDtGoodsId, "DgvcDtGoodsId");
            this.DgvcDtGoodsId.Name = "DgvcDtGoodsId";
            // 
            // DgvcDtPihao
            // 
            this.DgvcDtPihao.DataPropertyName = "Pihao";
            resources.ApplyResources(this.DgvcDtPihao, "DgvcDtPihao");
            this.DgvcDtPihao.Name = "DgvcDtPihao";
            this.DgvcDtPihao.ReadOnly = true;
            // 
            // DgvcDtKpType
            // 
            this.DgvcDtKpType.DataPropertyName = "KpType";
            resources.ApplyResources(this.DgvcDtKpType, "DgvcDtKpType");
            this.DgvcDtKpType.Name = "DgvcDtKpType";
            // 
            // DgvcDtZeroRateFlag
            // 
            this.DgvcDtZeroRateFlag.DataPropertyName = "ZeroRateFlag";
            resources.ApplyResources(this.DgvcDtZeroRateFlag, "DgvcDtZeroRateFlag");
            this.DgvcDtZeroRateFlag.Name = "DgvcDtZeroRateFlag";
            // 
            // DgvcDtEntId
            // 
            this.DgvcDtEntId.DataPropertyName = "EntId";
            resources.ApplyResources(this.DgvcDtEntId, "DgvcDtEntId");
            this.DgvcDtEntId.Name = "DgvcDtEntId";
            // 
            // DgvDataListRt
            // 
            this.DgvDataListRt.AllowUserToOrderColumns = true;
            this.DgvDataListRt.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataListRt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataListRt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvcRtFpqqlsh,
            this.DgvcRtOrderNo,
            this.DgvcRtFphm,
            this.DgvcRtStatus,
            this.DgvcRtAddTime,
            this.DgvcRtLastmodifytime,
            this.DgvcRtKpType,
            this.DgvcRtEntId});
            resources.ApplyResources(this.DgvDataListRt, "DgvDataListRt");
            this.DgvDataListRt.Name = "DgvDataListRt";
            this.DgvDataListRt.RowHeadersVisible = false;
            this.DgvDataListRt.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.DgvDataListRt.RowTemplate.Height = 27;
            // 
            // DgvcRtFpqqlsh
            // 
            this.DgvcRtFpqqlsh.DataPropertyName = "Fpqqlsh";
            resources.ApplyResources(this.DgvcRtFpqqlsh, "DgvcRtFpqqlsh");
            this.DgvcRtFpqqlsh.Name = "DgvcRtFpqqlsh";
            this.DgvcRtFpqqlsh.ReadOnly = true;
            // 
            // DgvcRtOrderNo
            // 
            this.DgvcRtOrderNo.DataPropertyName = "OrderNo";
            resources.ApplyResources(this.DgvcRtOrderNo, "DgvcRtOrderNo");
            this.DgvcRtOrderNo.Name = "DgvcRtOrderNo";
            this.DgvcRtOrderNo.ReadOnly = true;
            // 
            // DgvcRtFphm
            // 
            this.DgvcRtFphm.DataPropertyName = "Fphm";
            resources.ApplyResources(this.DgvcRtFphm, "DgvcRtFphm");
            this.DgvcRtFphm.Name = "DgvcRtFphm";
            // 
            // DgvcRtStatus
            // 
            this.DgvcRtStatus.DataPropertyName = "Status";
            resources.ApplyResources(this.DgvcRtStatus, "DgvcRtStatus");
            this.DgvcRtStatus.Name = "DgvcRtStatus";
            // 
            // DgvcRtAddTime
            // 
            this.DgvcRtAddTime.DataPropertyName = "AddTime";
            resources.ApplyResources(this.DgvcRtAddTime, "DgvcRtAddTime");
            this.DgvcRtAddTime.Name = "DgvcRtAddTime";
            this.DgvcRtAddTime.ReadOnly = true;
            // 
            // DgvcRtLastmodifytime
            // 
            this.DgvcRtLastmodifytime.DataPropertyName = "Lastmodifytime";
            resources.ApplyResources(this.DgvcRtLastmodifytime, "DgvcRtLastmodifytime");
            this.DgvcRtLastmodifytime.Name = "DgvcRtLastmodifytime";
            // 
            // DgvcRtKpType
            // 
            this.DgvcRtKpType.DataPropertyName = "KpType";
            resources.ApplyResources(this.DgvcRtKpType, "DgvcRtKpType");
            this.DgvcRtKpType.Name = "DgvcRtKpType";
            // 
            // DgvcRtEntId
            // 
            this.DgvcRtEntId.DataPropertyName = "EntId";
            resources.ApplyResources(this.DgvcRtEntId, "DgvcRtEntId");
            this.DgvcRtEntId.Name = "DgvcRtEntId";
            // 
            // FrmOrderPretreatment
            // 
            this.AcceptButton = this.BtnQueryOrder;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmOrderPretreatment";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrderPretreatment_FormClosing);
            this.Load += new System.EventHandler(this.FrmOrderPretreatment_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnOrderPretreatment)).EndInit();
            this.BtnOrderPretreatment.ResumeLayout(false);
            this.BtnOrderPretreatment.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.GridViewContextMenuStrip.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListRt)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BtnQueryOrder;
        private System.Windows.Forms.TextBox txtSqlValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.BindingNavigator BtnOrderPretreatment;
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
        private System.Windows.Forms.ToolStripButton BtnOrderDlt;
        private System.Windows.Forms.ToolStripButton SetAll;
        private System.Windows.Forms.ToolStripButton SetUnAll;
        private System.Windows.Forms.ToolStripButton BTNPLKP;
        private System.Windows.Forms.ToolStripButton SetHzDGV;
        private System.Windows.Forms.ToolStripButton SetMxDGV;
        private System.Windows.Forms.ToolStripLabel ShowMsg;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.DataGridView DgvDataListDt;
        private System.Windows.Forms.DataGridView DgvDataListRt;
        private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem BtnGdvOrderInvoicing;
        private System.Windows.Forms.ToolStripMenuItem BtnOrderEdit;
        private System.Windows.Forms.ToolStripMenuItem BtnSplittingAmount;
        private System.Windows.Forms.ToolStripMenuItem BtnGdvOrderDlt;
        private System.Windows.Forms.ToolStripMenuItem 异常处理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GetRedStatus;
        private System.Windows.Forms.ToolStripMenuItem DelRed;
        private System.Windows.Forms.ToolStripMenuItem 诺诺发票开具查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按条目数拆分ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtFphm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtAddTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtLastmodifytime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtKpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRtEntId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtSortId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtSpflbm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtFphxz;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtGoodsCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtGoodsName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtGoodsSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtTaxPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtHsbz;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtGoodsId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtPihao;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtKpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtZeroRateFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtEntId;
        private System.Windows.Forms.ToolStripMenuItem xSBXSC合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出汇总到execlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出明细到ExcelToolStripMenuItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAddTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGhdwmch;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGhdwsbh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFphm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcYFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcLastmodifytime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOrderType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcInvoiceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcEntId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvRedConfirmOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dgvywy;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvczykpy;
        private System.Windows.Forms.Button button1;
    }
}
