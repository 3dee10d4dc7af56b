namespace ZalleTor
{
    partial class FrmOrderJXInvoiced
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderJXInvoiced));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.valstr = new System.Windows.Forms.TextBox();
            this.QueryValue1 = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQueryOrder = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcFphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcStatusName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dgvcxhdwdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dgvcxhdwmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcFplxdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcKpy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dgvcpdfurl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dgvcxmlurl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dgvcofdurl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcPrintStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jdt = new System.Windows.Forms.ProgressBar();
            this.BtnOrderQuery = new System.Windows.Forms.BindingNavigator(this.components);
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
            this.GetAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.SetHzDgv = new System.Windows.Forms.ToolStripButton();
            this.SetMxDGV = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.DgvDataListDt = new System.Windows.Forms.DataGridView();
            this.dtfphm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtxh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtfphxz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtje = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtsl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtspmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtggxh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtdw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtspsl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtspdj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtspbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnOrderQuery)).BeginInit();
            this.BtnOrderQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(5, 5);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1323, 895);
            this.splitContainer1.SplitterDistance = 199;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this.valstr);
            this.groupBox1.Controls.Add(this.QueryValue1);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnQueryOrder);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(1323, 199);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "过滤";
            // 
            // valstr
            // 
            this.valstr.Font = new System.Drawing.Font("宋体", 10F);
            this.valstr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.valstr.Location = new System.Drawing.Point(760, 26);
            this.valstr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.valstr.Name = "valstr";
            this.valstr.Size = new System.Drawing.Size(158, 30);
            this.valstr.TabIndex = 57;
            // 
            // QueryValue1
            // 
            this.QueryValue1.AutoSize = true;
            this.QueryValue1.Font = new System.Drawing.Font("宋体", 10F);
            this.QueryValue1.Location = new System.Drawing.Point(678, 36);
            this.QueryValue1.Name = "QueryValue1";
            this.QueryValue1.Size = new System.Drawing.Size(79, 20);
            this.QueryValue1.TabIndex = 56;
            this.QueryValue1.Text = "关键字:";
            // 
            // txtEndDate
            // 
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Location = new System.Drawing.Point(489, 28);
            this.txtEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(149, 30);
            this.txtEndDate.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10F);
            this.label4.Location = new System.Drawing.Point(383, 35);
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
            this.txtStartDate.Location = new System.Drawing.Point(215, 30);
            this.txtStartDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(149, 30);
            this.txtStartDate.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(109, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "开始日期：";
            // 
            // btnQueryOrder
            // 
            this.btnQueryOrder.Font = new System.Drawing.Font("宋体", 10F);
            this.btnQueryOrder.ForeColor = System.Drawing.Color.Blue;
            this.btnQueryOrder.Location = new System.Drawing.Point(1072, 23);
            this.btnQueryOrder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQueryOrder.Name = "btnQueryOrder";
            this.btnQueryOrder.Size = new System.Drawing.Size(84, 37);
            this.btnQueryOrder.TabIndex = 6;
            this.btnQueryOrder.Text = "搜索";
            this.btnQueryOrder.UseVisualStyleBackColor = true;
            this.btnQueryOrder.Click += new System.EventHandler(this.btnQueryOrder_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.DgvDataList);
            this.splitContainer2.Panel1.Controls.Add(this.jdt);
            this.splitContainer2.Panel1.Controls.Add(this.BtnOrderQuery);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.DgvDataListDt);
            this.splitContainer2.Size = new System.Drawing.Size(1323, 692);
            this.splitContainer2.SplitterDistance = 406;
            this.splitContainer2.TabIndex = 0;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check,
            this.DgvcFphm,
            this.DgvcFpType,
            this.DgvcStatusName,
            this.DgvcStatus,
            this.DgvcKpTime,
            this.Dgvcxhdwdm,
            this.Dgvcxhdwmc,
            this.DgvcAmount,
            this.DgvcTax,
            this.DgvcTaxAmount,
            this.DgvcKpType,
            this.DgvcFplxdm,
            this.DgvcKpy,
            this.Dgvcpdfurl,
            this.Dgvcxmlurl,
            this.Dgvcofdurl,
            this.DgvcPrintStatus});
            this.DgvDataList.ContextMenuStrip = this.contextMenuStrip1;
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 38);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 30;
            this.DgvDataList.Size = new System.Drawing.Size(1323, 368);
            this.DgvDataList.TabIndex = 9;
            this.DgvDataList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellClick_1);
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
            // DgvcFphm
            // 
            this.DgvcFphm.DataPropertyName = "Fphm";
            this.DgvcFphm.HeaderText = "发票号码";
            this.DgvcFphm.MinimumWidth = 8;
            this.DgvcFphm.Name = "DgvcFphm";
            this.DgvcFphm.ReadOnly = true;
            this.DgvcFphm.Width = 150;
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
            // DgvcStatusName
            // 
            this.DgvcStatusName.DataPropertyName = "StatusName";
            this.DgvcStatusName.HeaderText = "发票状态";
            this.DgvcStatusName.MinimumWidth = 8;
            this.DgvcStatusName.Name = "DgvcStatusName";
            this.DgvcStatusName.ReadOnly = true;
            this.DgvcStatusName.Width = 80;
            // 
            // DgvcStatus
            // 
            this.DgvcStatus.DataPropertyName = "Status";
            this.DgvcStatus.HeaderText = "发票状态编码";
            this.DgvcStatus.MinimumWidth = 8;
            this.DgvcStatus.Name = "DgvcStatus";
            this.DgvcStatus.Width = 150;
            // 
            // DgvcKpTime
            // 
            this.DgvcKpTime.DataPropertyName = "addtime";
            this.DgvcKpTime.HeaderText = "开票日期";
            this.DgvcKpTime.MinimumWidth = 8;
            this.DgvcKpTime.Name = "DgvcKpTime";
            this.DgvcKpTime.ReadOnly = true;
            this.DgvcKpTime.Width = 120;
            // 
            // Dgvcxhdwdm
            // 
            this.Dgvcxhdwdm.DataPropertyName = "xhdwdm";
            this.Dgvcxhdwdm.HeaderText = "销方税号";
            this.Dgvcxhdwdm.MinimumWidth = 8;
            this.Dgvcxhdwdm.Name = "Dgvcxhdwdm";
            this.Dgvcxhdwdm.ReadOnly = true;
            this.Dgvcxhdwdm.Width = 80;
            // 
            // Dgvcxhdwmc
            // 
            this.Dgvcxhdwmc.DataPropertyName = "xhdwmc";
            this.Dgvcxhdwmc.HeaderText = "销方名称";
            this.Dgvcxhdwmc.MinimumWidth = 8;
            this.Dgvcxhdwmc.Name = "Dgvcxhdwmc";
            this.Dgvcxhdwmc.ReadOnly = true;
            this.Dgvcxhdwmc.Width = 120;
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
            // DgvcKpy
            // 
            this.DgvcKpy.DataPropertyName = "kpy";
            this.DgvcKpy.HeaderText = "开票员";
            this.DgvcKpy.MinimumWidth = 8;
            this.DgvcKpy.Name = "DgvcKpy";
            this.DgvcKpy.Width = 150;
            // 
            // Dgvcpdfurl
            // 
            this.Dgvcpdfurl.DataPropertyName = "pdfurl";
            this.Dgvcpdfurl.HeaderText = "pdf链接";
            this.Dgvcpdfurl.MinimumWidth = 8;
            this.Dgvcpdfurl.Name = "Dgvcpdfurl";
            this.Dgvcpdfurl.Width = 150;
            // 
            // Dgvcxmlurl
            // 
            this.Dgvcxmlurl.DataPropertyName = "xmlurl";
            this.Dgvcxmlurl.HeaderText = "Xml链接";
            this.Dgvcxmlurl.MinimumWidth = 8;
            this.Dgvcxmlurl.Name = "Dgvcxmlurl";
            this.Dgvcxmlurl.Width = 150;
            // 
            // Dgvcofdurl
            // 
            this.Dgvcofdurl.DataPropertyName = "ofdurl";
            this.Dgvcofdurl.HeaderText = "ofd链接";
            this.Dgvcofdurl.MinimumWidth = 8;
            this.Dgvcofdurl.Name = "Dgvcofdurl";
            this.Dgvcofdurl.Width = 150;
            // 
            // DgvcPrintStatus
            // 
            this.DgvcPrintStatus.DataPropertyName = "PrintStatus";
            this.DgvcPrintStatus.HeaderText = "打印状态";
            this.DgvcPrintStatus.MinimumWidth = 8;
            this.DgvcPrintStatus.Name = "DgvcPrintStatus";
            this.DgvcPrintStatus.Width = 150;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.预览ToolStripMenuItem,
            this.打印ToolStripMenuItem,
            this.下载ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(117, 94);
            // 
            // 预览ToolStripMenuItem
            // 
            this.预览ToolStripMenuItem.Name = "预览ToolStripMenuItem";
            this.预览ToolStripMenuItem.Size = new System.Drawing.Size(116, 30);
            this.预览ToolStripMenuItem.Text = "预览";
            this.预览ToolStripMenuItem.Click += new System.EventHandler(this.预览ToolStripMenuItem_Click);
            // 
            // 打印ToolStripMenuItem
            // 
            this.打印ToolStripMenuItem.Name = "打印ToolStripMenuItem";
            this.打印ToolStripMenuItem.Size = new System.Drawing.Size(116, 30);
            this.打印ToolStripMenuItem.Text = "打印";
            this.打印ToolStripMenuItem.Click += new System.EventHandler(this.打印ToolStripMenuItem_Click);
            // 
            // 下载ToolStripMenuItem
            // 
            this.下载ToolStripMenuItem.Name = "下载ToolStripMenuItem";
            this.下载ToolStripMenuItem.Size = new System.Drawing.Size(116, 30);
            this.下载ToolStripMenuItem.Text = "下载";
            this.下载ToolStripMenuItem.Click += new System.EventHandler(this.下载ToolStripMenuItem_Click);
            // 
            // jdt
            // 
            this.jdt.Location = new System.Drawing.Point(506, 197);
            this.jdt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jdt.Name = "jdt";
            this.jdt.Size = new System.Drawing.Size(269, 50);
            this.jdt.TabIndex = 8;
            // 
            // BtnOrderQuery
            // 
            this.BtnOrderQuery.AddNewItem = null;
            this.BtnOrderQuery.CountItem = this.txtPageCount;
            this.BtnOrderQuery.CountItemFormat = "/ 1";
            this.BtnOrderQuery.DeleteItem = null;
            this.BtnOrderQuery.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.BtnOrderQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.GetAll,
            this.toolStripButton1,
            this.toolStripButton2,
            this.SetHzDgv,
            this.SetMxDGV,
            this.toolStripButton3,
            this.toolStripButton4});
            this.BtnOrderQuery.Location = new System.Drawing.Point(0, 0);
            this.BtnOrderQuery.MoveFirstItem = this.btnFirstPage;
            this.BtnOrderQuery.MoveLastItem = this.btnLastPage;
            this.BtnOrderQuery.MoveNextItem = this.btnNextPage;
            this.BtnOrderQuery.MovePreviousItem = this.btnUpPage;
            this.BtnOrderQuery.Name = "BtnOrderQuery";
            this.BtnOrderQuery.PositionItem = this.txtPageIndex;
            this.BtnOrderQuery.Size = new System.Drawing.Size(1323, 38);
            this.BtnOrderQuery.TabIndex = 5;
            this.BtnOrderQuery.Text = "bindingNavigator1";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Size = new System.Drawing.Size(34, 33);
            this.txtPageCount.Text = "/ 1";
            this.txtPageCount.ToolTipText = "总项数";
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.RightToLeftAutoMirrorImage = true;
            this.btnFirstPage.Size = new System.Drawing.Size(34, 33);
            this.btnFirstPage.Text = "移到第一条记录";
            this.btnFirstPage.Click += new System.EventHandler(this.FirstPage);
            // 
            // btnUpPage
            // 
            this.btnUpPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpPage.Image = ((System.Drawing.Image)(resources.GetObject("btnUpPage.Image")));
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.RightToLeftAutoMirrorImage = true;
            this.btnUpPage.Size = new System.Drawing.Size(34, 33);
            this.btnUpPage.Text = "移到上一条记录";
            this.btnUpPage.Click += new System.EventHandler(this.UpPage);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 38);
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
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // btnNextPage
            // 
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.RightToLeftAutoMirrorImage = true;
            this.btnNextPage.Size = new System.Drawing.Size(34, 33);
            this.btnNextPage.Text = "移到下一条记录";
            this.btnNextPage.Click += new System.EventHandler(this.NextPage);
            // 
            // btnLastPage
            // 
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.RightToLeftAutoMirrorImage = true;
            this.btnLastPage.Size = new System.Drawing.Size(34, 33);
            this.btnLastPage.Text = "移到最后一条记录";
            this.btnLastPage.Click += new System.EventHandler(this.LastPage);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // listPageSize
            // 
            this.listPageSize.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.listPageSize.Items.AddRange(new object[] {
            "50",
            "100",
            "500",
            "3000"});
            this.listPageSize.Name = "listPageSize";
            this.listPageSize.Size = new System.Drawing.Size(84, 38);
            this.listPageSize.Text = "1000";
            // 
            // txtRecordCount
            // 
            this.txtRecordCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.txtRecordCount.Name = "txtRecordCount";
            this.txtRecordCount.Size = new System.Drawing.Size(64, 33);
            this.txtRecordCount.Text = "共0条";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // GetAll
            // 
            this.GetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.GetAll.Image = ((System.Drawing.Image)(resources.GetObject("GetAll.Image")));
            this.GetAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.GetAll.Name = "GetAll";
            this.GetAll.Size = new System.Drawing.Size(50, 33);
            this.GetAll.Text = "全选";
            this.GetAll.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(86, 33);
            this.toolStripButton1.Text = "打印所选";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(86, 33);
            this.toolStripButton2.Text = "下载所选";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // SetHzDgv
            // 
            this.SetHzDgv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SetHzDgv.Image = ((System.Drawing.Image)(resources.GetObject("SetHzDgv.Image")));
            this.SetHzDgv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetHzDgv.Name = "SetHzDgv";
            this.SetHzDgv.Size = new System.Drawing.Size(104, 33);
            this.SetHzDgv.Text = "设置汇总列";
            this.SetHzDgv.Click += new System.EventHandler(this.SetHzDgv_Click);
            // 
            // SetMxDGV
            // 
            this.SetMxDGV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SetMxDGV.Image = ((System.Drawing.Image)(resources.GetObject("SetMxDGV.Image")));
            this.SetMxDGV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetMxDGV.Name = "SetMxDGV";
            this.SetMxDGV.Size = new System.Drawing.Size(104, 33);
            this.SetMxDGV.Text = "设置明细列";
            this.SetMxDGV.Click += new System.EventHandler(this.SetMxDGV_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(147, 33);
            this.toolStripButton3.Text = "导出汇总到excel";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click_1);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(147, 33);
            this.toolStripButton4.Text = "导出明细到excel";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // DgvDataListDt
            // 
            this.DgvDataListDt.AllowUserToOrderColumns = true;
            this.DgvDataListDt.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataListDt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataListDt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dtfphm,
            this.dtxh,
            this.dtfphxz,
            this.dtje,
            this.dtsl,
            this.dtse,
            this.dtspmc,
            this.dtggxh,
            this.dtdw,
            this.dtspsl,
            this.dtspdj,
            this.dtspbm});
            this.DgvDataListDt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataListDt.Location = new System.Drawing.Point(0, 0);
            this.DgvDataListDt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvDataListDt.Name = "DgvDataListDt";
            this.DgvDataListDt.RowHeadersVisible = false;
            this.DgvDataListDt.RowHeadersWidth = 62;
            this.DgvDataListDt.RowTemplate.Height = 27;
            this.DgvDataListDt.Size = new System.Drawing.Size(1323, 282);
            this.DgvDataListDt.TabIndex = 3;
            // 
            // dtfphm
            // 
            this.dtfphm.DataPropertyName = "fphm";
            this.dtfphm.HeaderText = "发票号码";
            this.dtfphm.MinimumWidth = 8;
            this.dtfphm.Name = "dtfphm";
            this.dtfphm.Width = 150;
            // 
            // dtxh
            // 
            this.dtxh.DataPropertyName = "xh";
            this.dtxh.HeaderText = "序号";
            this.dtxh.MinimumWidth = 8;
            this.dtxh.Name = "dtxh";
            this.dtxh.Width = 150;
            // 
            // dtfphxz
            // 
            this.dtfphxz.DataPropertyName = "fphxz";
            this.dtfphxz.HeaderText = "发票行性质";
            this.dtfphxz.MinimumWidth = 8;
            this.dtfphxz.Name = "dtfphxz";
            this.dtfphxz.Width = 150;
            // 
            // dtje
            // 
            this.dtje.DataPropertyName = "je";
            this.dtje.HeaderText = "金额";
            this.dtje.MinimumWidth = 8;
            this.dtje.Name = "dtje";
            this.dtje.Width = 150;
            // 
            // dtsl
            // 
            this.dtsl.DataPropertyName = "sl";
            this.dtsl.HeaderText = "税率";
            this.dtsl.MinimumWidth = 8;
            this.dtsl.Name = "dtsl";
            this.dtsl.Width = 150;
            // 
            // dtse
            // 
            this.dtse.DataPropertyName = "se";
            this.dtse.HeaderText = "税额";
            this.dtse.MinimumWidth = 8;
            this.dtse.Name = "dtse";
            this.dtse.Width = 150;
            // 
            // dtspmc
            // 
            this.dtspmc.DataPropertyName = "spmc";
            this.dtspmc.HeaderText = "商品名称";
            this.dtspmc.MinimumWidth = 8;
            this.dtspmc.Name = "dtspmc";
            this.dtspmc.Width = 150;
            // 
            // dtggxh
            // 
            this.dtggxh.DataPropertyName = "ggxh";
            this.dtggxh.HeaderText = "规格型号";
            this.dtggxh.MinimumWidth = 8;
            this.dtggxh.Name = "dtggxh";
            this.dtggxh.Width = 150;
            // 
            // dtdw
            // 
            this.dtdw.DataPropertyName = "dw";
            this.dtdw.HeaderText = "单位";
            this.dtdw.MinimumWidth = 8;
            this.dtdw.Name = "dtdw";
            this.dtdw.Width = 150;
            // 
            // dtspsl
            // 
            this.dtspsl.DataPropertyName = "spsl";
            this.dtspsl.HeaderText = "数量";
            this.dtspsl.MinimumWidth = 8;
            this.dtspsl.Name = "dtspsl";
            this.dtspsl.Width = 150;
            // 
            // dtspdj
            // 
            this.dtspdj.DataPropertyName = "spdj";
            this.dtspdj.HeaderText = "商品单价";
            this.dtspdj.MinimumWidth = 8;
            this.dtspdj.Name = "dtspdj";
            this.dtspdj.Width = 150;
            // 
            // dtspbm
            // 
            this.dtspbm.DataPropertyName = "spbm";
            this.dtspbm.HeaderText = "商品编码";
            this.dtspbm.MinimumWidth = 8;
            this.dtspbm.Name = "dtspbm";
            this.dtspbm.Width = 150;
            // 
            // FrmOrderJXInvoiced
            // 
            this.AcceptButton = this.btnQueryOrder;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1333, 905);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FrmOrderJXInvoiced";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "进项发票查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrderJXInvoiced_FormClosing);
            this.Load += new System.EventHandler(this.FrmOrderInvoiced_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnOrderQuery)).EndInit();
            this.BtnOrderQuery.ResumeLayout(false);
            this.BtnOrderQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnQueryOrder;
        private System.Windows.Forms.ProgressBar jdt;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.TextBox valstr;
        private System.Windows.Forms.Label QueryValue1;
        private System.Windows.Forms.BindingNavigator BtnOrderQuery;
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
        private System.Windows.Forms.ToolStripButton SetHzDgv;
        private System.Windows.Forms.ToolStripButton SetMxDGV;
        private System.Windows.Forms.DataGridView DgvDataListDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtfphm;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtxh;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtfphxz;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtje;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtsl;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtse;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtspmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtggxh;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtdw;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtspsl;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtspdj;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtspbm;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 预览ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下载ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton GetAll;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFphm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcStatusName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dgvcxhdwdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dgvcxhdwmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFplxdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcKpy;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dgvcpdfurl;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dgvcxmlurl;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dgvcofdurl;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcPrintStatus;
    }
}
