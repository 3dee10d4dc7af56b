namespace ZalleTor
{
	partial class FrmOrderInvoicing2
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderInvoicing2));
			this.MainPlane = new System.Windows.Forms.Panel();
			this.lpdm = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textPhone = new System.Windows.Forms.TextBox();
			this.PhoneSend = new System.Windows.Forms.CheckBox();
			this.labfhr = new System.Windows.Forms.TextBox();
			this.labskr = new System.Windows.Forms.TextBox();
			this.txtfhr = new System.Windows.Forms.Label();
			this.txtskr = new System.Windows.Forms.Label();
			this.cbxChtype = new System.Windows.Forms.ComboBox();
			this.txtcylx = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.Label();
			this.LabCode = new System.Windows.Forms.Label();
			this.txtInvoice = new System.Windows.Forms.Label();
			this.LabInvoice = new System.Windows.Forms.Label();
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.lbMessage = new System.Windows.Forms.ToolStripLabel();
			this.TBtnRefreshData = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.TBtnAddGoods = new System.Windows.Forms.ToolStripButton();
			this.MergeDetails = new System.Windows.Forms.ToolStripButton();
			this.PIhaoHB = new System.Windows.Forms.ToolStripButton();
			this.DaZhe = new System.Windows.Forms.ToolStripButton();
			this.UnitReplace = new System.Windows.Forms.ToolStripButton();
			this.IsLiangPiao = new System.Windows.Forms.ToolStripButton();
			this.SoridSort = new System.Windows.Forms.ToolStripButton();
			this.UserRed = new System.Windows.Forms.ToolStripButton();
			this.GetHH = new System.Windows.Forms.ToolStripButton();
			this.txtemail = new System.Windows.Forms.TextBox();
			this.EmailSend = new System.Windows.Forms.CheckBox();
			this.CbxFpType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TxtElecInvoiceNumber = new System.Windows.Forms.TextBox();
			this.LabElecInvoiceNumbe = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.LabXhdw = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.xfyhzh = new System.Windows.Forms.Label();
			this.labxfyhzh = new System.Windows.Forms.Label();
			this.xfdzdh = new System.Windows.Forms.Label();
			this.labxfdzdh = new System.Windows.Forms.Label();
			this.LabXhdwsbh = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.LabXhwmch = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.LabFpqqlsh = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtgfnumber = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtgfdz = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TxtGhdwsbh = new System.Windows.Forms.TextBox();
			this.TxtGhdwmch = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.BtnInvoiceIng = new System.Windows.Forms.Button();
			this.LabClerk = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.TxtRemark = new System.Windows.Forms.TextBox();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.LabTax = new System.Windows.Forms.Label();
			this.LabTax111 = new System.Windows.Forms.Label();
			this.LabAmount = new System.Windows.Forms.Label();
			this.LabTaxAmount = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.DgvDataList = new System.Windows.Forms.DataGridView();
			this.DGVSORTID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DGVHH = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DGVFPHXZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcFpqqlsh = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcGoodsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcGoodsSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DgvcTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LabDateTime = new System.Windows.Forms.Label();
			this.LabKpDate = new System.Windows.Forms.Label();
			this.LabFpType = new System.Windows.Forms.Label();
			this.GridViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.BtnAddGoods = new System.Windows.Forms.ToolStripMenuItem();
			this.BtnDltGoods = new System.Windows.Forms.ToolStripMenuItem();
			this.选中行金额001ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.金额001税额001ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.金额001税额001ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.MainPlane.SuspendLayout();
			this.toolStripMain.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).BeginInit();
			this.GridViewContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainPlane
			// 
			this.MainPlane.AutoSize = true;
			this.MainPlane.Controls.Add(this.lpdm);
			this.MainPlane.Controls.Add(this.label13);
			this.MainPlane.Controls.Add(this.textPhone);
			this.MainPlane.Controls.Add(this.PhoneSend);
			this.MainPlane.Controls.Add(this.labfhr);
			this.MainPlane.Controls.Add(this.labskr);
			this.MainPlane.Controls.Add(this.txtfhr);
			this.MainPlane.Controls.Add(this.txtskr);
			this.MainPlane.Controls.Add(this.cbxChtype);
			this.MainPlane.Controls.Add(this.txtcylx);
			this.MainPlane.Controls.Add(this.txtCode);
			this.MainPlane.Controls.Add(this.LabCode);
			this.MainPlane.Controls.Add(this.txtInvoice);
			this.MainPlane.Controls.Add(this.LabInvoice);
			this.MainPlane.Controls.Add(this.toolStripMain);
			this.MainPlane.Controls.Add(this.txtemail);
			this.MainPlane.Controls.Add(this.EmailSend);
			this.MainPlane.Controls.Add(this.CbxFpType);
			this.MainPlane.Controls.Add(this.label1);
			this.MainPlane.Controls.Add(this.TxtElecInvoiceNumber);
			this.MainPlane.Controls.Add(this.LabElecInvoiceNumbe);
			this.MainPlane.Controls.Add(this.panel3);
			this.MainPlane.Controls.Add(this.panel4);
			this.MainPlane.Controls.Add(this.panel1);
			this.MainPlane.Controls.Add(this.LabFpqqlsh);
			this.MainPlane.Controls.Add(this.label11);
			this.MainPlane.Controls.Add(this.panel2);
			this.MainPlane.Controls.Add(this.BtnInvoiceIng);
			this.MainPlane.Controls.Add(this.LabClerk);
			this.MainPlane.Controls.Add(this.label10);
			this.MainPlane.Controls.Add(this.panel9);
			this.MainPlane.Controls.Add(this.panel8);
			this.MainPlane.Controls.Add(this.panel7);
			this.MainPlane.Controls.Add(this.panel6);
			this.MainPlane.Controls.Add(this.panel5);
			this.MainPlane.Controls.Add(this.LabDateTime);
			this.MainPlane.Controls.Add(this.LabKpDate);
			this.MainPlane.Controls.Add(this.LabFpType);
			this.MainPlane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPlane.Font = new System.Drawing.Font("华文中宋", 10F);
			this.MainPlane.Location = new System.Drawing.Point(0, 0);
			this.MainPlane.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.MainPlane.Name = "MainPlane";
			this.MainPlane.Size = new System.Drawing.Size(838, 705);
			this.MainPlane.TabIndex = 0;
			// 
			// lpdm
			// 
			this.lpdm.Location = new System.Drawing.Point(261, 657);
			this.lpdm.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.lpdm.Name = "lpdm";
			this.lpdm.Size = new System.Drawing.Size(201, 25);
			this.lpdm.TabIndex = 60;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label13.ForeColor = System.Drawing.Color.Chocolate;
			this.label13.Location = new System.Drawing.Point(167, 661);
			this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(106, 16);
			this.label13.TabIndex = 59;
			this.label13.Text = "对应蓝票代码：";
			// 
			// textPhone
			// 
			this.textPhone.ForeColor = System.Drawing.Color.Chocolate;
			this.textPhone.Location = new System.Drawing.Point(558, 659);
			this.textPhone.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.textPhone.Name = "textPhone";
			this.textPhone.Size = new System.Drawing.Size(163, 25);
			this.textPhone.TabIndex = 58;
			// 
			// PhoneSend
			// 
			this.PhoneSend.AutoSize = true;
			this.PhoneSend.ForeColor = System.Drawing.Color.Chocolate;
			this.PhoneSend.Location = new System.Drawing.Point(473, 662);
			this.PhoneSend.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.PhoneSend.Name = "PhoneSend";
			this.PhoneSend.Size = new System.Drawing.Size(87, 20);
			this.PhoneSend.TabIndex = 57;
			this.PhoneSend.Text = "发送短信:";
			this.PhoneSend.UseVisualStyleBackColor = true;
			// 
			// labfhr
			// 
			this.labfhr.ForeColor = System.Drawing.Color.Chocolate;
			this.labfhr.Location = new System.Drawing.Point(65, 661);
			this.labfhr.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.labfhr.Name = "labfhr";
			this.labfhr.Size = new System.Drawing.Size(77, 25);
			this.labfhr.TabIndex = 56;
			// 
			// labskr
			// 
			this.labskr.ForeColor = System.Drawing.Color.Chocolate;
			this.labskr.Location = new System.Drawing.Point(63, 637);
			this.labskr.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.labskr.Name = "labskr";
			this.labskr.Size = new System.Drawing.Size(78, 25);
			this.labskr.TabIndex = 55;
			// 
			// txtfhr
			// 
			this.txtfhr.AutoSize = true;
			this.txtfhr.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtfhr.ForeColor = System.Drawing.Color.Chocolate;
			this.txtfhr.Location = new System.Drawing.Point(8, 666);
			this.txtfhr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.txtfhr.Name = "txtfhr";
			this.txtfhr.Size = new System.Drawing.Size(64, 16);
			this.txtfhr.TabIndex = 53;
			this.txtfhr.Text = "复核人：";
			// 
			// txtskr
			// 
			this.txtskr.AutoSize = true;
			this.txtskr.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtskr.ForeColor = System.Drawing.Color.Chocolate;
			this.txtskr.Location = new System.Drawing.Point(8, 641);
			this.txtskr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.txtskr.Name = "txtskr";
			this.txtskr.Size = new System.Drawing.Size(64, 16);
			this.txtskr.TabIndex = 51;
			this.txtskr.Text = "收款人：";
			// 
			// cbxChtype
			// 
			this.cbxChtype.Font = new System.Drawing.Font("华文中宋", 10F);
			this.cbxChtype.FormattingEnabled = true;
			this.cbxChtype.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbxChtype.Items.AddRange(new object[] {
			"开票有误",
			"销货退回",
			"销售折让"});
			this.cbxChtype.Location = new System.Drawing.Point(119, 53);
			this.cbxChtype.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cbxChtype.Name = "cbxChtype";
			this.cbxChtype.Size = new System.Drawing.Size(137, 23);
			this.cbxChtype.TabIndex = 50;
			// 
			// txtcylx
			// 
			this.txtcylx.AutoSize = true;
			this.txtcylx.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtcylx.ForeColor = System.Drawing.Color.Red;
			this.txtcylx.Location = new System.Drawing.Point(50, 60);
			this.txtcylx.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.txtcylx.Name = "txtcylx";
			this.txtcylx.Size = new System.Drawing.Size(68, 16);
			this.txtcylx.TabIndex = 49;
			this.txtcylx.Text = "冲红类型:";
			// 
			// txtCode
			// 
			this.txtCode.AutoSize = true;
			this.txtCode.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtCode.Location = new System.Drawing.Point(701, 51);
			this.txtCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(62, 16);
			this.txtCode.TabIndex = 48;
			this.txtCode.Text = "123456";
			// 
			// LabCode
			// 
			this.LabCode.AutoSize = true;
			this.LabCode.Font = new System.Drawing.Font("华文中宋", 12F);
			this.LabCode.ForeColor = System.Drawing.Color.Chocolate;
			this.LabCode.Location = new System.Drawing.Point(622, 50);
			this.LabCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabCode.Name = "LabCode";
			this.LabCode.Size = new System.Drawing.Size(78, 19);
			this.LabCode.TabIndex = 47;
			this.LabCode.Text = "发票代码:";
			// 
			// txtInvoice
			// 
			this.txtInvoice.AutoSize = true;
			this.txtInvoice.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtInvoice.Location = new System.Drawing.Point(701, 27);
			this.txtInvoice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.txtInvoice.Name = "txtInvoice";
			this.txtInvoice.Size = new System.Drawing.Size(62, 16);
			this.txtInvoice.TabIndex = 46;
			this.txtInvoice.Text = "123456";
			// 
			// LabInvoice
			// 
			this.LabInvoice.AutoSize = true;
			this.LabInvoice.Font = new System.Drawing.Font("华文中宋", 12F);
			this.LabInvoice.ForeColor = System.Drawing.Color.Chocolate;
			this.LabInvoice.Location = new System.Drawing.Point(622, 25);
			this.LabInvoice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabInvoice.Name = "LabInvoice";
			this.LabInvoice.Size = new System.Drawing.Size(78, 19);
			this.LabInvoice.TabIndex = 45;
			this.LabInvoice.Text = "发票号码:";
			// 
			// toolStripMain
			// 
			this.toolStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lbMessage,
			this.TBtnRefreshData,
			this.toolStripSeparator1,
			this.TBtnAddGoods,
			this.MergeDetails,
			this.PIhaoHB,
			this.DaZhe,
			this.UnitReplace,
			this.IsLiangPiao,
			this.SoridSort,
			this.UserRed,
			this.GetHH});
			this.toolStripMain.Location = new System.Drawing.Point(0, 0);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Size = new System.Drawing.Size(838, 25);
			this.toolStripMain.TabIndex = 42;
			this.toolStripMain.Text = "主页菜单";
			// 
			// lbMessage
			// 
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(0, 22);
			// 
			// TBtnRefreshData
			// 
			this.TBtnRefreshData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.TBtnRefreshData.ForeColor = System.Drawing.Color.Blue;
			this.TBtnRefreshData.Image = ((System.Drawing.Image)(resources.GetObject("TBtnRefreshData.Image")));
			this.TBtnRefreshData.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TBtnRefreshData.Name = "TBtnRefreshData";
			this.TBtnRefreshData.Size = new System.Drawing.Size(60, 22);
			this.TBtnRefreshData.Text = "刷新数据";
			this.TBtnRefreshData.Click += new System.EventHandler(this.TBtnRefreshData_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.BackColor = System.Drawing.Color.Blue;
			this.toolStripSeparator1.ForeColor = System.Drawing.Color.Blue;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// TBtnAddGoods
			// 
			this.TBtnAddGoods.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.TBtnAddGoods.ForeColor = System.Drawing.Color.Crimson;
			this.TBtnAddGoods.Image = ((System.Drawing.Image)(resources.GetObject("TBtnAddGoods.Image")));
			this.TBtnAddGoods.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TBtnAddGoods.Name = "TBtnAddGoods";
			this.TBtnAddGoods.Size = new System.Drawing.Size(60, 22);
			this.TBtnAddGoods.Text = "添加商品";
			this.TBtnAddGoods.Click += new System.EventHandler(this.BtnAddGoods_Click);
			// 
			// MergeDetails
			// 
			this.MergeDetails.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.MergeDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.MergeDetails.ForeColor = System.Drawing.Color.Red;
			this.MergeDetails.Image = ((System.Drawing.Image)(resources.GetObject("MergeDetails.Image")));
			this.MergeDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.MergeDetails.Name = "MergeDetails";
			this.MergeDetails.Size = new System.Drawing.Size(60, 22);
			this.MergeDetails.Text = "清单模式";
			this.MergeDetails.Click += new System.EventHandler(this.MergeDetails_Click);
			// 
			// PIhaoHB
			// 
			this.PIhaoHB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.PIhaoHB.ForeColor = System.Drawing.Color.Red;
			this.PIhaoHB.Image = ((System.Drawing.Image)(resources.GetObject("PIhaoHB.Image")));
			this.PIhaoHB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.PIhaoHB.Name = "PIhaoHB";
			this.PIhaoHB.Size = new System.Drawing.Size(60, 22);
			this.PIhaoHB.Text = "批号合并";
			this.PIhaoHB.Click += new System.EventHandler(this.PIhaoHB_Click);
			// 
			// DaZhe
			// 
			this.DaZhe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.DaZhe.ForeColor = System.Drawing.Color.Red;
			this.DaZhe.Image = ((System.Drawing.Image)(resources.GetObject("DaZhe.Image")));
			this.DaZhe.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.DaZhe.Name = "DaZhe";
			this.DaZhe.Size = new System.Drawing.Size(60, 22);
			this.DaZhe.Text = "整单打折";
			this.DaZhe.Click += new System.EventHandler(this.DaZhe_Click);
			// 
			// UnitReplace
			// 
			this.UnitReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.UnitReplace.ForeColor = System.Drawing.Color.Red;
			this.UnitReplace.Image = ((System.Drawing.Image)(resources.GetObject("UnitReplace.Image")));
			this.UnitReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.UnitReplace.Name = "UnitReplace";
			this.UnitReplace.Size = new System.Drawing.Size(57, 22);
			this.UnitReplace.Text = "切换到G";
			this.UnitReplace.Click += new System.EventHandler(this.UnitReplace_Click);
			// 
			// IsLiangPiao
			// 
			this.IsLiangPiao.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.IsLiangPiao.ForeColor = System.Drawing.Color.Red;
			this.IsLiangPiao.Image = ((System.Drawing.Image)(resources.GetObject("IsLiangPiao.Image")));
			this.IsLiangPiao.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.IsLiangPiao.Name = "IsLiangPiao";
			this.IsLiangPiao.Size = new System.Drawing.Size(48, 22);
			this.IsLiangPiao.Text = "两票制";
			this.IsLiangPiao.Click += new System.EventHandler(this.IsLiangPiao_Click);
			// 
			// SoridSort
			// 
			this.SoridSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.SoridSort.ForeColor = System.Drawing.Color.Red;
			this.SoridSort.Image = ((System.Drawing.Image)(resources.GetObject("SoridSort.Image")));
			this.SoridSort.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.SoridSort.Name = "SoridSort";
			this.SoridSort.Size = new System.Drawing.Size(108, 22);
			this.SoridSort.Text = "根据行号重新排序";
			this.SoridSort.Click += new System.EventHandler(this.SoridSort_Click);
			// 
			// UserRed
			// 
			this.UserRed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.UserRed.ForeColor = System.Drawing.Color.Red;
			this.UserRed.Image = ((System.Drawing.Image)(resources.GetObject("UserRed.Image")));
			this.UserRed.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.UserRed.Name = "UserRed";
			this.UserRed.Size = new System.Drawing.Size(72, 22);
			this.UserRed.Text = "负数票回写";
			this.UserRed.Click += new System.EventHandler(this.UserRed_Click);
			// 
			// GetHH
			// 
			this.GetHH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.GetHH.ForeColor = System.Drawing.Color.Red;
			this.GetHH.Image = ((System.Drawing.Image)(resources.GetObject("GetHH.Image")));
			this.GetHH.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.GetHH.Name = "GetHH";
			this.GetHH.Size = new System.Drawing.Size(84, 22);
			this.GetHH.Text = "获取红字行号";
			this.GetHH.Click += new System.EventHandler(this.redhh_Click);
			// 
			// txtemail
			// 
			this.txtemail.ForeColor = System.Drawing.Color.Chocolate;
			this.txtemail.Location = new System.Drawing.Point(558, 627);
			this.txtemail.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtemail.Name = "txtemail";
			this.txtemail.Size = new System.Drawing.Size(163, 25);
			this.txtemail.TabIndex = 43;
			// 
			// EmailSend
			// 
			this.EmailSend.AutoSize = true;
			this.EmailSend.ForeColor = System.Drawing.Color.Chocolate;
			this.EmailSend.Location = new System.Drawing.Point(473, 631);
			this.EmailSend.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.EmailSend.Name = "EmailSend";
			this.EmailSend.Size = new System.Drawing.Size(87, 20);
			this.EmailSend.TabIndex = 42;
			this.EmailSend.Text = "发送邮箱:";
			this.EmailSend.UseVisualStyleBackColor = true;
			// 
			// CbxFpType
			// 
			this.CbxFpType.Font = new System.Drawing.Font("华文中宋", 10F);
			this.CbxFpType.FormattingEnabled = true;
			this.CbxFpType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CbxFpType.Items.AddRange(new object[] {
			"普通发票",
			"增值税专用发票",
			"纸质普票二联",
			"纸质普票五联",
			"纸质专票"});
			this.CbxFpType.Location = new System.Drawing.Point(119, 28);
			this.CbxFpType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.CbxFpType.Name = "CbxFpType";
			this.CbxFpType.Size = new System.Drawing.Size(137, 23);
			this.CbxFpType.TabIndex = 41;
			this.CbxFpType.TextChanged += new System.EventHandler(this.CbxFpType_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(50, 35);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 16);
			this.label1.TabIndex = 40;
			this.label1.Text = "发票类型:";
			// 
			// TxtElecInvoiceNumber
			// 
			this.TxtElecInvoiceNumber.Location = new System.Drawing.Point(261, 627);
			this.TxtElecInvoiceNumber.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.TxtElecInvoiceNumber.Name = "TxtElecInvoiceNumber";
			this.TxtElecInvoiceNumber.Size = new System.Drawing.Size(201, 25);
			this.TxtElecInvoiceNumber.TabIndex = 39;
			// 
			// LabElecInvoiceNumbe
			// 
			this.LabElecInvoiceNumbe.AutoSize = true;
			this.LabElecInvoiceNumbe.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabElecInvoiceNumbe.ForeColor = System.Drawing.Color.Chocolate;
			this.LabElecInvoiceNumbe.Location = new System.Drawing.Point(167, 631);
			this.LabElecInvoiceNumbe.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabElecInvoiceNumbe.Name = "LabElecInvoiceNumbe";
			this.LabElecInvoiceNumbe.Size = new System.Drawing.Size(106, 16);
			this.LabElecInvoiceNumbe.TabIndex = 38;
			this.LabElecInvoiceNumbe.Text = "对应蓝票号码：";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.LabXhdw);
			this.panel3.Location = new System.Drawing.Point(425, 111);
			this.panel3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(30, 120);
			this.panel3.TabIndex = 23;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// LabXhdw
			// 
			this.LabXhdw.Font = new System.Drawing.Font("华文中宋", 11F);
			this.LabXhdw.ForeColor = System.Drawing.Color.Chocolate;
			this.LabXhdw.Location = new System.Drawing.Point(5, 11);
			this.LabXhdw.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabXhdw.Name = "LabXhdw";
			this.LabXhdw.Size = new System.Drawing.Size(23, 89);
			this.LabXhdw.TabIndex = 2;
			this.LabXhdw.Text = "销售方信息";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.xfyhzh);
			this.panel4.Controls.Add(this.labxfyhzh);
			this.panel4.Controls.Add(this.xfdzdh);
			this.panel4.Controls.Add(this.labxfdzdh);
			this.panel4.Controls.Add(this.LabXhdwsbh);
			this.panel4.Controls.Add(this.label6);
			this.panel4.Controls.Add(this.LabXhwmch);
			this.panel4.Controls.Add(this.label8);
			this.panel4.Location = new System.Drawing.Point(455, 111);
			this.panel4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(375, 120);
			this.panel4.TabIndex = 25;
			this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
			// 
			// xfyhzh
			// 
			this.xfyhzh.AutoSize = true;
			this.xfyhzh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.xfyhzh.Location = new System.Drawing.Point(94, 91);
			this.xfyhzh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.xfyhzh.Name = "xfyhzh";
			this.xfyhzh.Size = new System.Drawing.Size(38, 16);
			this.xfyhzh.TabIndex = 11;
			this.xfyhzh.Text = "zzsk";
			// 
			// labxfyhzh
			// 
			this.labxfyhzh.AutoSize = true;
			this.labxfyhzh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.labxfyhzh.ForeColor = System.Drawing.Color.Chocolate;
			this.labxfyhzh.Location = new System.Drawing.Point(4, 91);
			this.labxfyhzh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labxfyhzh.Name = "labxfyhzh";
			this.labxfyhzh.Size = new System.Drawing.Size(96, 16);
			this.labxfyhzh.TabIndex = 10;
			this.labxfyhzh.Text = "开户行及账号:";
			// 
			// xfdzdh
			// 
			this.xfdzdh.AutoSize = true;
			this.xfdzdh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.xfdzdh.Location = new System.Drawing.Point(94, 65);
			this.xfdzdh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.xfdzdh.Name = "xfdzdh";
			this.xfdzdh.Size = new System.Drawing.Size(38, 16);
			this.xfdzdh.TabIndex = 9;
			this.xfdzdh.Text = "zzsk";
			// 
			// labxfdzdh
			// 
			this.labxfdzdh.AutoSize = true;
			this.labxfdzdh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.labxfdzdh.ForeColor = System.Drawing.Color.Chocolate;
			this.labxfdzdh.Location = new System.Drawing.Point(4, 64);
			this.labxfdzdh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labxfdzdh.Name = "labxfdzdh";
			this.labxfdzdh.Size = new System.Drawing.Size(72, 16);
			this.labxfdzdh.TabIndex = 8;
			this.labxfdzdh.Text = "地址 电话:";
			// 
			// LabXhdwsbh
			// 
			this.LabXhdwsbh.AutoSize = true;
			this.LabXhdwsbh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabXhdwsbh.Location = new System.Drawing.Point(94, 37);
			this.LabXhdwsbh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabXhdwsbh.Name = "LabXhdwsbh";
			this.LabXhdwsbh.Size = new System.Drawing.Size(38, 16);
			this.LabXhdwsbh.TabIndex = 7;
			this.LabXhdwsbh.Text = "zzsk";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label6.ForeColor = System.Drawing.Color.Chocolate;
			this.label6.Location = new System.Drawing.Point(4, 37);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.TabIndex = 6;
			this.label6.Text = "纳税人识别号:";
			// 
			// LabXhwmch
			// 
			this.LabXhwmch.AutoSize = true;
			this.LabXhwmch.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabXhwmch.Location = new System.Drawing.Point(39, 10);
			this.LabXhwmch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabXhwmch.Name = "LabXhwmch";
			this.LabXhwmch.Size = new System.Drawing.Size(38, 16);
			this.LabXhwmch.TabIndex = 5;
			this.LabXhwmch.Text = "zzsk";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label8.ForeColor = System.Drawing.Color.Chocolate;
			this.label8.Location = new System.Drawing.Point(4, 10);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "名称:";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(5, 111);
			this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(30, 120);
			this.panel1.TabIndex = 21;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("华文中宋", 11F);
			this.label2.ForeColor = System.Drawing.Color.Chocolate;
			this.label2.Location = new System.Drawing.Point(5, 11);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 89);
			this.label2.TabIndex = 0;
			this.label2.Text = "购买方信息";
			// 
			// LabFpqqlsh
			// 
			this.LabFpqqlsh.AutoSize = true;
			this.LabFpqqlsh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabFpqqlsh.Location = new System.Drawing.Point(116, 79);
			this.LabFpqqlsh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabFpqqlsh.Name = "LabFpqqlsh";
			this.LabFpqqlsh.Size = new System.Drawing.Size(87, 16);
			this.LabFpqqlsh.TabIndex = 37;
			this.LabFpqqlsh.Text = "LabFpqqlsh";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label11.ForeColor = System.Drawing.Color.Chocolate;
			this.label11.Location = new System.Drawing.Point(50, 79);
			this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 16);
			this.label11.TabIndex = 36;
			this.label11.Text = "开票单号:";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtgfnumber);
			this.panel2.Controls.Add(this.label15);
			this.panel2.Controls.Add(this.txtgfdz);
			this.panel2.Controls.Add(this.label14);
			this.panel2.Controls.Add(this.TxtGhdwsbh);
			this.panel2.Controls.Add(this.TxtGhdwmch);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Location = new System.Drawing.Point(35, 111);
			this.panel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(390, 120);
			this.panel2.TabIndex = 22;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// txtgfnumber
			// 
			this.txtgfnumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtgfnumber.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtgfnumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtgfnumber.Location = new System.Drawing.Point(114, 91);
			this.txtgfnumber.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtgfnumber.Name = "txtgfnumber";
			this.txtgfnumber.Size = new System.Drawing.Size(253, 25);
			this.txtgfnumber.TabIndex = 9;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label15.ForeColor = System.Drawing.Color.Chocolate;
			this.label15.Location = new System.Drawing.Point(15, 94);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(96, 16);
			this.label15.TabIndex = 8;
			this.label15.Text = "开户行及账号:";
			// 
			// txtgfdz
			// 
			this.txtgfdz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtgfdz.Font = new System.Drawing.Font("华文中宋", 10F);
			this.txtgfdz.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtgfdz.Location = new System.Drawing.Point(83, 64);
			this.txtgfdz.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtgfdz.Name = "txtgfdz";
			this.txtgfdz.Size = new System.Drawing.Size(283, 25);
			this.txtgfdz.TabIndex = 7;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label14.ForeColor = System.Drawing.Color.Chocolate;
			this.label14.Location = new System.Drawing.Point(15, 67);
			this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 16);
			this.label14.TabIndex = 6;
			this.label14.Text = "地址 电话:";
			// 
			// TxtGhdwsbh
			// 
			this.TxtGhdwsbh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TxtGhdwsbh.Font = new System.Drawing.Font("华文中宋", 10F);
			this.TxtGhdwsbh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TxtGhdwsbh.Location = new System.Drawing.Point(114, 36);
			this.TxtGhdwsbh.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.TxtGhdwsbh.Name = "TxtGhdwsbh";
			this.TxtGhdwsbh.Size = new System.Drawing.Size(253, 25);
			this.TxtGhdwsbh.TabIndex = 5;
			// 
			// TxtGhdwmch
			// 
			this.TxtGhdwmch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TxtGhdwmch.Font = new System.Drawing.Font("华文中宋", 10F);
			this.TxtGhdwmch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TxtGhdwmch.Location = new System.Drawing.Point(55, 10);
			this.TxtGhdwmch.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.TxtGhdwmch.Name = "TxtGhdwmch";
			this.TxtGhdwmch.Size = new System.Drawing.Size(311, 25);
			this.TxtGhdwmch.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label5.ForeColor = System.Drawing.Color.Chocolate;
			this.label5.Location = new System.Drawing.Point(15, 39);
			this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "纳税人识别号:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label3.ForeColor = System.Drawing.Color.Chocolate;
			this.label3.Location = new System.Drawing.Point(15, 11);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "名称:";
			// 
			// BtnInvoiceIng
			// 
			this.BtnInvoiceIng.Font = new System.Drawing.Font("华文中宋", 10F);
			this.BtnInvoiceIng.Location = new System.Drawing.Point(742, 623);
			this.BtnInvoiceIng.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.BtnInvoiceIng.Name = "BtnInvoiceIng";
			this.BtnInvoiceIng.Size = new System.Drawing.Size(70, 33);
			this.BtnInvoiceIng.TabIndex = 35;
			this.BtnInvoiceIng.Text = "开票";
			this.BtnInvoiceIng.UseVisualStyleBackColor = true;
			this.BtnInvoiceIng.Click += new System.EventHandler(this.BtnInvoiceIng_Click);
			// 
			// LabClerk
			// 
			this.LabClerk.AutoSize = true;
			this.LabClerk.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabClerk.Location = new System.Drawing.Point(67, 608);
			this.LabClerk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabClerk.Name = "LabClerk";
			this.LabClerk.Size = new System.Drawing.Size(38, 16);
			this.LabClerk.TabIndex = 34;
			this.LabClerk.Text = "zzsk";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label10.ForeColor = System.Drawing.Color.Chocolate;
			this.label10.Location = new System.Drawing.Point(8, 608);
			this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 16);
			this.label10.TabIndex = 33;
			this.label10.Text = "开票人：";
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.TxtRemark);
			this.panel9.Location = new System.Drawing.Point(35, 533);
			this.panel9.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(797, 64);
			this.panel9.TabIndex = 32;
			this.panel9.Paint += new System.Windows.Forms.PaintEventHandler(this.panel9_Paint);
			// 
			// TxtRemark
			// 
			this.TxtRemark.Location = new System.Drawing.Point(3, 3);
			this.TxtRemark.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.TxtRemark.Multiline = true;
			this.TxtRemark.Name = "TxtRemark";
			this.TxtRemark.Size = new System.Drawing.Size(790, 59);
			this.TxtRemark.TabIndex = 0;
			// 
			// panel8
			// 
			this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel8.Controls.Add(this.label7);
			this.panel8.Location = new System.Drawing.Point(5, 533);
			this.panel8.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(33, 80);
			this.panel8.TabIndex = 31;
			this.panel8.Paint += new System.Windows.Forms.PaintEventHandler(this.panel8_Paint);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("华文中宋", 11F);
			this.label7.ForeColor = System.Drawing.Color.Chocolate;
			this.label7.Location = new System.Drawing.Point(3, 13);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(23, 39);
			this.label7.TabIndex = 1;
			this.label7.Text = "备注";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.LabTax);
			this.panel7.Controls.Add(this.LabTax111);
			this.panel7.Controls.Add(this.LabAmount);
			this.panel7.Controls.Add(this.LabTaxAmount);
			this.panel7.Controls.Add(this.label12);
			this.panel7.Controls.Add(this.label9);
			this.panel7.Location = new System.Drawing.Point(169, 501);
			this.panel7.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(661, 32);
			this.panel7.TabIndex = 30;
			this.panel7.Paint += new System.Windows.Forms.PaintEventHandler(this.panel7_Paint);
			// 
			// LabTax
			// 
			this.LabTax.AutoSize = true;
			this.LabTax.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabTax.Location = new System.Drawing.Point(239, 9);
			this.LabTax.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabTax.Name = "LabTax";
			this.LabTax.Size = new System.Drawing.Size(22, 16);
			this.LabTax.TabIndex = 11;
			this.LabTax.Text = "￥";
			// 
			// LabTax111
			// 
			this.LabTax111.AutoSize = true;
			this.LabTax111.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabTax111.ForeColor = System.Drawing.Color.Chocolate;
			this.LabTax111.Location = new System.Drawing.Point(204, 9);
			this.LabTax111.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabTax111.Name = "LabTax111";
			this.LabTax111.Size = new System.Drawing.Size(40, 16);
			this.LabTax111.TabIndex = 10;
			this.LabTax111.Text = "税额:";
			// 
			// LabAmount
			// 
			this.LabAmount.AutoSize = true;
			this.LabAmount.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabAmount.Location = new System.Drawing.Point(59, 9);
			this.LabAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabAmount.Name = "LabAmount";
			this.LabAmount.Size = new System.Drawing.Size(22, 16);
			this.LabAmount.TabIndex = 9;
			this.LabAmount.Text = "￥";
			// 
			// LabTaxAmount
			// 
			this.LabTaxAmount.AutoSize = true;
			this.LabTaxAmount.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabTaxAmount.Location = new System.Drawing.Point(442, 9);
			this.LabTaxAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabTaxAmount.Name = "LabTaxAmount";
			this.LabTaxAmount.Size = new System.Drawing.Size(22, 16);
			this.LabTaxAmount.TabIndex = 7;
			this.LabTaxAmount.Text = "￥";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label12.ForeColor = System.Drawing.Color.Chocolate;
			this.label12.Location = new System.Drawing.Point(19, 9);
			this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(40, 16);
			this.label12.TabIndex = 8;
			this.label12.Text = "金额:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label9.ForeColor = System.Drawing.Color.Chocolate;
			this.label9.Location = new System.Drawing.Point(376, 9);
			this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "含税金额:";
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label4);
			this.panel6.Location = new System.Drawing.Point(5, 501);
			this.panel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(165, 32);
			this.panel6.TabIndex = 29;
			this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("华文中宋", 10F);
			this.label4.ForeColor = System.Drawing.Color.Chocolate;
			this.label4.Location = new System.Drawing.Point(53, 9);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "合计：";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.DgvDataList);
			this.panel5.Location = new System.Drawing.Point(5, 229);
			this.panel5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(827, 272);
			this.panel5.TabIndex = 28;
			this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
			// 
			// DgvDataList
			// 
			this.DgvDataList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.DgvDataList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.DgvDataList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			this.DgvDataList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.DGVSORTID,
			this.DGVHH,
			this.DGVFPHXZ,
			this.DgvcFpqqlsh,
			this.DgvcGoodsName,
			this.DgvcGoodsSpec,
			this.DgvcUnit,
			this.DgvcNum,
			this.DgvcPrice,
			this.DgvcAmount,
			this.DgvcRate,
			this.DgvcTax});
			this.DgvDataList.Location = new System.Drawing.Point(2, 3);
			this.DgvDataList.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.DgvDataList.Name = "DgvDataList";
			this.DgvDataList.RowHeadersWidth = 62;
			this.DgvDataList.RowTemplate.Height = 27;
			this.DgvDataList.Size = new System.Drawing.Size(820, 267);
			this.DgvDataList.TabIndex = 0;
			this.DgvDataList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DgvDataList_CellBeginEdit);
			this.DgvDataList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellEndEdit);
			this.DgvDataList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataList_CellMouseDown);
			this.DgvDataList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellValueChanged);
			this.DgvDataList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvDataList_RowPostPaint);
			// 
			// DGVSORTID
			// 
			this.DGVSORTID.DataPropertyName = "SORTID";
			this.DGVSORTID.HeaderText = "行号";
			this.DGVSORTID.MinimumWidth = 8;
			this.DGVSORTID.Name = "DGVSORTID";
			this.DGVSORTID.Visible = false;
			// 
			// DGVHH
			// 
			this.DGVHH.DataPropertyName = "HH";
			this.DGVHH.HeaderText = "行号";
			this.DGVHH.Name = "DGVHH";
			// 
			// DGVFPHXZ
			// 
			this.DGVFPHXZ.DataPropertyName = "fphxz";
			this.DGVFPHXZ.HeaderText = "发票行性质";
			this.DGVFPHXZ.MinimumWidth = 8;
			this.DGVFPHXZ.Name = "DGVFPHXZ";
			// 
			// DgvcFpqqlsh
			// 
			this.DgvcFpqqlsh.DataPropertyName = "Fpqqlsh";
			this.DgvcFpqqlsh.HeaderText = "开票流水号";
			this.DgvcFpqqlsh.MinimumWidth = 8;
			this.DgvcFpqqlsh.Name = "DgvcFpqqlsh";
			this.DgvcFpqqlsh.ReadOnly = true;
			this.DgvcFpqqlsh.Visible = false;
			// 
			// DgvcGoodsName
			// 
			this.DgvcGoodsName.DataPropertyName = "GoodsName";
			this.DgvcGoodsName.HeaderText = "项目名称";
			this.DgvcGoodsName.MinimumWidth = 8;
			this.DgvcGoodsName.Name = "DgvcGoodsName";
			// 
			// DgvcGoodsSpec
			// 
			this.DgvcGoodsSpec.DataPropertyName = "GoodsSpec";
			this.DgvcGoodsSpec.HeaderText = "规格型号";
			this.DgvcGoodsSpec.MinimumWidth = 8;
			this.DgvcGoodsSpec.Name = "DgvcGoodsSpec";
			// 
			// DgvcUnit
			// 
			this.DgvcUnit.DataPropertyName = "Unit";
			this.DgvcUnit.HeaderText = "单位";
			this.DgvcUnit.MinimumWidth = 8;
			this.DgvcUnit.Name = "DgvcUnit";
			// 
			// DgvcNum
			// 
			this.DgvcNum.DataPropertyName = "Num";
			this.DgvcNum.HeaderText = "数量";
			this.DgvcNum.MinimumWidth = 8;
			this.DgvcNum.Name = "DgvcNum";
			// 
			// DgvcPrice
			// 
			this.DgvcPrice.DataPropertyName = "Price";
			this.DgvcPrice.HeaderText = "单价";
			this.DgvcPrice.MinimumWidth = 8;
			this.DgvcPrice.Name = "DgvcPrice";
			// 
			// DgvcAmount
			// 
			this.DgvcAmount.DataPropertyName = "Amount";
			this.DgvcAmount.HeaderText = "金额";
			this.DgvcAmount.MinimumWidth = 8;
			this.DgvcAmount.Name = "DgvcAmount";
			this.DgvcAmount.ReadOnly = true;
			// 
			// DgvcRate
			// 
			this.DgvcRate.DataPropertyName = "Rate";
			this.DgvcRate.HeaderText = "税率";
			this.DgvcRate.MinimumWidth = 8;
			this.DgvcRate.Name = "DgvcRate";
			this.DgvcRate.ReadOnly = true;
			// 
			// DgvcTax
			// 
			this.DgvcTax.DataPropertyName = "Tax";
			this.DgvcTax.HeaderText = "税额";
			this.DgvcTax.MinimumWidth = 8;
			this.DgvcTax.Name = "DgvcTax";
			this.DgvcTax.ReadOnly = true;
			// 
			// LabDateTime
			// 
			this.LabDateTime.AutoSize = true;
			this.LabDateTime.Font = new System.Drawing.Font("华文中宋", 10F);
			this.LabDateTime.ForeColor = System.Drawing.Color.Black;
			this.LabDateTime.Location = new System.Drawing.Point(701, 79);
			this.LabDateTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabDateTime.Name = "LabDateTime";
			this.LabDateTime.Size = new System.Drawing.Size(92, 16);
			this.LabDateTime.TabIndex = 27;
			this.LabDateTime.Text = "2023-07-05";
			// 
			// LabKpDate
			// 
			this.LabKpDate.AutoSize = true;
			this.LabKpDate.Font = new System.Drawing.Font("华文中宋", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.LabKpDate.ForeColor = System.Drawing.Color.Chocolate;
			this.LabKpDate.Location = new System.Drawing.Point(622, 77);
			this.LabKpDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabKpDate.Name = "LabKpDate";
			this.LabKpDate.Size = new System.Drawing.Size(89, 19);
			this.LabKpDate.TabIndex = 26;
			this.LabKpDate.Text = "开票日期：";
			// 
			// LabFpType
			// 
			this.LabFpType.AutoSize = true;
			this.LabFpType.Font = new System.Drawing.Font("华文中宋", 14F);
			this.LabFpType.ForeColor = System.Drawing.Color.Chocolate;
			this.LabFpType.Location = new System.Drawing.Point(290, 33);
			this.LabFpType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabFpType.Name = "LabFpType";
			this.LabFpType.Size = new System.Drawing.Size(200, 21);
			this.LabFpType.TabIndex = 24;
			this.LabFpType.Text = "电子发票（普通发票）";
			// 
			// GridViewContextMenuStrip
			// 
			this.GridViewContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.GridViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.BtnAddGoods,
			this.BtnDltGoods,
			this.选中行金额001ToolStripMenuItem});
			this.GridViewContextMenuStrip.Name = "GridViewcontextMenuStrip";
			this.GridViewContextMenuStrip.Size = new System.Drawing.Size(161, 70);
			// 
			// BtnAddGoods
			// 
			this.BtnAddGoods.Name = "BtnAddGoods";
			this.BtnAddGoods.Size = new System.Drawing.Size(160, 22);
			this.BtnAddGoods.Text = "添加商品";
			this.BtnAddGoods.Click += new System.EventHandler(this.BtnAddGoods_Click);
			// 
			// BtnDltGoods
			// 
			this.BtnDltGoods.Name = "BtnDltGoods";
			this.BtnDltGoods.Size = new System.Drawing.Size(160, 22);
			this.BtnDltGoods.Text = "删除商品";
			this.BtnDltGoods.Click += new System.EventHandler(this.BtnDltGoods_Click);
			// 
			// 选中行金额001ToolStripMenuItem
			// 
			this.选中行金额001ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.金额001税额001ToolStripMenuItem,
			this.金额001税额001ToolStripMenuItem1});
			this.选中行金额001ToolStripMenuItem.Name = "选中行金额001ToolStripMenuItem";
			this.选中行金额001ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.选中行金额001ToolStripMenuItem.Text = "选中行金额微调";
			// 
			// 金额001税额001ToolStripMenuItem
			// 
			this.金额001税额001ToolStripMenuItem.Name = "金额001税额001ToolStripMenuItem";
			this.金额001税额001ToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.金额001税额001ToolStripMenuItem.Text = "金额+0.01，税额-0.01";
			this.金额001税额001ToolStripMenuItem.Click += new System.EventHandler(this.金额Add);
			// 
			// 金额001税额001ToolStripMenuItem1
			// 
			this.金额001税额001ToolStripMenuItem1.Name = "金额001税额001ToolStripMenuItem1";
			this.金额001税额001ToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
			this.金额001税额001ToolStripMenuItem1.Text = "金额-0.01，税额+0.01";
			this.金额001税额001ToolStripMenuItem1.Click += new System.EventHandler(this.税额Add);
			// 
			// FrmOrderInvoicing2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ClientSize = new System.Drawing.Size(838, 705);
			this.Controls.Add(this.MainPlane);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.Name = "FrmOrderInvoicing2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "发票开具";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrderInvoicing_FormClosing);
			this.Load += new System.EventHandler(this.FrmOrderInvoicing_Load);
			this.MainPlane.ResumeLayout(false);
			this.MainPlane.PerformLayout();
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel9.ResumeLayout(false);
			this.panel9.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DgvDataList)).EndInit();
			this.GridViewContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel MainPlane;
		private System.Windows.Forms.ComboBox CbxFpType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TxtElecInvoiceNumber;
		private System.Windows.Forms.Label LabElecInvoiceNumbe;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label LabXhdw;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label LabXhdwsbh;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label LabXhwmch;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label LabFpqqlsh;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox TxtGhdwsbh;
		private System.Windows.Forms.TextBox TxtGhdwmch;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button BtnInvoiceIng;
		private System.Windows.Forms.Label LabClerk;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.TextBox TxtRemark;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label LabTax;
		private System.Windows.Forms.Label LabTax111;
		private System.Windows.Forms.Label LabAmount;
		private System.Windows.Forms.Label LabTaxAmount;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.DataGridView DgvDataList;
		private System.Windows.Forms.Label LabDateTime;
		private System.Windows.Forms.Label LabKpDate;
		private System.Windows.Forms.Label LabFpType;
		private System.Windows.Forms.ContextMenuStrip GridViewContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem BtnAddGoods;
		private System.Windows.Forms.CheckBox EmailSend;
		private System.Windows.Forms.ToolStripMenuItem BtnDltGoods;
		private System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel lbMessage;
		private System.Windows.Forms.ToolStripButton TBtnAddGoods;
		private System.Windows.Forms.ToolStripButton TBtnRefreshData;
		private System.Windows.Forms.Label txtInvoice;
		private System.Windows.Forms.Label LabInvoice;
		private System.Windows.Forms.Label txtCode;
		private System.Windows.Forms.Label LabCode;
		private System.Windows.Forms.TextBox txtgfnumber;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtgfdz;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cbxChtype;
		private System.Windows.Forms.Label txtcylx;
		private System.Windows.Forms.ToolStripButton MergeDetails;
		private System.Windows.Forms.ToolStripButton PIhaoHB;
		private System.Windows.Forms.ToolStripButton DaZhe;
		private System.Windows.Forms.Label xfyhzh;
		private System.Windows.Forms.Label labxfyhzh;
		private System.Windows.Forms.Label xfdzdh;
		private System.Windows.Forms.Label labxfdzdh;
		private System.Windows.Forms.ToolStripButton UnitReplace;
		private System.Windows.Forms.ToolStripButton IsLiangPiao;
		private System.Windows.Forms.Label txtfhr;
		private System.Windows.Forms.Label txtskr;
		private System.Windows.Forms.TextBox labfhr;
		private System.Windows.Forms.TextBox labskr;
		private System.Windows.Forms.TextBox txtemail;
		private System.Windows.Forms.ToolStripButton SoridSort;
		private System.Windows.Forms.ToolStripButton UserRed;
		private System.Windows.Forms.TextBox textPhone;
		private System.Windows.Forms.CheckBox PhoneSend;
		private System.Windows.Forms.TextBox lpdm;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ToolStripMenuItem 选中行金额001ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 金额001税额001ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 金额001税额001ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton GetHH;
		private System.Windows.Forms.DataGridViewTextBoxColumn DGVSORTID;
		private System.Windows.Forms.DataGridViewTextBoxColumn DGVHH;
		private System.Windows.Forms.DataGridViewTextBoxColumn DGVFPHXZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcFpqqlsh;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodsName;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcGoodsSpec;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcNum;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcPrice;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcAmount;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcRate;
		private System.Windows.Forms.DataGridViewTextBoxColumn DgvcTax;
	}
}
