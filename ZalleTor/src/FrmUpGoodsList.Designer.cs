namespace ZalleTor
{
    partial class FrmUpGoodsList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpGoodsList));
            System.Windows.Forms.DataGridViewCellStyle CommodityInformation = new System.Windows.Forms.DataGridViewCellStyle();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txtRecordCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.GridViewNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.txtPageCount = new System.Windows.Forms.ToolStripLabel();
            this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.btnUpPage = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.txtPageIndex = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.listPageSize = new System.Windows.Forms.ToolStripComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NoUp = new System.Windows.Forms.CheckBox();
            this.TxtManufacturer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnQueryOrder = new System.Windows.Forms.Button();
            this.TxtGoodsName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcGoodsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcGoodsCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcGoodsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcSpflbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcGoodsSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcManufacturer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcApprovalno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFormula = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcGoodStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Add = new System.Windows.Forms.ToolStripMenuItem();
            this.查询同步状态ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnAll = new System.Windows.Forms.ToolStripButton();
            this.PLCX = new System.Windows.Forms.ToolStripButton();
            this.PLTB = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewNavigator)).BeginInit();
            this.GridViewNavigator.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.GridViewContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // txtRecordCount
            // 
            this.txtRecordCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.txtRecordCount.Name = "txtRecordCount";
            this.txtRecordCount.Size = new System.Drawing.Size(64, 28);
            this.txtRecordCount.Text = "共0条";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.GridViewNavigator);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DgvDataList);
            this.splitContainer1.Size = new System.Drawing.Size(1330, 904);
            this.splitContainer1.SplitterDistance = 172;
            this.splitContainer1.TabIndex = 2;
            // 
            // GridViewNavigator
            // 
            this.GridViewNavigator.AddNewItem = null;
            this.GridViewNavigator.CountItem = this.txtPageCount;
            this.GridViewNavigator.CountItemFormat = "/ 1";
            this.GridViewNavigator.DeleteItem = null;
            this.GridViewNavigator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GridViewNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.BtnAll,
            this.toolStripSeparator1,
            this.PLCX,
            this.PLTB});
            this.GridViewNavigator.Location = new System.Drawing.Point(0, 139);
            this.GridViewNavigator.MoveFirstItem = this.btnFirstPage;
            this.GridViewNavigator.MoveLastItem = this.btnLastPage;
            this.GridViewNavigator.MoveNextItem = this.btnNextPage;
            this.GridViewNavigator.MovePreviousItem = this.btnUpPage;
            this.GridViewNavigator.Name = "GridViewNavigator";
            this.GridViewNavigator.PositionItem = this.txtPageIndex;
            this.GridViewNavigator.Size = new System.Drawing.Size(1330, 33);
            this.GridViewNavigator.TabIndex = 8;
            this.GridViewNavigator.Text = "bindingNavigator1";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Size = new System.Drawing.Size(34, 28);
            this.txtPageCount.Text = "/ 1";
            this.txtPageCount.ToolTipText = "总项数";
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.RightToLeftAutoMirrorImage = true;
            this.btnFirstPage.Size = new System.Drawing.Size(34, 28);
            this.btnFirstPage.Text = "移到第一条记录";
            this.btnFirstPage.Click += new System.EventHandler(this.FirstPage);
            // 
            // btnUpPage
            // 
            this.btnUpPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpPage.Image = ((System.Drawing.Image)(resources.GetObject("btnUpPage.Image")));
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.RightToLeftAutoMirrorImage = true;
            this.btnUpPage.Size = new System.Drawing.Size(34, 28);
            this.btnUpPage.Text = "移到上一条记录";
            this.btnUpPage.Click += new System.EventHandler(this.UpPage);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 33);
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
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // btnNextPage
            // 
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.RightToLeftAutoMirrorImage = true;
            this.btnNextPage.Size = new System.Drawing.Size(34, 28);
            this.btnNextPage.Text = "移到下一条记录";
            this.btnNextPage.Click += new System.EventHandler(this.NextPage);
            // 
            // btnLastPage
            // 
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.RightToLeftAutoMirrorImage = true;
            this.btnLastPage.Size = new System.Drawing.Size(34, 28);
            this.btnLastPage.Text = "移到最后一条记录";
            this.btnLastPage.Click += new System.EventHandler(this.LastPage);
            // 
            // listPageSize
            // 
            this.listPageSize.Items.AddRange(new object[] {
            "50",
            "100",
            "500",
            "3000"});
            this.listPageSize.Name = "listPageSize";
            this.listPageSize.Size = new System.Drawing.Size(84, 33);
            this.listPageSize.Text = "100";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this.NoUp);
            this.groupBox1.Controls.Add(this.TxtManufacturer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.BtnQueryOrder);
            this.groupBox1.Controls.Add(this.TxtGoodsName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(1330, 172);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "过滤";
            // 
            // NoUp
            // 
            this.NoUp.AutoSize = true;
            this.NoUp.Checked = true;
            this.NoUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NoUp.Location = new System.Drawing.Point(921, 54);
            this.NoUp.Name = "NoUp";
            this.NoUp.Size = new System.Drawing.Size(88, 22);
            this.NoUp.TabIndex = 9;
            this.NoUp.Text = "未上传";
            this.NoUp.UseVisualStyleBackColor = true;
            // 
            // TxtManufacturer
            // 
            this.TxtManufacturer.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtManufacturer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtManufacturer.Location = new System.Drawing.Point(601, 46);
            this.TxtManufacturer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtManufacturer.Name = "TxtManufacturer";
            this.TxtManufacturer.Size = new System.Drawing.Size(286, 30);
            this.TxtManufacturer.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(489, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "生产厂家：";
            // 
            // BtnQueryOrder
            // 
            this.BtnQueryOrder.Font = new System.Drawing.Font("宋体", 10F);
            this.BtnQueryOrder.ForeColor = System.Drawing.Color.Blue;
            this.BtnQueryOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnQueryOrder.Location = new System.Drawing.Point(1053, 46);
            this.BtnQueryOrder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnQueryOrder.Name = "BtnQueryOrder";
            this.BtnQueryOrder.Size = new System.Drawing.Size(84, 43);
            this.BtnQueryOrder.TabIndex = 6;
            this.BtnQueryOrder.Text = "搜索";
            this.BtnQueryOrder.UseVisualStyleBackColor = true;
            this.BtnQueryOrder.Click += new System.EventHandler(this.BtnQuery_Click);
            // 
            // TxtGoodsName
            // 
            this.TxtGoodsName.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtGoodsName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtGoodsName.Location = new System.Drawing.Point(158, 46);
            this.TxtGoodsName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtGoodsName.Name = "TxtGoodsName";
            this.TxtGoodsName.Size = new System.Drawing.Size(286, 30);
            this.TxtGoodsName.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(36, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "编号/名称：";
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            CommodityInformation.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            CommodityInformation.BackColor = System.Drawing.SystemColors.Control;
            CommodityInformation.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            CommodityInformation.ForeColor = System.Drawing.SystemColors.WindowText;
            CommodityInformation.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            CommodityInformation.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            CommodityInformation.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvDataList.ColumnHeadersDefaultCellStyle = CommodityInformation;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.check,
            this.DgvcGoodsId,
            this.DgvcGoodsCode,
            this.DgvcGoodsName,
            this.DgvcSpflbm,
            this.DgvcGoodsSpec,
            this.DgvcUnit,
            this.DgvcPrice,
            this.DgvcManufacturer,
            this.DgvcApprovalno,
            this.DgvcFormula,
            this.DgvcRate,
            this.DgvcGoodStatus});
            this.DgvDataList.ContextMenuStrip = this.GridViewContextMenuStrip;
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 0);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1330, 728);
            this.DgvDataList.TabIndex = 7;
            this.DgvDataList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvDataList_RowPostPaint);
            // 
            // check
            // 
            this.check.HeaderText = "选择";
            this.check.MinimumWidth = 8;
            this.check.Name = "check";
            this.check.Width = 150;
            // 
            // DgvcGoodsId
            // 
            this.DgvcGoodsId.DataPropertyName = "GoodsId";
            this.DgvcGoodsId.HeaderText = "商品ID";
            this.DgvcGoodsId.MinimumWidth = 8;
            this.DgvcGoodsId.Name = "DgvcGoodsId";
            this.DgvcGoodsId.ReadOnly = true;
            this.DgvcGoodsId.Visible = false;
            this.DgvcGoodsId.Width = 150;
            // 
            // DgvcGoodsCode
            // 
            this.DgvcGoodsCode.DataPropertyName = "GoodsCode";
            this.DgvcGoodsCode.HeaderText = "商品编号";
            this.DgvcGoodsCode.MinimumWidth = 8;
            this.DgvcGoodsCode.Name = "DgvcGoodsCode";
            this.DgvcGoodsCode.ReadOnly = true;
            this.DgvcGoodsCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcGoodsCode.Width = 150;
            // 
            // DgvcGoodsName
            // 
            this.DgvcGoodsName.DataPropertyName = "GoodsName";
            this.DgvcGoodsName.HeaderText = "商品名称";
            this.DgvcGoodsName.MinimumWidth = 8;
            this.DgvcGoodsName.Name = "DgvcGoodsName";
            this.DgvcGoodsName.ReadOnly = true;
            this.DgvcGoodsName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcGoodsName.Width = 120;
            // 
            // DgvcSpflbm
            // 
            this.DgvcSpflbm.DataPropertyName = "Spflbm";
            this.DgvcSpflbm.HeaderText = "分类编码";
            this.DgvcSpflbm.MinimumWidth = 8;
            this.DgvcSpflbm.Name = "DgvcSpflbm";
            this.DgvcSpflbm.ReadOnly = true;
            this.DgvcSpflbm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcSpflbm.Width = 150;
            // 
            // DgvcGoodsSpec
            // 
            this.DgvcGoodsSpec.DataPropertyName = "GoodsSpec";
            this.DgvcGoodsSpec.HeaderText = "商品规格";
            this.DgvcGoodsSpec.MinimumWidth = 8;
            this.DgvcGoodsSpec.Name = "DgvcGoodsSpec";
            this.DgvcGoodsSpec.ReadOnly = true;
            this.DgvcGoodsSpec.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcGoodsSpec.Width = 150;
            // 
            // DgvcUnit
            // 
            this.DgvcUnit.DataPropertyName = "Unit";
            this.DgvcUnit.HeaderText = "单位";
            this.DgvcUnit.MinimumWidth = 8;
            this.DgvcUnit.Name = "DgvcUnit";
            this.DgvcUnit.ReadOnly = true;
            this.DgvcUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcUnit.Width = 60;
            // 
            // DgvcPrice
            // 
            this.DgvcPrice.DataPropertyName = "Price";
            this.DgvcPrice.HeaderText = "单价";
            this.DgvcPrice.MinimumWidth = 8;
            this.DgvcPrice.Name = "DgvcPrice";
            this.DgvcPrice.Width = 150;
            // 
            // DgvcManufacturer
            // 
            this.DgvcManufacturer.DataPropertyName = "Manufacturer";
            this.DgvcManufacturer.HeaderText = "生产厂家";
            this.DgvcManufacturer.MinimumWidth = 8;
            this.DgvcManufacturer.Name = "DgvcManufacturer";
            this.DgvcManufacturer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcManufacturer.Width = 120;
            // 
            // DgvcApprovalno
            // 
            this.DgvcApprovalno.DataPropertyName = "Approvalno";
            this.DgvcApprovalno.HeaderText = "批准文号";
            this.DgvcApprovalno.MinimumWidth = 8;
            this.DgvcApprovalno.Name = "DgvcApprovalno";
            this.DgvcApprovalno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcApprovalno.Width = 150;
            // 
            // DgvcFormula
            // 
            this.DgvcFormula.DataPropertyName = "Formula";
            this.DgvcFormula.HeaderText = "剂型";
            this.DgvcFormula.MinimumWidth = 8;
            this.DgvcFormula.Name = "DgvcFormula";
            this.DgvcFormula.ReadOnly = true;
            this.DgvcFormula.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcFormula.Width = 80;
            // 
            // DgvcRate
            // 
            this.DgvcRate.DataPropertyName = "Rate";
            this.DgvcRate.HeaderText = "商品税率";
            this.DgvcRate.MinimumWidth = 8;
            this.DgvcRate.Name = "DgvcRate";
            this.DgvcRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DgvcRate.Width = 150;
            // 
            // DgvcGoodStatus
            // 
            this.DgvcGoodStatus.DataPropertyName = "GoodStatus";
            this.DgvcGoodStatus.HeaderText = "同步状态";
            this.DgvcGoodStatus.MinimumWidth = 8;
            this.DgvcGoodStatus.Name = "DgvcGoodStatus";
            this.DgvcGoodStatus.Width = 150;
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Add,
            this.查询同步状态ToolStripMenuItem});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            this.GridViewContextMenuStrip.Size = new System.Drawing.Size(189, 64);
            // 
            // Add
            // 
            this.Add.Name = "Add";
            this.Add.Size = new System.Drawing.Size(188, 30);
            this.Add.Text = "添加到税局";
            this.Add.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // 查询同步状态ToolStripMenuItem
            // 
            this.查询同步状态ToolStripMenuItem.Name = "查询同步状态ToolStripMenuItem";
            this.查询同步状态ToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.查询同步状态ToolStripMenuItem.Text = "查询同步状态";
            this.查询同步状态ToolStripMenuItem.Click += new System.EventHandler(this.查询同步状态ToolStripMenuItem_Click);
            // 
            // BtnAll
            // 
            this.BtnAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnAll.ForeColor = System.Drawing.Color.Blue;
            this.BtnAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnAll.Image")));
            this.BtnAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new System.Drawing.Size(50, 28);
            this.BtnAll.Text = "反选";
            this.BtnAll.Click += new System.EventHandler(this.BtnAll_Click);
            // 
            // PLCX
            // 
            this.PLCX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PLCX.Image = ((System.Drawing.Image)(resources.GetObject("PLCX.Image")));
            this.PLCX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PLCX.Name = "PLCX";
            this.PLCX.Size = new System.Drawing.Size(86, 28);
            this.PLCX.Text = "批量查询";
            this.PLCX.Click += new System.EventHandler(this.PLCX_Click);
            // 
            // PLTB
            // 
            this.PLTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PLTB.Image = ((System.Drawing.Image)(resources.GetObject("PLTB.Image")));
            this.PLTB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PLTB.Name = "PLTB";
            this.PLTB.Size = new System.Drawing.Size(86, 28);
            this.PLTB.Text = "批量同步";
            this.PLTB.Click += new System.EventHandler(this.PLTB_Click);
            // 
            // FrmUpGoodsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1330, 904);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmUpGoodsList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品列表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUpGoodsList_FormClosing);
            this.Load += new System.EventHandler(this.FrmUpGoodsList_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewNavigator)).EndInit();
            this.GridViewNavigator.ResumeLayout(false);
            this.GridViewNavigator.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.GridViewContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripLabel txtRecordCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.BindingNavigator GridViewNavigator;
        private System.Windows.Forms.ToolStripLabel txtPageCount;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnUpPage;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox txtPageIndex;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripComboBox listPageSize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button BtnQueryOrder;
        private System.Windows.Forms.TextBox TxtGoodsName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem Add;
        private System.Windows.Forms.TextBox TxtManufacturer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn check;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodsId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodsCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodsName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcSpflbm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodsSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcManufacturer;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcApprovalno;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFormula;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodStatus;
        private System.Windows.Forms.ToolStripMenuItem 查询同步状态ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton BtnAll;
        private System.Windows.Forms.ToolStripButton PLCX;
        private System.Windows.Forms.ToolStripButton PLTB;
        private System.Windows.Forms.CheckBox NoUp;
    }
}
