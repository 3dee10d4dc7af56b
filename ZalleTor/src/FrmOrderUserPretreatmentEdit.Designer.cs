namespace ZalleTor
{
    partial class FrmOrderUserPretreatmentEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderUserPretreatmentEdit));
            this.PlanerderPretreatmentEdit = new System.Windows.Forms.Panel();
            this.DgvDataList = new System.Windows.Forms.DataGridView();
            this.DgvcCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DgvcDtSortId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvcDtFphxz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.正常行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.被折扣行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.折扣行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.DgvcDtSpflbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.向上移动当前行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.向下移动当前行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.合并ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.拆分ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按金额拆分ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按数量拆分ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripOrderEdit = new System.Windows.Forms.ToolStrip();
            this.BtnOrderSaveToMx = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.PlanerderPretreatmentEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.GridViewContextMenuStrip.SuspendLayout();
            this.ToolStripOrderEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlanerderPretreatmentEdit
            // 
            this.PlanerderPretreatmentEdit.Controls.Add(this.DgvDataList);
            this.PlanerderPretreatmentEdit.Controls.Add(this.ToolStripOrderEdit);
            this.PlanerderPretreatmentEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlanerderPretreatmentEdit.Location = new System.Drawing.Point(0, 0);
            this.PlanerderPretreatmentEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PlanerderPretreatmentEdit.Name = "PlanerderPretreatmentEdit";
            this.PlanerderPretreatmentEdit.Size = new System.Drawing.Size(1088, 778);
            this.PlanerderPretreatmentEdit.TabIndex = 0;
            // 
            // DgvDataList
            // 
            this.DgvDataList.AllowUserToAddRows = false;
            this.DgvDataList.AllowUserToDeleteRows = false;
            this.DgvDataList.AllowUserToOrderColumns = true;
            this.DgvDataList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvcCheckBox,
            this.DgvcDtSortId,
            this.DgvcDtFpqqlsh,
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
            this.DgvcDtEntId,
            this.DgvcDtSpflbm});
            this.DgvDataList.ContextMenuStrip = this.GridViewContextMenuStrip;
            this.DgvDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDataList.Location = new System.Drawing.Point(0, 86);
            this.DgvDataList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvDataList.Name = "DgvDataList";
            this.DgvDataList.RowHeadersVisible = false;
            this.DgvDataList.RowHeadersWidth = 62;
            this.DgvDataList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DgvDataList.RowTemplate.Height = 27;
            this.DgvDataList.Size = new System.Drawing.Size(1632, 1082);
            this.DgvDataList.TabIndex = 2;
            this.DgvDataList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvDataList_DataError);
            this.DgvDataList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvDataList_RowPostPaint);
            this.DgvDataList.Validated += new System.EventHandler(this.DgvDataList_Validated);
            // 
            // DgvcCheckBox
            // 
            this.DgvcCheckBox.HeaderText = "选择";
            this.DgvcCheckBox.MinimumWidth = 8;
            this.DgvcCheckBox.Name = "DgvcCheckBox";
            this.DgvcCheckBox.Width = 50;
            // 
            // DgvcDtSortId
            // 
            this.DgvcDtSortId.DataPropertyName = "SortId";
            this.DgvcDtSortId.HeaderText = "序号";
            this.DgvcDtSortId.MinimumWidth = 8;
            this.DgvcDtSortId.Name = "DgvcDtSortId";
            this.DgvcDtSortId.ReadOnly = true;
            this.DgvcDtSortId.Width = 60;
            // 
            // DgvcDtFpqqlsh
            // 
            this.DgvcDtFpqqlsh.DataPropertyName = "Fpqqlsh";
            this.DgvcDtFpqqlsh.HeaderText = "单据编号";
            this.DgvcDtFpqqlsh.MinimumWidth = 8;
            this.DgvcDtFpqqlsh.Name = "DgvcDtFpqqlsh";
            this.DgvcDtFpqqlsh.ReadOnly = true;
            this.DgvcDtFpqqlsh.Width = 200;
            // 
            // DgvcDtFphxz
            // 
            this.DgvcDtFphxz.ContextMenuStrip = this.contextMenuStrip1;
            this.DgvcDtFphxz.DataPropertyName = "Fphxz";
            this.DgvcDtFphxz.HeaderText = "发票行性质";
            this.DgvcDtFphxz.MinimumWidth = 8;
            this.DgvcDtFphxz.Name = "DgvcDtFphxz";
            this.DgvcDtFphxz.ReadOnly = true;
            this.DgvcDtFphxz.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvcDtFphxz.ToolTipText = "正常行:0 折扣行:1 被折扣行:2";
            this.DgvcDtFphxz.Visible = false;
            this.DgvcDtFphxz.Width = 150;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.正常行ToolStripMenuItem,
            this.被折扣行ToolStripMenuItem,
            this.折扣行ToolStripMenuItem});
            this.contextMenuStrip1.Name = "GridViewcontextMenuStrip";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 94);
            // 
            // 正常行ToolStripMenuItem
            // 
            this.正常行ToolStripMenuItem.Name = "正常行ToolStripMenuItem";
            this.正常行ToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
            this.正常行ToolStripMenuItem.Text = "正常行";
            this.正常行ToolStripMenuItem.Click += new System.EventHandler(this.正常行ToolStripMenuItem_Click);
            // 
            // 被折扣行ToolStripMenuItem
            // 
            this.被折扣行ToolStripMenuItem.Name = "被折扣行ToolStripMenuItem";
            this.被折扣行ToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
            this.被折扣行ToolStripMenuItem.Text = "被折扣行";
            this.被折扣行ToolStripMenuItem.Click += new System.EventHandler(this.被折扣行ToolStripMenuItem_Click);
            // 
            // 折扣行ToolStripMenuItem
            // 
            this.折扣行ToolStripMenuItem.Name = "折扣行ToolStripMenuItem";
            this.折扣行ToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
            this.折扣行ToolStripMenuItem.Text = "折扣行";
            this.折扣行ToolStripMenuItem.Click += new System.EventHandler(this.折扣行ToolStripMenuItem_Click);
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
            this.DgvcDtGoodsName.Width = 200;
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
            this.DgvcDtNum.Width = 200;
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
            // DgvcDtHsbz
            // 
            this.DgvcDtHsbz.DataPropertyName = "Hsbz";
            this.DgvcDtHsbz.HeaderText = "含税标志";
            this.DgvcDtHsbz.MinimumWidth = 8;
            this.DgvcDtHsbz.Name = "DgvcDtHsbz";
            this.DgvcDtHsbz.Visible = false;
            this.DgvcDtHsbz.Width = 150;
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
            // DgvcDtPihao
            // 
            this.DgvcDtPihao.DataPropertyName = "Pihao";
            this.DgvcDtPihao.HeaderText = "批号";
            this.DgvcDtPihao.MinimumWidth = 8;
            this.DgvcDtPihao.Name = "DgvcDtPihao";
            this.DgvcDtPihao.ReadOnly = true;
            this.DgvcDtPihao.Width = 300;
            // 
            // DgvcDtKpType
            // 
            this.DgvcDtKpType.DataPropertyName = "KpType";
            this.DgvcDtKpType.HeaderText = "开票类型";
            this.DgvcDtKpType.MinimumWidth = 8;
            this.DgvcDtKpType.Name = "DgvcDtKpType";
            this.DgvcDtKpType.Visible = false;
            this.DgvcDtKpType.Width = 150;
            // 
            // DgvcDtZeroRateFlag
            // 
            this.DgvcDtZeroRateFlag.DataPropertyName = "ZeroRateFlag";
            this.DgvcDtZeroRateFlag.HeaderText = "零税率";
            this.DgvcDtZeroRateFlag.MinimumWidth = 8;
            this.DgvcDtZeroRateFlag.Name = "DgvcDtZeroRateFlag";
            this.DgvcDtZeroRateFlag.Visible = false;
            this.DgvcDtZeroRateFlag.Width = 150;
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
            // DgvcDtSpflbm
            // 
            this.DgvcDtSpflbm.DataPropertyName = "Spflbm";
            this.DgvcDtSpflbm.HeaderText = "商品编码";
            this.DgvcDtSpflbm.MinimumWidth = 8;
            this.DgvcDtSpflbm.Name = "DgvcDtSpflbm";
            this.DgvcDtSpflbm.ReadOnly = true;
            this.DgvcDtSpflbm.Width = 200;
            // 
            // GridViewContextMenuStrip
            // 
            this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.向上移动当前行ToolStripMenuItem,
            this.向下移动当前行ToolStripMenuItem,
            this.合并ToolStripMenuItem,
            this.拆分ToolStripMenuItem});
            this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
            this.GridViewContextMenuStrip.Size = new System.Drawing.Size(207, 124);
            // 
            // 向上移动当前行ToolStripMenuItem
            // 
            this.向上移动当前行ToolStripMenuItem.Name = "向上移动当前行ToolStripMenuItem";
            this.向上移动当前行ToolStripMenuItem.Size = new System.Drawing.Size(206, 30);
            this.向上移动当前行ToolStripMenuItem.Text = "向上移动当前行";
            this.向上移动当前行ToolStripMenuItem.Click += new System.EventHandler(this.向上移动当前行ToolStripMenuItem_Click);
            // 
            // 向下移动当前行ToolStripMenuItem
            // 
            this.向下移动当前行ToolStripMenuItem.Name = "向下移动当前行ToolStripMenuItem";
            this.向下移动当前行ToolStripMenuItem.Size = new System.Drawing.Size(206, 30);
            this.向下移动当前行ToolStripMenuItem.Text = "向下移动当前行";
            this.向下移动当前行ToolStripMenuItem.Click += new System.EventHandler(this.向下移动当前行ToolStripMenuItem_Click);
            // 
            // 合并ToolStripMenuItem
            // 
            this.合并ToolStripMenuItem.Name = "合并ToolStripMenuItem";
            this.合并ToolStripMenuItem.Size = new System.Drawing.Size(206, 30);
            this.合并ToolStripMenuItem.Text = "合并";
            this.合并ToolStripMenuItem.Click += new System.EventHandler(this.合并ToolStripMenuItem_Click);
            // 
            // 拆分ToolStripMenuItem
            // 
            this.拆分ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.按金额拆分ToolStripMenuItem,
            this.按数量拆分ToolStripMenuItem});
            this.拆分ToolStripMenuItem.Name = "拆分ToolStripMenuItem";
            this.拆分ToolStripMenuItem.Size = new System.Drawing.Size(206, 30);
            this.拆分ToolStripMenuItem.Text = "拆分";
            // 
            // 按金额拆分ToolStripMenuItem
            // 
            this.按金额拆分ToolStripMenuItem.Name = "按金额拆分ToolStripMenuItem";
            this.按金额拆分ToolStripMenuItem.Size = new System.Drawing.Size(200, 34);
            this.按金额拆分ToolStripMenuItem.Text = "按金额拆分";
            this.按金额拆分ToolStripMenuItem.Click += new System.EventHandler(this.按金额拆分ToolStripMenuItem_Click);
            // 
            // 按数量拆分ToolStripMenuItem
            // 
            this.按数量拆分ToolStripMenuItem.Name = "按数量拆分ToolStripMenuItem";
            this.按数量拆分ToolStripMenuItem.Size = new System.Drawing.Size(200, 34);
            this.按数量拆分ToolStripMenuItem.Text = "按数量拆分";
            this.按数量拆分ToolStripMenuItem.Click += new System.EventHandler(this.按数量拆分ToolStripMenuItem_Click);
            // 
            // ToolStripOrderEdit
            // 
            this.ToolStripOrderEdit.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ToolStripOrderEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnOrderSaveToMx,
            this.toolStripButton1,
            this.toolStripButton2});
            this.ToolStripOrderEdit.Location = new System.Drawing.Point(0, 0);
            this.ToolStripOrderEdit.Name = "ToolStripOrderEdit";
            this.ToolStripOrderEdit.Size = new System.Drawing.Size(1632, 57);
            this.ToolStripOrderEdit.TabIndex = 0;
            this.ToolStripOrderEdit.Text = "toolStrip1";
            // 
            // BtnOrderSaveToMx
            // 
            this.BtnOrderSaveToMx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnOrderSaveToMx.ForeColor = System.Drawing.Color.Blue;
            this.BtnOrderSaveToMx.Image = ((System.Drawing.Image)(resources.GetObject("BtnOrderSaveToMx.Image")));
            this.BtnOrderSaveToMx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnOrderSaveToMx.Name = "BtnOrderSaveToMx";
            this.BtnOrderSaveToMx.Size = new System.Drawing.Size(86, 52);
            this.BtnOrderSaveToMx.Text = "单据保存";
            this.BtnOrderSaveToMx.Click += new System.EventHandler(this.BtnOrderSaveToMx_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(86, 52);
            this.toolStripButton1.Text = "单据重载";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(86, 52);
            this.toolStripButton2.Text = "自动合并";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // FrmOrderUserPretreatmentEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1088, 778);
            this.Controls.Add(this.PlanerderPretreatmentEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmOrderUserPretreatmentEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户自定义单据编辑";
            this.Load += new System.EventHandler(this.FrmOrderPretreatmentEdit_Load);
            this.PlanerderPretreatmentEdit.ResumeLayout(false);
            this.PlanerderPretreatmentEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.GridViewContextMenuStrip.ResumeLayout(false);
            this.ToolStripOrderEdit.ResumeLayout(false);
            this.ToolStripOrderEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PlanerderPretreatmentEdit;
        private System.Windows.Forms.ToolStrip ToolStripOrderEdit;
        private System.Windows.Forms.ToolStripButton BtnOrderSaveToMx;
        private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem 合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 拆分ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem 向上移动当前行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 向下移动当前行ToolStripMenuItem;
        private System.Windows.Forms.DataGridView DgvDataList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DgvcCheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtSortId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtFpqqlsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtFphxz;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 正常行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 被折扣行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 折扣行ToolStripMenuItem;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvcDtSpflbm;
        private System.Windows.Forms.ToolStripMenuItem 按金额拆分ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按数量拆分ToolStripMenuItem;
    }
}
