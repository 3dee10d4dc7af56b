namespace ZalleTor
{
    partial class FrmOrderUninvoiced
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderUninvoiced));
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BtnGdvInvoiceIng = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnGdvOrderPretreatment = new System.Windows.Forms.ToolStripMenuItem();
            this.itemLoadMX = new System.Windows.Forms.ToolStripMenuItem();
            this.不同客户强制合并ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏当前行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.用户自定义操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出汇总到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出明细到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.Query2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.QueryValue2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.Query1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.QueryValue1 = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.jdt = new System.Windows.Forms.ProgressBar();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.CheckBoxMt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DGVCYFPHM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvczykpy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvBillCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.HZYL1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HZYL2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HZYL3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HZYL4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HZYL5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bdnSaleOut = new System.Windows.Forms.BindingNavigator(this.components);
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
            this.BtnCheckAll = new System.Windows.Forms.ToolStripButton();
            this.LabOrderDcl = new System.Windows.Forms.ToolStripSeparator();
            this.TsBtnGdvOrderPretreatment = new System.Windows.Forms.ToolStripButton();
            this.LabOrderMade = new System.Windows.Forms.ToolStripSeparator();
            this.TsBtnGdvInvoiceIng = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SetHZDGV = new System.Windows.Forms.ToolStripButton();
            this.SetMXDGV = new System.Windows.Forms.ToolStripButton();
            this.LabOrderNo = new System.Windows.Forms.ToolStripLabel();
            this.LabOrderNum = new System.Windows.Forms.ToolStripLabel();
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
            this.MXYL1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MXYL2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MXYL3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MXYL4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MXYL5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridViewContextMenuStrip.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.bdnSaleOut)).BeginInit();
            this.bdnSaleOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).BeginInit();
            this.SuspendLayout();
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnGdvInvoiceIng,
            this.BtnGdvOrderPretreatment,
            this.itemLoadMX,
            this.不同客户强制合并ToolStripMenuItem,
            this.隐藏当前行ToolStripMenuItem,
            this.用户自定义操作ToolStripMenuItem,
            this.导出汇总到ExcelToolStripMenuItem,
            this.导出明细到ExcelToolStripMenuItem});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            this.GridViewContextMenuStrip.Size = new System.Drawing.Size(279, 244);
            // 
            // BtnGdvInvoiceIng
            // 
            this.BtnGdvInvoiceIng.Name = "BtnGdvInvoiceIng";
            this.BtnGdvInvoiceIng.Size = new System.Drawing.Size(278, 30);
            this.BtnGdvInvoiceIng.Text = "发票开具";
            this.BtnGdvInvoiceIng.Click += new System.EventHandler(this.BtnGdvInvoiceIng_Click);
            // 
            // BtnGdvOrderPretreatment
            // 
            this.BtnGdvOrderPretreatment.Name = "BtnGdvOrderPretreatment";
            this.BtnGdvOrderPretreatment.Size = new System.Drawing.Size(278, 30);
            this.BtnGdvOrderPretreatment.Text = "发票待处理";
            this.BtnGdvOrderPretreatment.Click += new System.EventHandler(this.BtnGdvOrderPretreatment_Click);
            // 
            // itemLoadMX
            // 
            this.itemLoadMX.Name = "itemLoadMX";
            this.itemLoadMX.Size = new System.Drawing.Size(278, 30);
            this.itemLoadMX.Text = "批量勾选不同步明细";
            this.itemLoadMX.Click += new System.EventHandler(this.批量勾选加载明细ToolStripMenuItem_Click);
            // 
            // 不同客户强制合并ToolStripMenuItem
            // 
            this.不同客户强制合并ToolStripMenuItem.Name = "不同客户强制合并ToolStripMenuItem";
            this.不同客户强制合并ToolStripMenuItem.Size = new System.Drawing.Size(278, 30);
            this.不同客户强制合并ToolStripMenuItem.Text = "多客户合并到当前选中行";
            this.不同客户强制合并ToolStripMenuItem.Click += new System.EventHandler(this.不同客户强制合并ToolStripMenuItem_Click);
            // 
            // 隐藏当前行ToolStripMenuItem
            // 
            this.隐藏当前行ToolStripMenuItem.Name = "隐藏当前行ToolStripMenuItem";
            this.隐藏当前行ToolStripMenuItem.Size = new System.Drawing.Size(278, 30);
            this.隐藏当前行ToolStripMenuItem.Text = "隐藏当前行";
            this.隐藏当前行ToolStripMenuItem.Click += new System.EventHandler(this.隐藏当前行ToolStripMenuItem_Click);
            // 
            // 用户自定义操作ToolStripMenuItem
            // 
            this.用户自定义操作ToolStripMenuItem.Name = "用户自定义操作ToolStripMenuItem";
            this.用户自定义操作ToolStripMenuItem.Size = new System.Drawing.Size(278, 30);
            this.用户自定义操作ToolStripMenuItem.Text = "用户自定义单据编辑";
            this.用户自定义操作ToolStripMenuItem.Click += new System.EventHandler(this.用户自定义操作ToolStripMenuItem_Click);
            // 
            // 导出汇总到ExcelToolStripMenuItem
            // 
            this.导出汇总到ExcelToolStripMenuItem.Name = "导出汇总到ExcelToolStripMenuItem";
            this.导出汇总到ExcelToolStripMenuItem.Size = new System.Drawing.Size(278, 30);
            this.导出汇总到ExcelToolStripMenuItem.Text = "导出汇总到Excel";
            this.导出汇总到ExcelToolStripMenuItem.Click += new System.EventHandler(this.导出汇总到ExcelToolStripMenuItem_Click);
            // 
            // 导出明细到ExcelToolStripMenuItem
            // 
            this.导出明细到ExcelToolStripMenuItem.Name = "导出明细到ExcelToolStripMenuItem";
            this.导出明细到ExcelToolStripMenuItem.Size = new System.Drawing.Size(278, 30);
            this.导出明细到ExcelToolStripMenuItem.Text = "导出明细到Excel";
            this.导出明细到ExcelToolStripMenuItem.Click += new System.EventHandler(this.导出明细到ExcelToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(4, 4);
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
            this.splitContainer1.Size = new System.Drawing.Size(1322, 836);
            this.splitContainer1.SplitterDistance = 169;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBox4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.Query2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.QueryValue2);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.Query1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.QueryValue1);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(1322, 169);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "过滤";
            // 
            // comboBox3
            // 
            this.comboBox3.Font = new System.Drawing.Font("宋体", 10F);
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(778, 104);
            this.comboBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(146, 28);
            this.comboBox3.TabIndex = 53;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 10F);
            this.label5.Location = new System.Drawing.Point(675, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 20);
            this.label5.TabIndex = 52;
            this.label5.Text = "条件列名:";
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.Font = new System.Drawing.Font("宋体", 10F);
            this.textBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox3.Location = new System.Drawing.Point(1034, 104);
            this.textBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(154, 28);
            this.textBox3.TabIndex = 51;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10F);
            this.label6.Location = new System.Drawing.Point(950, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 20);
            this.label6.TabIndex = 50;
            this.label6.Text = "关键字:";
            // 
            // comboBox4
            // 
            this.comboBox4.Font = new System.Drawing.Font("宋体", 10F);
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(236, 104);
            this.comboBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(146, 28);
            this.comboBox4.TabIndex = 49;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 10F);
            this.label7.Location = new System.Drawing.Point(134, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 20);
            this.label7.TabIndex = 48;
            this.label7.Text = "条件列名:";
            // 
            // textBox4
            // 
            this.textBox4.Font = new System.Drawing.Font("宋体", 10F);
            this.textBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox4.Location = new System.Drawing.Point(490, 104);
            this.textBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(158, 28);
            this.textBox4.TabIndex = 47;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 10F);
            this.label8.Location = new System.Drawing.Point(408, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 46;
            this.label8.Text = "关键字:";
            // 
            // comboBox2
            // 
            this.comboBox2.Font = new System.Drawing.Font("宋体", 10F);
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(778, 68);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(146, 28);
            this.comboBox2.TabIndex = 45;
            // 
            // Query2
            // 
            this.Query2.AutoSize = true;
            this.Query2.Font = new System.Drawing.Font("宋体", 10F);
            this.Query2.Location = new System.Drawing.Point(675, 76);
            this.Query2.Name = "Query2";
            this.Query2.Size = new System.Drawing.Size(99, 20);
            this.Query2.TabIndex = 44;
            this.Query2.Text = "条件列名:";
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.Font = new System.Drawing.Font("宋体", 10F);
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(1034, 68);
            this.textBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(154, 28);
            this.textBox2.TabIndex = 43;
            // 
            // QueryValue2
            // 
            this.QueryValue2.AutoSize = true;
            this.QueryValue2.Font = new System.Drawing.Font("宋体", 10F);
            this.QueryValue2.Location = new System.Drawing.Point(950, 76);
            this.QueryValue2.Name = "QueryValue2";
            this.QueryValue2.Size = new System.Drawing.Size(79, 20);
            this.QueryValue2.TabIndex = 42;
            this.QueryValue2.Text = "关键字:";
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("宋体", 10F);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(236, 68);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(146, 28);
            this.comboBox1.TabIndex = 41;
            // 
            // Query1
            // 
            this.Query1.AutoSize = true;
            this.Query1.Font = new System.Drawing.Font("宋体", 10F);
            this.Query1.Location = new System.Drawing.Point(134, 76);
            this.Query1.Name = "Query1";
            this.Query1.Size = new System.Drawing.Size(99, 20);
            this.Query1.TabIndex = 40;
            this.Query1.Text = "条件列名:";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("宋体", 10F);
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox1.Location = new System.Drawing.Point(490, 68);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(158, 28);
            this.textBox1.TabIndex = 39;
            // 
            // QueryValue1
            // 
            this.QueryValue1.AutoSize = true;
            this.QueryValue1.Font = new System.Drawing.Font("宋体", 10F);
            this.QueryValue1.Location = new System.Drawing.Point(408, 76);
            this.QueryValue1.Name = "QueryValue1";
            this.QueryValue1.Size = new System.Drawing.Size(79, 20);
            this.QueryValue1.TabIndex = 38;
            this.QueryValue1.Text = "关键字:";
            // 
            // txtEndDate
            // 
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Location = new System.Drawing.Point(500, 26);
            this.txtEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(150, 30);
            this.txtEndDate.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10F);
            this.label4.Location = new System.Drawing.Point(398, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 20);
            this.label4.TabIndex = 34;
            this.label4.Text = "结束日期：";
            // 
            // txtStartDate
            // 
            this.txtStartDate.CustomFormat = "yyyy-MM-dd";
            this.txtStartDate.Font = new System.Drawing.Font("宋体", 10F);
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtStartDate.Location = new System.Drawing.Point(232, 26);
            this.txtStartDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(150, 30);
            this.txtStartDate.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(134, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 32;
            this.label1.Text = "开始日期：";
            // 
            // btnQuery
            // 
            this.btnQuery.Font = new System.Drawing.Font("宋体", 10F);
            this.btnQuery.ForeColor = System.Drawing.Color.Blue;
            this.btnQuery.Location = new System.Drawing.Point(1104, 14);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(87, 46);
            this.btnQuery.TabIndex = 31;
            this.btnQuery.Text = "搜索";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.btnQuery.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnQuery_MouseDown);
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
            this.splitContainer2.Panel1.Controls.Add(this.jdt);
            this.splitContainer2.Panel1.Controls.Add(this.DgvDataList);
            this.splitContainer2.Panel1.Controls.Add(this.bdnSaleOut);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.DgvDataListDt);
            this.splitContainer2.Size = new System.Drawing.Size(1322, 663);
            this.splitContainer2.SplitterDistance = 321;
            this.splitContainer2.TabIndex = 0;
            // 
            // jdt
            // 
            this.jdt.Location = new System.Drawing.Point(468, 135);
            this.jdt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jdt.Name = "jdt";
            this.jdt.Size = new System.Drawing.Size(268, 50);
            this.jdt.TabIndex = 9;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeight = 60;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckBoxMt,
            this.DGVCYFPHM,
            this.dgvczykpy,
            this.DgvBillCode,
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
            this.DgvcYOrderNo,
            this.HZYL1,
            this.HZYL2,
            this.HZYL3,
            this.HZYL4,
            this.HZYL5});
            this.DgvDataList.ContextMenuStrip = this.GridViewContextMenuStrip;
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 36);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DgvDataList.Name = "DgvDataList";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvDataList.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.DgvDataList.RowHeadersWidth = 62;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 12F);
            this.DgvDataList.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 80;
            this.DgvDataList.Size = new System.Drawing.Size(1322, 285);
            this.DgvDataList.TabIndex = 6;
            this.DgvDataList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellDoubleClick);
            this.DgvDataList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellValueChanged);
            this.DgvDataList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataListDt_ColumnHeaderMouseClick);
            this.DgvDataList.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvDataList_CurrentCellDirtyStateChanged);
            this.DgvDataList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvDataList_RowPostPaint);
            // 
            // CheckBoxMt
            // 
            this.CheckBoxMt.HeaderText = "选择";
            this.CheckBoxMt.MinimumWidth = 8;
            this.CheckBoxMt.Name = "CheckBoxMt";
            this.CheckBoxMt.Width = 50;
            // 
            // DGVCYFPHM
            // 
            this.DGVCYFPHM.DataPropertyName = "YFPHM";
            this.DGVCYFPHM.HeaderText = "原发票号码";
            this.DGVCYFPHM.MinimumWidth = 8;
            this.DGVCYFPHM.Name = "DGVCYFPHM";
            this.DGVCYFPHM.Width = 150;
            // 
            // dgvczykpy
            // 
            this.dgvczykpy.DataPropertyName = "zykpy";
            this.dgvczykpy.HeaderText = "智友开票员";
            this.dgvczykpy.MinimumWidth = 8;
            this.dgvczykpy.Name = "dgvczykpy";
            this.dgvczykpy.Width = 150;
            // 
            // DgvBillCode
            // 
            this.DgvBillCode.DataPropertyName = "BillCode";
            this.DgvBillCode.HeaderText = "开票单号";
            this.DgvBillCode.MinimumWidth = 8;
            this.DgvBillCode.Name = "DgvBillCode";
            this.DgvBillCode.Width = 200;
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
            this.DgvcBusinessCode.Width = 300;
            // 
            // DgvcBusinessName
            // 
            this.DgvcBusinessName.DataPropertyName = "BusinessName";
            this.DgvcBusinessName.HeaderText = "客户名称";
            this.DgvcBusinessName.MinimumWidth = 8;
            this.DgvcBusinessName.Name = "DgvcBusinessName";
            this.DgvcBusinessName.ReadOnly = true;
            this.DgvcBusinessName.Width = 300;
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
            this.DgvcYkAmount.Width = 150;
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
            this.DgvcRemark.Width = 300;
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
            // HZYL1
            // 
            this.HZYL1.DataPropertyName = "HZYL1";
            this.HZYL1.HeaderText = "Column1";
            this.HZYL1.MinimumWidth = 8;
            this.HZYL1.Name = "HZYL1";
            this.HZYL1.Visible = false;
            this.HZYL1.Width = 150;
            // 
            // HZYL2
            // 
            this.HZYL2.DataPropertyName = "HZYL2";
            this.HZYL2.HeaderText = "Column1";
            this.HZYL2.MinimumWidth = 8;
            this.HZYL2.Name = "HZYL2";
            this.HZYL2.Visible = false;
            this.HZYL2.Width = 150;
            // 
            // HZYL3
            // 
            this.HZYL3.DataPropertyName = "HZYL3";
            this.HZYL3.HeaderText = "Column1";
            this.HZYL3.MinimumWidth = 8;
            this.HZYL3.Name = "HZYL3";
            this.HZYL3.Visible = false;
            this.HZYL3.Width = 150;
            // 
            // HZYL4
            // 
            this.HZYL4.DataPropertyName = "HZYL4";
            this.HZYL4.HeaderText = "Column1";
            this.HZYL4.MinimumWidth = 8;
            this.HZYL4.Name = "HZYL4";
            this.HZYL4.Visible = false;
            this.HZYL4.Width = 150;
            // 
            // HZYL5
            // 
            this.HZYL5.DataPropertyName = "HZYL5";
            this.HZYL5.HeaderText = "Column1";
            this.HZYL5.MinimumWidth = 8;
            this.HZYL5.Name = "HZYL5";
            this.HZYL5.Visible = false;
            this.HZYL5.Width = 150;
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
            this.toolStripSeparator1,
            this.BtnCheckAll,
            this.LabOrderDcl,
            this.TsBtnGdvOrderPretreatment,
            this.LabOrderMade,
            this.TsBtnGdvInvoiceIng,
            this.toolStripSeparator4,
            this.SetHZDGV,
            this.SetMXDGV,
            this.LabOrderNo,
            this.LabOrderNum});
            this.bdnSaleOut.Location = new System.Drawing.Point(0, 0);
            this.bdnSaleOut.MoveFirstItem = this.btnFirstPage;
            this.bdnSaleOut.MoveLastItem = this.btnLastPage;
            this.bdnSaleOut.MoveNextItem = this.btnNextPage;
            this.bdnSaleOut.MovePreviousItem = this.btnUpPage;
            this.bdnSaleOut.Name = "bdnSaleOut";
            this.bdnSaleOut.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.bdnSaleOut.PositionItem = this.txtPageIndex;
            this.bdnSaleOut.Size = new System.Drawing.Size(1322, 36);
            this.bdnSaleOut.TabIndex = 5;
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
            this.listPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listPageSize.Items.AddRange(new object[] {
            "50",
            "100",
            "500",
            "3000",
            "4000",
            "5000"});
            this.listPageSize.Name = "listPageSize";
            this.listPageSize.Size = new System.Drawing.Size(110, 36);
            this.listPageSize.SelectedIndexChanged += new System.EventHandler(this.listPageSize_SelectedIndexChanged);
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
            this.toolStripSeparator1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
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
            // LabOrderDcl
            // 
            this.LabOrderDcl.Name = "LabOrderDcl";
            this.LabOrderDcl.Size = new System.Drawing.Size(6, 36);
            // 
            // TsBtnGdvOrderPretreatment
            // 
            this.TsBtnGdvOrderPretreatment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsBtnGdvOrderPretreatment.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.TsBtnGdvOrderPretreatment.Image = ((System.Drawing.Image)(resources.GetObject("TsBtnGdvOrderPretreatment.Image")));
            this.TsBtnGdvOrderPretreatment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsBtnGdvOrderPretreatment.Name = "TsBtnGdvOrderPretreatment";
            this.TsBtnGdvOrderPretreatment.Size = new System.Drawing.Size(116, 31);
            this.TsBtnGdvOrderPretreatment.Text = "单据待处理";
            this.TsBtnGdvOrderPretreatment.Click += new System.EventHandler(this.BtnGdvOrderPretreatment_Click);
            // 
            // LabOrderMade
            // 
            this.LabOrderMade.Name = "LabOrderMade";
            this.LabOrderMade.Size = new System.Drawing.Size(6, 36);
            // 
            // TsBtnGdvInvoiceIng
            // 
            this.TsBtnGdvInvoiceIng.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsBtnGdvInvoiceIng.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.TsBtnGdvInvoiceIng.Image = ((System.Drawing.Image)(resources.GetObject("TsBtnGdvInvoiceIng.Image")));
            this.TsBtnGdvInvoiceIng.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsBtnGdvInvoiceIng.Name = "TsBtnGdvInvoiceIng";
            this.TsBtnGdvInvoiceIng.Size = new System.Drawing.Size(96, 31);
            this.TsBtnGdvInvoiceIng.Text = "发票开具";
            this.TsBtnGdvInvoiceIng.Click += new System.EventHandler(this.BtnGdvInvoiceIng_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 36);
            // 
            // SetHZDGV
            // 
            this.SetHZDGV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SetHZDGV.Image = ((System.Drawing.Image)(resources.GetObject("SetHZDGV.Image")));
            this.SetHZDGV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetHZDGV.Name = "SetHZDGV";
            this.SetHZDGV.Size = new System.Drawing.Size(104, 31);
            this.SetHZDGV.Text = "设置汇总列";
            this.SetHZDGV.Click += new System.EventHandler(this.SetHZDGV_Click);
            // 
            // SetMXDGV
            // 
            this.SetMXDGV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SetMXDGV.Image = ((System.Drawing.Image)(resources.GetObject("SetMXDGV.Image")));
            this.SetMXDGV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetMXDGV.Name = "SetMXDGV";
            this.SetMXDGV.Size = new System.Drawing.Size(104, 31);
            this.SetMXDGV.Text = "设置明细列";
            this.SetMXDGV.Click += new System.EventHandler(this.SetMXDGV_Click);
            // 
            // LabOrderNo
            // 
            this.LabOrderNo.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.LabOrderNo.ForeColor = System.Drawing.Color.Blue;
            this.LabOrderNo.Name = "LabOrderNo";
            this.LabOrderNo.Size = new System.Drawing.Size(112, 31);
            this.LabOrderNo.Text = "已选择单据";
            // 
            // LabOrderNum
            // 
            this.LabOrderNum.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.LabOrderNum.ForeColor = System.Drawing.Color.Red;
            this.LabOrderNum.Name = "LabOrderNum";
            this.LabOrderNum.Size = new System.Drawing.Size(24, 31);
            this.LabOrderNum.Text = "0";
            // 
            // DgvDataListDt
            // 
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
            this.DgvcDtPihao,
            this.MXYL1,
            this.MXYL2,
            this.MXYL3,
            this.MXYL4,
            this.MXYL5});
            this.DgvDataListDt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataListDt.Location = new System.Drawing.Point(0, 0);
            this.DgvDataListDt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvDataListDt.Name = "DgvDataListDt";
            this.DgvDataListDt.RowHeadersVisible = false;
            this.DgvDataListDt.RowHeadersWidth = 62;
            this.DgvDataListDt.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataListDt.RowTemplate.Height = 27;
            this.DgvDataListDt.Size = new System.Drawing.Size(1322, 338);
            this.DgvDataListDt.TabIndex = 1;
            this.DgvDataListDt.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataListDt_ColumnHeaderMouseClick);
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
            this.DgvcDtOrderNo.Width = 200;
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
            this.DgvcDtGoodsName.Width = 300;
            // 
            // DgvcDtGoodsSpec
            // 
            this.DgvcDtGoodsSpec.DataPropertyName = "GoodsSpec";
            this.DgvcDtGoodsSpec.HeaderText = "商品规格";
            this.DgvcDtGoodsSpec.MinimumWidth = 8;
            this.DgvcDtGoodsSpec.Name = "DgvcDtGoodsSpec";
            this.DgvcDtGoodsSpec.ReadOnly = true;
            this.DgvcDtGoodsSpec.Width = 300;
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
            this.DgvcDtPrice.Width = 200;
            // 
            // DgvcDtTaxPrice
            // 
            this.DgvcDtTaxPrice.DataPropertyName = "TaxPrice";
            this.DgvcDtTaxPrice.HeaderText = "含税价";
            this.DgvcDtTaxPrice.MinimumWidth = 8;
            this.DgvcDtTaxPrice.Name = "DgvcDtTaxPrice";
            this.DgvcDtTaxPrice.ReadOnly = true;
            this.DgvcDtTaxPrice.Width = 200;
            // 
            // DgvcDtAmount
            // 
            this.DgvcDtAmount.DataPropertyName = "Amount";
            this.DgvcDtAmount.HeaderText = "金额";
            this.DgvcDtAmount.MinimumWidth = 8;
            this.DgvcDtAmount.Name = "DgvcDtAmount";
            this.DgvcDtAmount.ReadOnly = true;
            this.DgvcDtAmount.Width = 200;
            // 
            // DgvcDtTaxAmount
            // 
            this.DgvcDtTaxAmount.DataPropertyName = "TaxAmount";
            this.DgvcDtTaxAmount.HeaderText = "含税金额";
            this.DgvcDtTaxAmount.MinimumWidth = 8;
            this.DgvcDtTaxAmount.Name = "DgvcDtTaxAmount";
            this.DgvcDtTaxAmount.ReadOnly = true;
            this.DgvcDtTaxAmount.Width = 200;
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
            this.DgvcDtTax.Width = 200;
            // 
            // DgvcDtSpflbm
            // 
            this.DgvcDtSpflbm.DataPropertyName = "Spflbm";
            this.DgvcDtSpflbm.HeaderText = "分类编码";
            this.DgvcDtSpflbm.MinimumWidth = 8;
            this.DgvcDtSpflbm.Name = "DgvcDtSpflbm";
            this.DgvcDtSpflbm.ReadOnly = true;
            this.DgvcDtSpflbm.Width = 300;
            // 
            // DgvcDtPihao
            // 
            this.DgvcDtPihao.DataPropertyName = "Pihao";
            this.DgvcDtPihao.HeaderText = "批号";
            this.DgvcDtPihao.MinimumWidth = 8;
            this.DgvcDtPihao.Name = "DgvcDtPihao";
            this.DgvcDtPihao.ReadOnly = true;
            this.DgvcDtPihao.Width = 400;
            // 
            // MXYL1
            // 
            this.MXYL1.DataPropertyName = "MXYL1";
            this.MXYL1.HeaderText = "Column1";
            this.MXYL1.MinimumWidth = 8;
            this.MXYL1.Name = "MXYL1";
            this.MXYL1.Visible = false;
            this.MXYL1.Width = 150;
            // 
            // MXYL2
            // 
            this.MXYL2.DataPropertyName = "MXYL2";
            this.MXYL2.HeaderText = "Column1";
            this.MXYL2.MinimumWidth = 8;
            this.MXYL2.Name = "MXYL2";
            this.MXYL2.Visible = false;
            this.MXYL2.Width = 150;
            // 
            // MXYL3
            // 
            this.MXYL3.DataPropertyName = "MXYL3";
            this.MXYL3.HeaderText = "Column1";
            this.MXYL3.MinimumWidth = 8;
            this.MXYL3.Name = "MXYL3";
            this.MXYL3.Visible = false;
            this.MXYL3.Width = 150;
            // 
            // MXYL4
            // 
            this.MXYL4.DataPropertyName = "MXYL4";
            this.MXYL4.HeaderText = "Column1";
            this.MXYL4.MinimumWidth = 8;
            this.MXYL4.Name = "MXYL4";
            this.MXYL4.Visible = false;
            this.MXYL4.Width = 150;
            // 
            // MXYL5
            // 
            this.MXYL5.DataPropertyName = "MXYL5";
            this.MXYL5.HeaderText = "Column1";
            this.MXYL5.MinimumWidth = 8;
            this.MXYL5.Name = "MXYL5";
            this.MXYL5.Visible = false;
            this.MXYL5.Width = 150;
            // 
            // FrmOrderUninvoiced
            // 
            this.AcceptButton = this.btnQuery;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1330, 844);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmOrderUninvoiced";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "未开发票查询";
            this.Load += new System.EventHandler(this.FrmOrderUninvoiced_Load);
            this.GridViewContextMenuStrip.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.bdnSaleOut)).EndInit();
            this.bdnSaleOut.ResumeLayout(false);
            this.bdnSaleOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataListDt)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.DataGridView DgvDataListDt;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtStartDate;
        private System.Windows.Forms.Label label1;
        public System.Collections.Generic.List<ZalleTorModel.ModelTask> TaskList { get; set; }
        private System.Collections.Generic.List<ZalleTorModel.ModelSaleOutDt> Dt = new System.Collections.Generic.List<ZalleTorModel.ModelSaleOutDt>();
        public System.Collections.Generic.List<ZalleTorModel.ModelSaleOutMt> ModelSaleOutMtLsit { get; set; }
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label QueryValue1;
        private System.Windows.Forms.Label Query1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label Query2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label QueryValue2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.BindingNavigator bdnSaleOut;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnUpPage;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripLabel txtPageCount;
        private System.Windows.Forms.ToolStripTextBox txtPageIndex;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripComboBox listPageSize;
        private System.Windows.Forms.ToolStripLabel txtRecordCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        public ElsaVik.ModelColumnHeader ModelColumnHeader { get; set; }
        private System.Windows.Forms.ToolStripButton BtnCheckAll;
        private System.Windows.Forms.ToolStripSeparator LabOrderDcl;
        private System.Windows.Forms.ToolStripButton TsBtnGdvOrderPretreatment;
        private System.Windows.Forms.ToolStripSeparator LabOrderMade;
        private System.Windows.Forms.ToolStripButton TsBtnGdvInvoiceIng;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton SetHZDGV;
        private System.Windows.Forms.ToolStripButton SetMXDGV;
        private System.Windows.Forms.ToolStripLabel LabOrderNo;
        private System.Windows.Forms.ToolStripLabel LabOrderNum;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label8;
        private bool Isadd;
        private bool IsAll;
        private System.Windows.Forms.ToolStripMenuItem itemLoadMX;
        private System.Windows.Forms.ProgressBar jdt;
        private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem BtnGdvInvoiceIng;
        private System.Windows.Forms.ToolStripMenuItem BtnGdvOrderPretreatment;
        private System.Windows.Forms.ToolStripMenuItem 不同客户强制合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐藏当前行ToolStripMenuItem;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn MXYL1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MXYL2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MXYL3;
        private System.Windows.Forms.DataGridViewTextBoxColumn MXYL4;
        private System.Windows.Forms.DataGridViewTextBoxColumn MXYL5;
        private System.Windows.Forms.ToolStripMenuItem 用户自定义操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出汇总到ExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出明细到ExcelToolStripMenuItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxMt;
        private System.Windows.Forms.DataGridViewTextBoxColumn DGVCYFPHM;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvczykpy;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvBillCode;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn HZYL1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HZYL2;
        private System.Windows.Forms.DataGridViewTextBoxColumn HZYL3;
        private System.Windows.Forms.DataGridViewTextBoxColumn HZYL4;
        private System.Windows.Forms.DataGridViewTextBoxColumn HZYL5;
    }
}
