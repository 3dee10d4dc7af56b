namespace ZalleTor
{
    partial class FrmInputOrder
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputOrder));
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnCheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LabOrderNum = new System.Windows.Forms.ToolStripLabel();
            this.LabOrderNo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.txtRecordCount = new System.Windows.Forms.ToolStripLabel();
            this.listPageSize = new System.Windows.Forms.ToolStripComboBox();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.txtPageIndex = new System.Windows.Forms.ToolStripTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DgvDataListDt = new System.Windows.Forms.DataGridView();
            this.DgvcDtEntId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtOrderSn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtGoodsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.DgvcDtSpflbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtPihao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQuery = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.CheckBoxMt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDates = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcOnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcOrderTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcSalesMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcYkAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcBusinessId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcOrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcEntId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRemark2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcYOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bdnSaleOut = new System.Windows.Forms.BindingNavigator(this.components);
            this.txtPageCount = new System.Windows.Forms.ToolStripLabel();
            this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.btnUpPage = new System.Windows.Forms.ToolStripButton();
            this.BtnSaveOrder = new System.Windows.Forms.ToolStripButton();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSqlValue = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdnSaleOut)).BeginInit();
            this.bdnSaleOut.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // BtnCheckAll
            // 
            this.BtnCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnCheckAll.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.BtnCheckAll.ForeColor = System.Drawing.Color.Blue;
            this.BtnCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnCheckAll.Image")));
            this.BtnCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnCheckAll.Name = "BtnCheckAll";
            this.BtnCheckAll.Size = new System.Drawing.Size(56, 31);
            this.BtnCheckAll.Text = "全选";
            this.BtnCheckAll.Click += new System.EventHandler(this.BtnCheckAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // LabOrderNum
            // 
            this.LabOrderNum.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.LabOrderNum.ForeColor = System.Drawing.Color.Red;
            this.LabOrderNum.Name = "LabOrderNum";
            this.LabOrderNum.Size = new System.Drawing.Size(24, 31);
            this.LabOrderNum.Text = "0";
            // 
            // LabOrderNo
            // 
            this.LabOrderNo.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.LabOrderNo.Name = "LabOrderNo";
            this.LabOrderNo.Size = new System.Drawing.Size(112, 31);
            this.LabOrderNo.Text = "已选择单据";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 36);
            // 
            // txtRecordCount
            // 
            this.txtRecordCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.txtRecordCount.Name = "txtRecordCount";
            this.txtRecordCount.Size = new System.Drawing.Size(64, 31);
            this.txtRecordCount.Text = "共0条";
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
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 36);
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
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.DgvDataListDt);
            this.panel2.Location = new System.Drawing.Point(2, 532);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1225, 222);
            this.panel2.TabIndex = 9;
            // 
            // DgvDataListDt
            // 
            this.DgvDataListDt.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DgvDataListDt.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataListDt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataListDt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvcDtEntId,
            this.DgvcDtOrderNo,
            this.DgvcDtOrderSn,
            this.DgvcDtGoodsId,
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
            this.DgvcDtSpflbm,
            this.DgvcDtPihao});
            this.DgvDataListDt.Location = new System.Drawing.Point(0, 0);
            this.DgvDataListDt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvDataListDt.Name = "DgvDataListDt";
            this.DgvDataListDt.RowHeadersVisible = false;
            this.DgvDataListDt.RowHeadersWidth = 62;
            this.DgvDataListDt.RowTemplate.Height = 27;
            this.DgvDataListDt.Size = new System.Drawing.Size(1222, 222);
            this.DgvDataListDt.TabIndex = 0;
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
            // DgvcDtOrderNo
            // 
            this.DgvcDtOrderNo.DataPropertyName = "OrderNo";
            this.DgvcDtOrderNo.HeaderText = "单据编号";
            this.DgvcDtOrderNo.MinimumWidth = 8;
            this.DgvcDtOrderNo.Name = "DgvcDtOrderNo";
            this.DgvcDtOrderNo.ReadOnly = true;
            this.DgvcDtOrderNo.Width = 150;
            // 
            // DgvcDtOrderSn
            // 
            this.DgvcDtOrderSn.DataPropertyName = "OrderSn";
            this.DgvcDtOrderSn.HeaderText = "序号";
            this.DgvcDtOrderSn.MinimumWidth = 8;
            this.DgvcDtOrderSn.Name = "DgvcDtOrderSn";
            this.DgvcDtOrderSn.ReadOnly = true;
            this.DgvcDtOrderSn.Width = 60;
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
            this.DgvcDtGoodsName.Width = 150;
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
            this.DgvcDtNum.Width = 150;
            // 
            // DgvcDtPrice
            // 
            this.DgvcDtPrice.DataPropertyName = "Price";
            this.DgvcDtPrice.HeaderText = "单价";
            this.DgvcDtPrice.MinimumWidth = 8;
            this.DgvcDtPrice.Name = "DgvcDtPrice";
            this.DgvcDtPrice.ReadOnly = true;
            this.DgvcDtPrice.Width = 150;
            // 
            // DgvcDtTaxPrice
            // 
            this.DgvcDtTaxPrice.DataPropertyName = "TaxPrice";
            this.DgvcDtTaxPrice.HeaderText = "含税价";
            this.DgvcDtTaxPrice.MinimumWidth = 8;
            this.DgvcDtTaxPrice.Name = "DgvcDtTaxPrice";
            this.DgvcDtTaxPrice.ReadOnly = true;
            this.DgvcDtTaxPrice.Width = 150;
            // 
            // DgvcDtAmount
            // 
            this.DgvcDtAmount.DataPropertyName = "Amount";
            this.DgvcDtAmount.HeaderText = "金额";
            this.DgvcDtAmount.MinimumWidth = 8;
            this.DgvcDtAmount.Name = "DgvcDtAmount";
            this.DgvcDtAmount.ReadOnly = true;
            this.DgvcDtAmount.Width = 150;
            // 
            // DgvcDtTaxAmount
            // 
            this.DgvcDtTaxAmount.DataPropertyName = "TaxAmount";
            this.DgvcDtTaxAmount.HeaderText = "含税金额";
            this.DgvcDtTaxAmount.MinimumWidth = 8;
            this.DgvcDtTaxAmount.Name = "DgvcDtTaxAmount";
            this.DgvcDtTaxAmount.ReadOnly = true;
            this.DgvcDtTaxAmount.Width = 150;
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
            this.DgvcDtTax.Width = 150;
            // 
            // DgvcDtSpflbm
            // 
            this.DgvcDtSpflbm.DataPropertyName = "Spflbm";
            this.DgvcDtSpflbm.HeaderText = "分类编码";
            this.DgvcDtSpflbm.MinimumWidth = 8;
            this.DgvcDtSpflbm.Name = "DgvcDtSpflbm";
            this.DgvcDtSpflbm.ReadOnly = true;
            this.DgvcDtSpflbm.Width = 150;
            // 
            // DgvcDtPihao
            // 
            this.DgvcDtPihao.DataPropertyName = "Pihao";
            this.DgvcDtPihao.HeaderText = "批号";
            this.DgvcDtPihao.MinimumWidth = 8;
            this.DgvcDtPihao.Name = "DgvcDtPihao";
            this.DgvcDtPihao.ReadOnly = true;
            this.DgvcDtPihao.Width = 150;
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 36);
            // 
            // txtEndDate
            // 
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Location = new System.Drawing.Point(384, 32);
            this.txtEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(149, 30);
            this.txtEndDate.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10F);
            this.label4.Location = new System.Drawing.Point(282, 40);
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
            this.txtStartDate.Location = new System.Drawing.Point(116, 32);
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
            // btnQuery
            // 
            this.btnQuery.Font = new System.Drawing.Font("宋体", 10F);
            this.btnQuery.ForeColor = System.Drawing.Color.Blue;
            this.btnQuery.Location = new System.Drawing.Point(929, 26);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(87, 47);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "搜索";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DgvDataList);
            this.panel1.Controls.Add(this.bdnSaleOut);
            this.panel1.Location = new System.Drawing.Point(2, 85);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1225, 439);
            this.panel1.TabIndex = 8;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckBoxMt,
            this.DgvcOrderNo,
            this.DgvcFpType,
            this.DgvcDates,
            this.DgvcOnTime,
            this.DgvcOrderTypeName,
            this.DgvcBusinessCode,
            this.DgvcBusinessName,
            this.DgvcSalesMan,
            this.DgvcTaxNum,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcYkAmount,
            this.DgvcFplxdm,
            this.DgvcBusinessId,
            this.DgvcOrderType,
            this.DgvcEntId,
            this.DgvcRemark,
            this.DgvcRemark2,
            this.DgvcYOrderNo});
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 36);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1225, 403);
            this.DgvDataList.TabIndex = 5;
            this.DgvDataList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellClick);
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
            this.DgvcOrderNo.Width = 200;
            // 
            // DgvcFpType
            // 
            this.DgvcFpType.DataPropertyName = "FpType";
            this.DgvcFpType.HeaderText = "开票类型";
            this.DgvcFpType.MinimumWidth = 8;
            this.DgvcFpType.Name = "DgvcFpType";
            this.DgvcFpType.ReadOnly = true;
            this.DgvcFpType.Width = 200;
            // 
            // DgvcDates
            // 
            this.DgvcDates.DataPropertyName = "Dates";
            this.DgvcDates.HeaderText = "日期";
            this.DgvcDates.MinimumWidth = 8;
            this.DgvcDates.Name = "DgvcDates";
            this.DgvcDates.ReadOnly = true;
            this.DgvcDates.Width = 200;
            // 
            // DgvcOnTime
            // 
            this.DgvcOnTime.DataPropertyName = "OnTime";
            this.DgvcOnTime.HeaderText = "时间";
            this.DgvcOnTime.MinimumWidth = 8;
            this.DgvcOnTime.Name = "DgvcOnTime";
            this.DgvcOnTime.ReadOnly = true;
            this.DgvcOnTime.Width = 200;
            // 
            // DgvcOrderTypeName
            // 
            this.DgvcOrderTypeName.DataPropertyName = "OrderTypeName";
            this.DgvcOrderTypeName.HeaderText = "单据类型";
            this.DgvcOrderTypeName.MinimumWidth = 8;
            this.DgvcOrderTypeName.Name = "DgvcOrderTypeName";
            this.DgvcOrderTypeName.ReadOnly = true;
            this.DgvcOrderTypeName.Width = 150;
            // 
            // DgvcBusinessCode
            // 
            this.DgvcBusinessCode.DataPropertyName = "BusinessCode";
            this.DgvcBusinessCode.HeaderText = "客户编号";
            this.DgvcBusinessCode.MinimumWidth = 8;
            this.DgvcBusinessCode.Name = "DgvcBusinessCode";
            this.DgvcBusinessCode.ReadOnly = true;
            this.DgvcBusinessCode.Width = 200;
            // 
            // DgvcBusinessName
            // 
            this.DgvcBusinessName.DataPropertyName = "BusinessName";
            this.DgvcBusinessName.HeaderText = "客户名称";
            this.DgvcBusinessName.MinimumWidth = 8;
            this.DgvcBusinessName.Name = "DgvcBusinessName";
            this.DgvcBusinessName.ReadOnly = true;
            this.DgvcBusinessName.Width = 200;
            // 
            // DgvcSalesMan
            // 
            this.DgvcSalesMan.DataPropertyName = "SalesMan";
            this.DgvcSalesMan.HeaderText = "业务员";
            this.DgvcSalesMan.MinimumWidth = 8;
            this.DgvcSalesMan.Name = "DgvcSalesMan";
            this.DgvcSalesMan.ReadOnly = true;
            this.DgvcSalesMan.Width = 200;
            // 
            // DgvcTaxNum
            // 
            this.DgvcTaxNum.DataPropertyName = "TaxNum";
            this.DgvcTaxNum.HeaderText = "税号";
            this.DgvcTaxNum.MinimumWidth = 8;
            this.DgvcTaxNum.Name = "DgvcTaxNum";
            this.DgvcTaxNum.Width = 300;
            // 
            // DgvcAmount
            // 
            this.DgvcAmount.DataPropertyName = "Amount";
            this.DgvcAmount.HeaderText = "金额";
            this.DgvcAmount.MinimumWidth = 8;
            this.DgvcAmount.Name = "DgvcAmount";
            this.DgvcAmount.ReadOnly = true;
            this.DgvcAmount.Width = 200;
            // 
            // DgvcTax
            // 
            this.DgvcTax.DataPropertyName = "Tax";
            this.DgvcTax.HeaderText = "税额";
            this.DgvcTax.MinimumWidth = 8;
            this.DgvcTax.Name = "DgvcTax";
            this.DgvcTax.ReadOnly = true;
            this.DgvcTax.Width = 200;
            // 
            // DgvcTaxAmount
            // 
            this.DgvcTaxAmount.DataPropertyName = "TaxAmount";
            this.DgvcTaxAmount.HeaderText = "含税金额";
            this.DgvcTaxAmount.MinimumWidth = 8;
            this.DgvcTaxAmount.Name = "DgvcTaxAmount";
            this.DgvcTaxAmount.ReadOnly = true;
            this.DgvcTaxAmount.Width = 200;
            // 
            // DgvcYkAmount
            // 
            this.DgvcYkAmount.DataPropertyName = "YkAmount";
            this.DgvcYkAmount.HeaderText = "已开发票金额";
            this.DgvcYkAmount.MinimumWidth = 8;
            this.DgvcYkAmount.Name = "DgvcYkAmount";
            this.DgvcYkAmount.ReadOnly = true;
            this.DgvcYkAmount.Width = 200;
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
            // DgvcBusinessId
            // 
            this.DgvcBusinessId.DataPropertyName = "BusinessId";
            this.DgvcBusinessId.HeaderText = "客户内码";
            this.DgvcBusinessId.MinimumWidth = 8;
            this.DgvcBusinessId.Name = "DgvcBusinessId";
            this.DgvcBusinessId.Visible = false;
            this.DgvcBusinessId.Width = 150;
            // 
            // DgvcOrderType
            // 
            this.DgvcOrderType.DataPropertyName = "OrderType";
            this.DgvcOrderType.HeaderText = "单据类型1";
            this.DgvcOrderType.MinimumWidth = 8;
            this.DgvcOrderType.Name = "DgvcOrderType";
            this.DgvcOrderType.ReadOnly = true;
            this.DgvcOrderType.Visible = false;
            this.DgvcOrderType.Width = 76;
            // 
            // DgvcEntId
            // 
            this.DgvcEntId.DataPropertyName = "EntId";
            this.DgvcEntId.HeaderText = "机构Id";
            this.DgvcEntId.MinimumWidth = 8;
            this.DgvcEntId.Name = "DgvcEntId";
            this.DgvcEntId.Visible = false;
            this.DgvcEntId.Width = 150;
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
            // DgvcRemark2
            // 
            this.DgvcRemark2.DataPropertyName = "Remark2";
            this.DgvcRemark2.HeaderText = "备注2";
            this.DgvcRemark2.MinimumWidth = 8;
            this.DgvcRemark2.Name = "DgvcRemark2";
            this.DgvcRemark2.ReadOnly = true;
            this.DgvcRemark2.Width = 150;
            // 
            // DgvcYOrderNo
            // 
            this.DgvcYOrderNo.DataPropertyName = "YOrderNo";
            this.DgvcYOrderNo.HeaderText = "原单号";
            this.DgvcYOrderNo.MinimumWidth = 8;
            this.DgvcYOrderNo.Name = "DgvcYOrderNo";
            this.DgvcYOrderNo.ReadOnly = true;
            this.DgvcYOrderNo.Visible = false;
            this.DgvcYOrderNo.Width = 150;
            // 
            // bdnSaleOut
            // 
            this.bdnSaleOut.AddNewItem = null;
            this.bdnSaleOut.CountItem = this.txtPageCount;
            this.bdnSaleOut.CountItemFormat = "/ 1";
            this.bdnSaleOut.DeleteItem = null;
            this.bdnSaleOut.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bdnSaleOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.toolStripSeparator4,
            this.LabOrderNo,
            this.LabOrderNum,
            this.toolStripSeparator1,
            this.BtnCheckAll,
            this.toolStripSeparator2,
            this.BtnSaveOrder});
            this.bdnSaleOut.Location = new System.Drawing.Point(0, 0);
            this.bdnSaleOut.MoveFirstItem = this.btnFirstPage;
            this.bdnSaleOut.MoveLastItem = this.btnLastPage;
            this.bdnSaleOut.MoveNextItem = this.btnNextPage;
            this.bdnSaleOut.MovePreviousItem = this.btnUpPage;
            this.bdnSaleOut.Name = "bdnSaleOut";
            this.bdnSaleOut.PositionItem = this.txtPageIndex;
            this.bdnSaleOut.Size = new System.Drawing.Size(1225, 36);
            this.bdnSaleOut.TabIndex = 4;
            this.bdnSaleOut.Text = "bindingNavigator1";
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
            // BtnSaveOrder
            // 
            this.BtnSaveOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnSaveOrder.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.BtnSaveOrder.ForeColor = System.Drawing.Color.ForestGreen;
            this.BtnSaveOrder.Image = ((System.Drawing.Image)(resources.GetObject("BtnSaveOrder.Image")));
            this.BtnSaveOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnSaveOrder.Name = "BtnSaveOrder";
            this.BtnSaveOrder.Size = new System.Drawing.Size(96, 31);
            this.BtnSaveOrder.Text = "确定选择";
            this.BtnSaveOrder.Click += new System.EventHandler(this.BtnSaveOrder_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10F);
            this.label3.Location = new System.Drawing.Point(558, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "关键字:";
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
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.txtSqlValue);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(1225, 86);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "过滤";
            // 
            // txtSqlValue
            // 
            this.txtSqlValue.Font = new System.Drawing.Font("宋体", 10F);
            this.txtSqlValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSqlValue.Location = new System.Drawing.Point(641, 32);
            this.txtSqlValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSqlValue.Name = "txtSqlValue";
            this.txtSqlValue.Size = new System.Drawing.Size(247, 30);
            this.txtSqlValue.TabIndex = 5;
            // 
            // FrmInputOrder
            // 
            this.AcceptButton = this.btnQuery;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1230, 763);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmInputOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "未开票单据选择";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInputOrder_FormClosing);
            this.Load += new System.EventHandler(this.FrmInputOrder_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdnSaleOut)).EndInit();
            this.bdnSaleOut.ResumeLayout(false);
            this.bdnSaleOut.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton BtnCheckAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel LabOrderNum;
        private System.Windows.Forms.ToolStripLabel LabOrderNo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel txtRecordCount;
        private System.Windows.Forms.ToolStripComboBox listPageSize;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripTextBox txtPageIndex;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView DgvDataListDt;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.BindingNavigator bdnSaleOut;
        private System.Windows.Forms.ToolStripLabel txtPageCount;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnUpPage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSqlValue;
        private System.Windows.Forms.ToolStripButton BtnSaveOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtEntId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtOrderSn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtGoodsId;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtSpflbm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtPihao;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxMt;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDates;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOrderTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcSalesMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcYkAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcBusinessId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcOrderType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcEntId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRemark2;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcYOrderNo;
    }
}
