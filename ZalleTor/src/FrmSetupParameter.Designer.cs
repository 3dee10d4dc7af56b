namespace ZalleTor
{
    partial class FrmSetupParameter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetupParameter));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TpgEnterpriseSetup = new System.Windows.Forms.TabPage();
            this.TxtAccount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtTelPhone = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TxtAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtTaxNum = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtTaxName = new System.Windows.Forms.TextBox();
            this.lbPrintType = new System.Windows.Forms.Label();
            this.TpgInvoiceSetup = new System.Windows.Forms.TabPage();
            this.sljy = new System.Windows.Forms.CheckBox();
            this.cbxzrShownum = new System.Windows.Forms.CheckBox();
            this.AutoGetRedHH = new System.Windows.Forms.CheckBox();
            this.ckhztb = new System.Windows.Forms.CheckBox();
            this.txtSHR = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbSendPhone = new System.Windows.Forms.CheckBox();
            this.TxtClerk = new System.Windows.Forms.TextBox();
            this.cbxSendCloud = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbxgfdz = new System.Windows.Forms.CheckBox();
            this.txtFHR = new System.Windows.Forms.TextBox();
            this.cbxxsfdz = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cbxgfzh = new System.Windows.Forms.CheckBox();
            this.RedLJ = new System.Windows.Forms.CheckBox();
            this.NOHB = new System.Windows.Forms.CheckBox();
            this.numBs = new System.Windows.Forms.NumericUpDown();
            this.LabBS = new System.Windows.Forms.Label();
            this.DLXDJBTPHHB = new System.Windows.Forms.CheckBox();
            this.checkTax = new System.Windows.Forms.CheckBox();
            this.tdwhb = new System.Windows.Forms.CheckBox();
            this.IsbZkhdx = new System.Windows.Forms.CheckBox();
            this.cfbzkh = new System.Windows.Forms.CheckBox();
            this.IsMerge = new System.Windows.Forms.CheckBox();
            this.textqd = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.zpxe = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CbxGoodsRatePolicy = new System.Windows.Forms.CheckBox();
            this.BoxAuto = new System.Windows.Forms.CheckBox();
            this.BoxManual = new System.Windows.Forms.CheckBox();
            this.CbxIsOrderGoodsCd = new System.Windows.Forms.CheckBox();
            this.SendEmail = new System.Windows.Forms.CheckBox();
            this.CbxIsZkhHb = new System.Windows.Forms.CheckBox();
            this.LoginStauts = new System.Windows.Forms.CheckBox();
            this.PiHaoHeBing = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.CbxRemarkAddCode = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TxtServerPath = new System.Windows.Forms.TextBox();
            this.CbxFileUploadServer = new System.Windows.Forms.CheckBox();
            this.cbxxsfzh = new System.Windows.Forms.CheckBox();
            this.CbxIsDifferentRateCd = new System.Windows.Forms.CheckBox();
            this.CbxOrderdoubleSelection = new System.Windows.Forms.CheckBox();
            this.CbxIsHbRemark = new System.Windows.Forms.CheckBox();
            this.CbxNoTaxNumber = new System.Windows.Forms.CheckBox();
            this.CbxIsDifferentRate = new System.Windows.Forms.CheckBox();
            this.TxtExtensionNum = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TxtMachineCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.DownloadFlog = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.callback = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.CbxApiType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.TxtToken = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TxtAppSecret = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TxtRequestPath = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TxtAppKey = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.PrintSetting = new System.Windows.Forms.TabPage();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbxsmdy = new System.Windows.Forms.CheckBox();
            this.BYFA = new System.Windows.Forms.CheckBox();
            this.FamilyList = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.AutoPrintZP = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.PYZQY = new System.Windows.Forms.CheckBox();
            this.ToRight = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.ToLeft = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.ToDown = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.ToUp = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.IsLandscape = new System.Windows.Forms.CheckBox();
            this.PrintNum = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.SizeChecked = new System.Windows.Forms.CheckBox();
            this.SizeList = new System.Windows.Forms.ComboBox();
            this.Sizetext = new System.Windows.Forms.Label();
            this.CbxPrinterName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.UserEmail = new System.Windows.Forms.CheckBox();
            this.EmailType = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.EmailCode = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.Email = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.ConnectionString = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.textSqlType = new System.Windows.Forms.TextBox();
            this.lableType = new System.Windows.Forms.Label();
            this.textSqlStr = new System.Windows.Forms.TextBox();
            this.labelStr = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.Tip = new System.Windows.Forms.ToolTip(this.components);
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtBankNumber = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.TpgEnterpriseSetup.SuspendLayout();
            this.TpgInvoiceSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBs)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.PrintSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToUp)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.ConnectionString.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TpgEnterpriseSetup);
            this.tabControl1.Controls.Add(this.TpgInvoiceSetup);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.PrintSetting);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.ConnectionString);
            this.tabControl1.Font = new System.Drawing.Font("宋体", 10F);
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(608, 523);
            this.tabControl1.TabIndex = 0;
            // 
            // TpgEnterpriseSetup
            // 
            this.TpgEnterpriseSetup.Controls.Add(this.txtBankNumber);
            this.TpgEnterpriseSetup.Controls.Add(this.label32);
            this.TpgEnterpriseSetup.Controls.Add(this.txtBankName);
            this.TpgEnterpriseSetup.Controls.Add(this.label31);
            this.TpgEnterpriseSetup.Controls.Add(this.TxtAccount);
            this.TpgEnterpriseSetup.Controls.Add(this.label4);
            this.TpgEnterpriseSetup.Controls.Add(this.TxtTelPhone);
            this.TpgEnterpriseSetup.Controls.Add(this.label3);
            this.TpgEnterpriseSetup.Controls.Add(this.TxtAddress);
            this.TpgEnterpriseSetup.Controls.Add(this.label2);
            this.TpgEnterpriseSetup.Controls.Add(this.TxtTaxNum);
            this.TpgEnterpriseSetup.Controls.Add(this.label1);
            this.TpgEnterpriseSetup.Controls.Add(this.TxtTaxName);
            this.TpgEnterpriseSetup.Controls.Add(this.lbPrintType);
            this.TpgEnterpriseSetup.Location = new System.Drawing.Point(4, 27);
            this.TpgEnterpriseSetup.Name = "TpgEnterpriseSetup";
            this.TpgEnterpriseSetup.Padding = new System.Windows.Forms.Padding(3);
            this.TpgEnterpriseSetup.Size = new System.Drawing.Size(600, 492);
            this.TpgEnterpriseSetup.TabIndex = 1;
            this.TpgEnterpriseSetup.Text = "企业设置";
            this.TpgEnterpriseSetup.UseVisualStyleBackColor = true;
            // 
            // TxtAccount
            // 
            this.TxtAccount.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtAccount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtAccount.Location = new System.Drawing.Point(137, 417);
            this.TxtAccount.Name = "TxtAccount";
            this.TxtAccount.Size = new System.Drawing.Size(423, 27);
            this.TxtAccount.TabIndex = 59;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("黑体", 10F);
            this.label4.Location = new System.Drawing.Point(-3, 427);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 17);
            this.label4.TabIndex = 58;
            this.label4.Text = "银行名称和账号：";
            // 
            // TxtTelPhone
            // 
            this.TxtTelPhone.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtTelPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtTelPhone.Location = new System.Drawing.Point(137, 248);
            this.TxtTelPhone.Name = "TxtTelPhone";
            this.TxtTelPhone.Size = new System.Drawing.Size(423, 27);
            this.TxtTelPhone.TabIndex = 57;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("黑体", 10F);
            this.label3.Location = new System.Drawing.Point(44, 252);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 17);
            this.label3.TabIndex = 56;
            this.label3.Text = "电话：";
            // 
            // TxtAddress
            // 
            this.TxtAddress.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtAddress.Location = new System.Drawing.Point(137, 182);
            this.TxtAddress.Name = "TxtAddress";
            this.TxtAddress.Size = new System.Drawing.Size(423, 27);
            this.TxtAddress.TabIndex = 55;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("黑体", 10F);
            this.label2.Location = new System.Drawing.Point(44, 183);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 17);
            this.label2.TabIndex = 54;
            this.label2.Text = "地址：";
            // 
            // TxtTaxNum
            // 
            this.TxtTaxNum.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtTaxNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtTaxNum.Location = new System.Drawing.Point(137, 113);
            this.TxtTaxNum.Name = "TxtTaxNum";
            this.TxtTaxNum.Size = new System.Drawing.Size(423, 27);
            this.TxtTaxNum.TabIndex = 53;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 10F);
            this.label1.Location = new System.Drawing.Point(44, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 17);
            this.label1.TabIndex = 52;
            this.label1.Text = "税号：";
            // 
            // TxtTaxName
            // 
            this.TxtTaxName.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtTaxName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtTaxName.Location = new System.Drawing.Point(137, 45);
            this.TxtTaxName.Name = "TxtTaxName";
            this.TxtTaxName.Size = new System.Drawing.Size(423, 27);
            this.TxtTaxName.TabIndex = 51;
            // 
            // lbPrintType
            // 
            this.lbPrintType.AutoSize = true;
            this.lbPrintType.Font = new System.Drawing.Font("黑体", 10F);
            this.lbPrintType.Location = new System.Drawing.Point(44, 48);
            this.lbPrintType.Name = "lbPrintType";
            this.lbPrintType.Size = new System.Drawing.Size(98, 17);
            this.lbPrintType.TabIndex = 50;
            this.lbPrintType.Text = "企业名称：";
            // 
            // TpgInvoiceSetup
            // 
            this.TpgInvoiceSetup.Controls.Add(this.sljy);
            this.TpgInvoiceSetup.Controls.Add(this.cbxzrShownum);
            this.TpgInvoiceSetup.Controls.Add(this.AutoGetRedHH);
            this.TpgInvoiceSetup.Controls.Add(this.ckhztb);
            this.TpgInvoiceSetup.Controls.Add(this.txtSHR);
            this.TpgInvoiceSetup.Controls.Add(this.label5);
            this.TpgInvoiceSetup.Controls.Add(this.cbSendPhone);
            this.TpgInvoiceSetup.Controls.Add(this.TxtClerk);
            this.TpgInvoiceSetup.Controls.Add(this.cbxSendCloud);
            this.TpgInvoiceSetup.Controls.Add(this.label21);
            this.TpgInvoiceSetup.Controls.Add(this.cbxgfdz);
            this.TpgInvoiceSetup.Controls.Add(this.txtFHR);
            this.TpgInvoiceSetup.Controls.Add(this.cbxxsfdz);
            this.TpgInvoiceSetup.Controls.Add(this.label22);
            this.TpgInvoiceSetup.Controls.Add(this.cbxgfzh);
            this.TpgInvoiceSetup.Controls.Add(this.RedLJ);
            this.TpgInvoiceSetup.Controls.Add(this.NOHB);
            this.TpgInvoiceSetup.Controls.Add(this.numBs);
            this.TpgInvoiceSetup.Controls.Add(this.LabBS);
            this.TpgInvoiceSetup.Controls.Add(this.DLXDJBTPHHB);
            this.TpgInvoiceSetup.Controls.Add(this.checkTax);
            this.TpgInvoiceSetup.Controls.Add(this.tdwhb);
            this.TpgInvoiceSetup.Controls.Add(this.IsbZkhdx);
            this.TpgInvoiceSetup.Controls.Add(this.cfbzkh);
            this.TpgInvoiceSetup.Controls.Add(this.IsMerge);
            this.TpgInvoiceSetup.Controls.Add(this.textqd);
            this.TpgInvoiceSetup.Controls.Add(this.label17);
            this.TpgInvoiceSetup.Controls.Add(this.zpxe);
            this.TpgInvoiceSetup.Controls.Add(this.label15);
            this.TpgInvoiceSetup.Controls.Add(this.CbxGoodsRatePolicy);
            this.TpgInvoiceSetup.Controls.Add(this.BoxAuto);
            this.TpgInvoiceSetup.Controls.Add(this.BoxManual);
            this.TpgInvoiceSetup.Controls.Add(this.CbxIsOrderGoodsCd);
            this.TpgInvoiceSetup.Controls.Add(this.SendEmail);
            this.TpgInvoiceSetup.Controls.Add(this.CbxIsZkhHb);
            this.TpgInvoiceSetup.Controls.Add(this.LoginStauts);
            this.TpgInvoiceSetup.Controls.Add(this.PiHaoHeBing);
            this.TpgInvoiceSetup.Controls.Add(this.button1);
            this.TpgInvoiceSetup.Controls.Add(this.CbxRemarkAddCode);
            this.TpgInvoiceSetup.Controls.Add(this.label14);
            this.TpgInvoiceSetup.Controls.Add(this.TxtServerPath);
            this.TpgInvoiceSetup.Controls.Add(this.CbxFileUploadServer);
            this.TpgInvoiceSetup.Controls.Add(this.cbxxsfzh);
            this.TpgInvoiceSetup.Controls.Add(this.CbxIsDifferentRateCd);
            this.TpgInvoiceSetup.Controls.Add(this.CbxOrderdoubleSelection);
            this.TpgInvoiceSetup.Controls.Add(this.CbxIsHbRemark);
            this.TpgInvoiceSetup.Controls.Add(this.CbxNoTaxNumber);
            this.TpgInvoiceSetup.Controls.Add(this.CbxIsDifferentRate);
            this.TpgInvoiceSetup.Controls.Add(this.TxtExtensionNum);
            this.TpgInvoiceSetup.Controls.Add(this.label7);
            this.TpgInvoiceSetup.Controls.Add(this.TxtMachineCode);
            this.TpgInvoiceSetup.Controls.Add(this.label6);
            this.TpgInvoiceSetup.Font = new System.Drawing.Font("黑体", 10F);
            this.TpgInvoiceSetup.Location = new System.Drawing.Point(4, 27);
            this.TpgInvoiceSetup.Name = "TpgInvoiceSetup";
            this.TpgInvoiceSetup.Size = new System.Drawing.Size(600, 492);
            this.TpgInvoiceSetup.TabIndex = 2;
            this.TpgInvoiceSetup.Text = "开票设置";
            // 
            // sljy
            // 
            this.sljy.AutoSize = true;
            this.sljy.Font = new System.Drawing.Font("黑体", 10F);
            this.sljy.Location = new System.Drawing.Point(197, 463);
            this.sljy.Name = "sljy";
            this.sljy.Size = new System.Drawing.Size(102, 21);
            this.sljy.TabIndex = 153;
            this.sljy.Text = "税率校验";
            this.sljy.UseVisualStyleBackColor = true;
            // 
            // cbxzrShownum
            // 
            this.cbxzrShownum.AutoSize = true;
            this.cbxzrShownum.Font = new System.Drawing.Font("黑体", 10F);
            this.cbxzrShownum.Location = new System.Drawing.Point(386, 463);
            this.cbxzrShownum.Name = "cbxzrShownum";
            this.cbxzrShownum.Size = new System.Drawing.Size(138, 21);
            this.cbxzrShownum.TabIndex = 152;
            this.cbxzrShownum.Text = "折让显示数量";
            this.cbxzrShownum.UseVisualStyleBackColor = true;
            // 
            // AutoGetRedHH
            // 
            this.AutoGetRedHH.AutoSize = true;
            this.AutoGetRedHH.Font = new System.Drawing.Font("黑体", 10F);
            this.AutoGetRedHH.Location = new System.Drawing.Point(384, 402);
            this.AutoGetRedHH.Name = "AutoGetRedHH";
            this.AutoGetRedHH.Size = new System.Drawing.Size(174, 21);
            this.AutoGetRedHH.TabIndex = 151;
            this.AutoGetRedHH.Text = "红字自动获取行号";
            this.AutoGetRedHH.UseVisualStyleBackColor = true;
            // 
            // ckhztb
            // 
            this.ckhztb.AutoSize = true;
            this.ckhztb.Font = new System.Drawing.Font("黑体", 10F);
            this.ckhztb.Location = new System.Drawing.Point(386, 373);
            this.ckhztb.Name = "ckhztb";
            this.ckhztb.Size = new System.Drawing.Size(138, 21);
            this.ckhztb.TabIndex = 150;
            this.ckhztb.Text = "红字自动同步";
            this.Tip.SetToolTip(this.ckhztb, "开具负数红字时自动同步，影响开票速度时关闭");
            this.ckhztb.UseVisualStyleBackColor = true;
            // 
            // txtSHR
            // 
            this.txtSHR.Font = new System.Drawing.Font("宋体", 10F);
            this.txtSHR.Location = new System.Drawing.Point(482, 427);
            this.txtSHR.Name = "txtSHR";
            this.txtSHR.Size = new System.Drawing.Size(86, 27);
            this.txtSHR.TabIndex = 137;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label5.Location = new System.Drawing.Point(13, 435);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 52;
            this.label5.Text = "开票人：";
            // 
            // cbSendPhone
            // 
            this.cbSendPhone.AutoSize = true;
            this.cbSendPhone.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbSendPhone.Location = new System.Drawing.Point(387, 230);
            this.cbSendPhone.Name = "cbSendPhone";
            this.cbSendPhone.Size = new System.Drawing.Size(133, 24);
            this.cbSendPhone.TabIndex = 149;
            this.cbSendPhone.Tag = "";
            this.cbSendPhone.Text = "是否发送短信";
            this.cbSendPhone.UseVisualStyleBackColor = true;
            // 
            // TxtClerk
            // 
            this.TxtClerk.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtClerk.Location = new System.Drawing.Point(100, 427);
            this.TxtClerk.Name = "TxtClerk";
            this.TxtClerk.Size = new System.Drawing.Size(93, 27);
            this.TxtClerk.TabIndex = 53;
            // 
            // cbxSendCloud
            // 
            this.cbxSendCloud.AutoSize = true;
            this.cbxSendCloud.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxSendCloud.Location = new System.Drawing.Point(389, 42);
            this.cbxSendCloud.Name = "cbxSendCloud";
            this.cbxSendCloud.Size = new System.Drawing.Size(184, 24);
            this.cbxSendCloud.TabIndex = 148;
            this.cbxSendCloud.Tag = "";
            this.cbxSendCloud.Text = "开票上传自定义平台";
            this.Tip.SetToolTip(this.cbxSendCloud, "该功能需配合其他程序使用");
            this.cbxSendCloud.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label21.Location = new System.Drawing.Point(205, 435);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 20);
            this.label21.TabIndex = 134;
            this.label21.Text = "复核人：";
            // 
            // cbxgfdz
            // 
            this.cbxgfdz.AutoSize = true;
            this.cbxgfdz.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxgfdz.Location = new System.Drawing.Point(197, 402);
            this.cbxgfdz.Name = "cbxgfdz";
            this.cbxgfdz.Size = new System.Drawing.Size(167, 24);
            this.cbxgfdz.TabIndex = 147;
            this.cbxgfdz.Text = "备注显示购方地址";
            this.Tip.SetToolTip(this.cbxgfdz, "在备注中显示购方地址");
            this.cbxgfdz.UseVisualStyleBackColor = true;
            // 
            // txtFHR
            // 
            this.txtFHR.Font = new System.Drawing.Font("宋体", 10F);
            this.txtFHR.Location = new System.Drawing.Point(288, 427);
            this.txtFHR.Name = "txtFHR";
            this.txtFHR.Size = new System.Drawing.Size(93, 27);
            this.txtFHR.TabIndex = 135;
            // 
            // cbxxsfdz
            // 
            this.cbxxsfdz.AutoSize = true;
            this.cbxxsfdz.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxxsfdz.Location = new System.Drawing.Point(16, 402);
            this.cbxxsfdz.Name = "cbxxsfdz";
            this.cbxxsfdz.Size = new System.Drawing.Size(167, 24);
            this.cbxxsfdz.TabIndex = 146;
            this.cbxxsfdz.Text = "备注显示销方地址";
            this.Tip.SetToolTip(this.cbxxsfdz, "在备注中显示销方地址");
            this.cbxxsfdz.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label22.Location = new System.Drawing.Point(392, 435);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 20);
            this.label22.TabIndex = 136;
            this.label22.Text = "收款人：";
            // 
            // cbxgfzh
            // 
            this.cbxgfzh.AutoSize = true;
            this.cbxgfzh.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxgfzh.Location = new System.Drawing.Point(199, 373);
            this.cbxgfzh.Name = "cbxgfzh";
            this.cbxgfzh.Size = new System.Drawing.Size(167, 24);
            this.cbxgfzh.TabIndex = 145;
            this.cbxgfzh.Text = "备注显示购方账号";
            this.Tip.SetToolTip(this.cbxgfzh, "在备注中显示购方银行账户");
            this.cbxgfzh.UseVisualStyleBackColor = true;
            // 
            // RedLJ
            // 
            this.RedLJ.AutoSize = true;
            this.RedLJ.Font = new System.Drawing.Font("黑体", 10F);
            this.RedLJ.Location = new System.Drawing.Point(259, 348);
            this.RedLJ.Name = "RedLJ";
            this.RedLJ.Size = new System.Drawing.Size(102, 21);
            this.RedLJ.TabIndex = 144;
            this.RedLJ.Text = "红冲校验";
            this.Tip.SetToolTip(this.RedLJ, "勾选对红冲校验");
            this.RedLJ.UseVisualStyleBackColor = true;
            // 
            // NOHB
            // 
            this.NOHB.AutoSize = true;
            this.NOHB.Font = new System.Drawing.Font("黑体", 10F);
            this.NOHB.Location = new System.Drawing.Point(386, 348);
            this.NOHB.Name = "NOHB";
            this.NOHB.Size = new System.Drawing.Size(120, 21);
            this.NOHB.TabIndex = 143;
            this.NOHB.Text = "强制不合并";
            this.Tip.SetToolTip(this.NOHB, "直接所有的明细都不会合并到一起");
            this.NOHB.UseVisualStyleBackColor = true;
            // 
            // numBs
            // 
            this.numBs.Location = new System.Drawing.Point(245, 8);
            this.numBs.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numBs.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numBs.Name = "numBs";
            this.numBs.Size = new System.Drawing.Size(107, 27);
            this.numBs.TabIndex = 142;
            this.Tip.SetToolTip(this.numBs, "一个企业多个数据库时需要修改这个");
            // 
            // LabBS
            // 
            this.LabBS.AutoSize = true;
            this.LabBS.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabBS.Location = new System.Drawing.Point(196, 12);
            this.LabBS.Name = "LabBS";
            this.LabBS.Size = new System.Drawing.Size(60, 20);
            this.LabBS.TabIndex = 140;
            this.LabBS.Text = "标识：";
            // 
            // DLXDJBTPHHB
            // 
            this.DLXDJBTPHHB.AutoSize = true;
            this.DLXDJBTPHHB.Font = new System.Drawing.Font("黑体", 10F);
            this.DLXDJBTPHHB.Location = new System.Drawing.Point(16, 348);
            this.DLXDJBTPHHB.Name = "DLXDJBTPHHB";
            this.DLXDJBTPHHB.Size = new System.Drawing.Size(228, 21);
            this.DLXDJBTPHHB.TabIndex = 139;
            this.DLXDJBTPHHB.Text = "多类型单据合并不同批号";
            this.Tip.SetToolTip(this.DLXDJBTPHHB, "情况一: 多张xsa不同批号需要合并到一起");
            this.DLXDJBTPHHB.UseVisualStyleBackColor = true;
            // 
            // checkTax
            // 
            this.checkTax.AutoSize = true;
            this.checkTax.Location = new System.Drawing.Point(386, 172);
            this.checkTax.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkTax.Name = "checkTax";
            this.checkTax.Size = new System.Drawing.Size(138, 21);
            this.checkTax.TabIndex = 138;
            this.checkTax.Text = "自动检查差额";
            this.Tip.SetToolTip(this.checkTax, "针对计算差额,勾选后会自动计算一次");
            this.checkTax.UseVisualStyleBackColor = true;
            // 
            // tdwhb
            // 
            this.tdwhb.AutoSize = true;
            this.tdwhb.Location = new System.Drawing.Point(386, 258);
            this.tdwhb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tdwhb.Name = "tdwhb";
            this.tdwhb.Size = new System.Drawing.Size(120, 21);
            this.tdwhb.TabIndex = 133;
            this.tdwhb.Text = "同单位合并";
            this.tdwhb.UseVisualStyleBackColor = true;
            // 
            // IsbZkhdx
            // 
            this.IsbZkhdx.AutoSize = true;
            this.IsbZkhdx.Font = new System.Drawing.Font("黑体", 10F);
            this.IsbZkhdx.Location = new System.Drawing.Point(19, 200);
            this.IsbZkhdx.Name = "IsbZkhdx";
            this.IsbZkhdx.Size = new System.Drawing.Size(120, 21);
            this.IsbZkhdx.TabIndex = 132;
            this.IsbZkhdx.Text = "折扣行抵消";
            this.IsbZkhdx.UseVisualStyleBackColor = true;
            // 
            // cfbzkh
            // 
            this.cfbzkh.AutoSize = true;
            this.cfbzkh.Location = new System.Drawing.Point(386, 200);
            this.cfbzkh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cfbzkh.Name = "cfbzkh";
            this.cfbzkh.Size = new System.Drawing.Size(138, 21);
            this.cfbzkh.TabIndex = 131;
            this.cfbzkh.Text = "拆分被折扣行";
            this.cfbzkh.UseVisualStyleBackColor = true;
            // 
            // IsMerge
            // 
            this.IsMerge.AutoSize = true;
            this.IsMerge.Location = new System.Drawing.Point(12, 142);
            this.IsMerge.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.IsMerge.Name = "IsMerge";
            this.IsMerge.Size = new System.Drawing.Size(156, 21);
            this.IsMerge.TabIndex = 130;
            this.IsMerge.Text = "自定义清单名称";
            this.Tip.SetToolTip(this.IsMerge, "发票上只显示一行");
            this.IsMerge.UseVisualStyleBackColor = true;
            // 
            // textqd
            // 
            this.textqd.Font = new System.Drawing.Font("宋体", 10F);
            this.textqd.Location = new System.Drawing.Point(324, 135);
            this.textqd.Name = "textqd";
            this.textqd.Size = new System.Drawing.Size(249, 27);
            this.textqd.TabIndex = 129;
            this.Tip.SetToolTip(this.textqd, "所需要显示的清单名字");
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("黑体", 10F);
            this.label17.Location = new System.Drawing.Point(196, 143);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(98, 17);
            this.label17.TabIndex = 128;
            this.label17.Text = "清单名称：";
            // 
            // zpxe
            // 
            this.zpxe.Font = new System.Drawing.Font("宋体", 10F);
            this.zpxe.Location = new System.Drawing.Point(116, 108);
            this.zpxe.Name = "zpxe";
            this.zpxe.Size = new System.Drawing.Size(155, 27);
            this.zpxe.TabIndex = 124;
            this.Tip.SetToolTip(this.zpxe, "数电纸票有单张额度限制,在这里输入,然后程序里会自动判断拦截");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("黑体", 10F);
            this.label15.Location = new System.Drawing.Point(8, 112);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(98, 17);
            this.label15.TabIndex = 123;
            this.label15.Text = "纸票限额：";
            // 
            // CbxGoodsRatePolicy
            // 
            this.CbxGoodsRatePolicy.AutoSize = true;
            this.CbxGoodsRatePolicy.Location = new System.Drawing.Point(18, 258);
            this.CbxGoodsRatePolicy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CbxGoodsRatePolicy.Name = "CbxGoodsRatePolicy";
            this.CbxGoodsRatePolicy.Size = new System.Drawing.Size(138, 21);
            this.CbxGoodsRatePolicy.TabIndex = 122;
            this.CbxGoodsRatePolicy.Text = "启用优惠政策";
            this.CbxGoodsRatePolicy.UseVisualStyleBackColor = true;
            // 
            // BoxAuto
            // 
            this.BoxAuto.AutoSize = true;
            this.BoxAuto.Location = new System.Drawing.Point(200, 318);
            this.BoxAuto.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BoxAuto.Name = "BoxAuto";
            this.BoxAuto.Size = new System.Drawing.Size(102, 21);
            this.BoxAuto.TabIndex = 121;
            this.BoxAuto.Text = "自动开票";
            this.Tip.SetToolTip(this.BoxAuto, "界面是否显示自动开票菜单");
            this.BoxAuto.UseVisualStyleBackColor = true;
            // 
            // BoxManual
            // 
            this.BoxManual.AutoSize = true;
            this.BoxManual.Location = new System.Drawing.Point(18, 318);
            this.BoxManual.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BoxManual.Name = "BoxManual";
            this.BoxManual.Size = new System.Drawing.Size(102, 21);
            this.BoxManual.TabIndex = 120;
            this.BoxManual.Text = "手动开票";
            this.Tip.SetToolTip(this.BoxManual, "界面是否显示手动开票菜单");
            this.BoxManual.UseVisualStyleBackColor = true;
            // 
            // CbxIsOrderGoodsCd
            // 
            this.CbxIsOrderGoodsCd.AutoSize = true;
            this.CbxIsOrderGoodsCd.Font = new System.Drawing.Font("黑体", 10F);
            this.CbxIsOrderGoodsCd.Location = new System.Drawing.Point(200, 258);
            this.CbxIsOrderGoodsCd.Name = "CbxIsOrderGoodsCd";
            this.CbxIsOrderGoodsCd.Size = new System.Drawing.Size(156, 21);
            this.CbxIsOrderGoodsCd.TabIndex = 114;
            this.CbxIsOrderGoodsCd.Text = "按订单明细拆单";
            this.Tip.SetToolTip(this.CbxIsOrderGoodsCd, "一条明细一行,直接不合并");
            this.CbxIsOrderGoodsCd.UseVisualStyleBackColor = true;
            // 
            // SendEmail
            // 
            this.SendEmail.AutoSize = true;
            this.SendEmail.Font = new System.Drawing.Font("黑体", 10F);
            this.SendEmail.Location = new System.Drawing.Point(386, 318);
            this.SendEmail.Name = "SendEmail";
            this.SendEmail.Size = new System.Drawing.Size(156, 21);
            this.SendEmail.TabIndex = 113;
            this.SendEmail.Text = "发送邮箱默认项";
            this.Tip.SetToolTip(this.SendEmail, "邮箱是否默认发送");
            this.SendEmail.UseVisualStyleBackColor = true;
            // 
            // CbxIsZkhHb
            // 
            this.CbxIsZkhHb.AutoSize = true;
            this.CbxIsZkhHb.Font = new System.Drawing.Font("黑体", 10F);
            this.CbxIsZkhHb.Location = new System.Drawing.Point(200, 200);
            this.CbxIsZkhHb.Name = "CbxIsZkhHb";
            this.CbxIsZkhHb.Size = new System.Drawing.Size(120, 21);
            this.CbxIsZkhHb.TabIndex = 113;
            this.CbxIsZkhHb.Text = "折扣行合并";
            this.CbxIsZkhHb.UseVisualStyleBackColor = true;
            // 
            // LoginStauts
            // 
            this.LoginStauts.AutoSize = true;
            this.LoginStauts.Font = new System.Drawing.Font("黑体", 10F);
            this.LoginStauts.Location = new System.Drawing.Point(48, 515);
            this.LoginStauts.Name = "LoginStauts";
            this.LoginStauts.Size = new System.Drawing.Size(138, 21);
            this.LoginStauts.TabIndex = 112;
            this.LoginStauts.Text = "账号登录认证";
            this.LoginStauts.UseVisualStyleBackColor = true;
            // 
            // PiHaoHeBing
            // 
            this.PiHaoHeBing.AutoSize = true;
            this.PiHaoHeBing.Font = new System.Drawing.Font("黑体", 10F);
            this.PiHaoHeBing.Location = new System.Drawing.Point(386, 292);
            this.PiHaoHeBing.Name = "PiHaoHeBing";
            this.PiHaoHeBing.Size = new System.Drawing.Size(174, 21);
            this.PiHaoHeBing.TabIndex = 111;
            this.PiHaoHeBing.Text = "是否合并不同批号";
            this.Tip.SetToolTip(this.PiHaoHeBing, "xsa和xsb或xsc批号不同 是否合并到一起");
            this.PiHaoHeBing.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("华文中宋", 10F);
            this.button1.Location = new System.Drawing.Point(3, 7);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(188, 32);
            this.button1.TabIndex = 109;
            this.button1.Text = "查询参数设置";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CbxRemarkAddCode
            // 
            this.CbxRemarkAddCode.AutoSize = true;
            this.CbxRemarkAddCode.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxRemarkAddCode.Location = new System.Drawing.Point(19, 290);
            this.CbxRemarkAddCode.Name = "CbxRemarkAddCode";
            this.CbxRemarkAddCode.Size = new System.Drawing.Size(133, 24);
            this.CbxRemarkAddCode.TabIndex = 106;
            this.CbxRemarkAddCode.Text = "备注显示单号";
            this.Tip.SetToolTip(this.CbxRemarkAddCode, "备注里显示所有的单据编号");
            this.CbxRemarkAddCode.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label14.Location = new System.Drawing.Point(7, 75);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 20);
            this.label14.TabIndex = 105;
            this.label14.Text = "上传地址";
            // 
            // TxtServerPath
            // 
            this.TxtServerPath.Location = new System.Drawing.Point(116, 75);
            this.TxtServerPath.Name = "TxtServerPath";
            this.TxtServerPath.Size = new System.Drawing.Size(290, 27);
            this.TxtServerPath.TabIndex = 104;
            this.Tip.SetToolTip(this.TxtServerPath, "这里可以输入本地地址也可以输入远程服务器地址,程序自动判断属于哪种");
            // 
            // CbxFileUploadServer
            // 
            this.CbxFileUploadServer.AutoSize = true;
            this.CbxFileUploadServer.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxFileUploadServer.Location = new System.Drawing.Point(427, 78);
            this.CbxFileUploadServer.Name = "CbxFileUploadServer";
            this.CbxFileUploadServer.Size = new System.Drawing.Size(150, 24);
            this.CbxFileUploadServer.TabIndex = 103;
            this.CbxFileUploadServer.Text = "文件上传服务器";
            this.Tip.SetToolTip(this.CbxFileUploadServer, "是否上传到服务器或本地");
            this.CbxFileUploadServer.UseVisualStyleBackColor = true;
            // 
            // cbxxsfzh
            // 
            this.cbxxsfzh.AutoSize = true;
            this.cbxxsfzh.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxxsfzh.Location = new System.Drawing.Point(18, 373);
            this.cbxxsfzh.Name = "cbxxsfzh";
            this.cbxxsfzh.Size = new System.Drawing.Size(167, 24);
            this.cbxxsfzh.TabIndex = 65;
            this.cbxxsfzh.Text = "备注显示销方账号";
            this.Tip.SetToolTip(this.cbxxsfzh, "在备注中显示销方银行账户");
            this.cbxxsfzh.UseVisualStyleBackColor = true;
            // 
            // CbxIsDifferentRateCd
            // 
            this.CbxIsDifferentRateCd.AutoSize = true;
            this.CbxIsDifferentRateCd.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxIsDifferentRateCd.Location = new System.Drawing.Point(200, 172);
            this.CbxIsDifferentRateCd.Name = "CbxIsDifferentRateCd";
            this.CbxIsDifferentRateCd.Size = new System.Drawing.Size(133, 24);
            this.CbxIsDifferentRateCd.TabIndex = 64;
            this.CbxIsDifferentRateCd.Text = "不同税率拆单";
            this.Tip.SetToolTip(this.CbxIsDifferentRateCd, "不同税率自动拆分订单");
            this.CbxIsDifferentRateCd.UseVisualStyleBackColor = true;
            // 
            // CbxOrderdoubleSelection
            // 
            this.CbxOrderdoubleSelection.AutoSize = true;
            this.CbxOrderdoubleSelection.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxOrderdoubleSelection.Location = new System.Drawing.Point(18, 230);
            this.CbxOrderdoubleSelection.Name = "CbxOrderdoubleSelection";
            this.CbxOrderdoubleSelection.Size = new System.Drawing.Size(133, 24);
            this.CbxOrderdoubleSelection.TabIndex = 63;
            this.CbxOrderdoubleSelection.Text = "单据重复选择";
            this.Tip.SetToolTip(this.CbxOrderdoubleSelection, "单据是否可以重复开票");
            this.CbxOrderdoubleSelection.UseVisualStyleBackColor = true;
            // 
            // CbxIsHbRemark
            // 
            this.CbxIsHbRemark.AutoSize = true;
            this.CbxIsHbRemark.Font = new System.Drawing.Font("黑体", 10F);
            this.CbxIsHbRemark.Location = new System.Drawing.Point(200, 292);
            this.CbxIsHbRemark.Name = "CbxIsHbRemark";
            this.CbxIsHbRemark.Size = new System.Drawing.Size(138, 21);
            this.CbxIsHbRemark.TabIndex = 62;
            this.CbxIsHbRemark.Text = "是否合并备注";
            this.Tip.SetToolTip(this.CbxIsHbRemark, "多张单据的备注是否合并到一起,最大字节数400");
            this.CbxIsHbRemark.UseVisualStyleBackColor = true;
            // 
            // CbxNoTaxNumber
            // 
            this.CbxNoTaxNumber.AutoSize = true;
            this.CbxNoTaxNumber.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxNoTaxNumber.Location = new System.Drawing.Point(200, 230);
            this.CbxNoTaxNumber.Name = "CbxNoTaxNumber";
            this.CbxNoTaxNumber.Size = new System.Drawing.Size(133, 24);
            this.CbxNoTaxNumber.TabIndex = 61;
            this.CbxNoTaxNumber.Text = "无税号可开票";
            this.CbxNoTaxNumber.UseVisualStyleBackColor = true;
            // 
            // CbxIsDifferentRate
            // 
            this.CbxIsDifferentRate.AutoSize = true;
            this.CbxIsDifferentRate.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxIsDifferentRate.Location = new System.Drawing.Point(19, 172);
            this.CbxIsDifferentRate.Name = "CbxIsDifferentRate";
            this.CbxIsDifferentRate.Size = new System.Drawing.Size(133, 24);
            this.CbxIsDifferentRate.TabIndex = 60;
            this.CbxIsDifferentRate.Text = "不同税率开票";
            this.Tip.SetToolTip(this.CbxIsDifferentRate, "不同税率是否可以在一张单子上开票");
            this.CbxIsDifferentRate.UseVisualStyleBackColor = true;
            // 
            // TxtExtensionNum
            // 
            this.TxtExtensionNum.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtExtensionNum.Location = new System.Drawing.Point(437, 10);
            this.TxtExtensionNum.Name = "TxtExtensionNum";
            this.TxtExtensionNum.Size = new System.Drawing.Size(155, 27);
            this.TxtExtensionNum.TabIndex = 57;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("黑体", 10F);
            this.label7.Location = new System.Drawing.Point(357, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 17);
            this.label7.TabIndex = 56;
            this.label7.Text = "分机号：";
            // 
            // TxtMachineCode
            // 
            this.TxtMachineCode.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtMachineCode.Location = new System.Drawing.Point(116, 38);
            this.TxtMachineCode.Name = "TxtMachineCode";
            this.TxtMachineCode.Size = new System.Drawing.Size(155, 27);
            this.TxtMachineCode.TabIndex = 55;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("黑体", 10F);
            this.label6.Location = new System.Drawing.Point(8, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 17);
            this.label6.TabIndex = 54;
            this.label6.Text = "税盘编号：";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.DownloadFlog);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.callback);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.CbxApiType);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.TxtToken);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.TxtAppSecret);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.TxtRequestPath);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.TxtAppKey);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(600, 492);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "系统设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // DownloadFlog
            // 
            this.DownloadFlog.Font = new System.Drawing.Font("宋体", 10F);
            this.DownloadFlog.FormattingEnabled = true;
            this.DownloadFlog.Items.AddRange(new object[] {
            "默认方案",
            "备用方案"});
            this.DownloadFlog.Location = new System.Drawing.Point(142, 83);
            this.DownloadFlog.Name = "DownloadFlog";
            this.DownloadFlog.Size = new System.Drawing.Size(205, 25);
            this.DownloadFlog.TabIndex = 121;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("黑体", 10F);
            this.label30.Location = new System.Drawing.Point(56, 87);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(98, 17);
            this.label30.TabIndex = 120;
            this.label30.Text = "下载方案：";
            // 
            // callback
            // 
            this.callback.Font = new System.Drawing.Font("宋体", 10F);
            this.callback.Location = new System.Drawing.Point(142, 352);
            this.callback.Name = "callback";
            this.callback.Size = new System.Drawing.Size(406, 27);
            this.callback.TabIndex = 119;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("黑体", 10F);
            this.label23.Location = new System.Drawing.Point(5, 360);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(134, 17);
            this.label23.TabIndex = 118;
            this.label23.Text = "进项回调地址：";
            // 
            // CbxApiType
            // 
            this.CbxApiType.Font = new System.Drawing.Font("宋体", 10F);
            this.CbxApiType.FormattingEnabled = true;
            this.CbxApiType.Items.AddRange(new object[] {
            "NstApi",
            "ZyApi",
            "BwApi"});
            this.CbxApiType.Location = new System.Drawing.Point(142, 37);
            this.CbxApiType.Name = "CbxApiType";
            this.CbxApiType.Size = new System.Drawing.Size(205, 25);
            this.CbxApiType.TabIndex = 117;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("黑体", 10F);
            this.label13.Location = new System.Drawing.Point(56, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(98, 17);
            this.label13.TabIndex = 116;
            this.label13.Text = "接口类型：";
            // 
            // TxtToken
            // 
            this.TxtToken.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtToken.Location = new System.Drawing.Point(142, 299);
            this.TxtToken.Name = "TxtToken";
            this.TxtToken.Size = new System.Drawing.Size(406, 27);
            this.TxtToken.TabIndex = 115;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("黑体", 10F);
            this.label9.Location = new System.Drawing.Point(66, 307);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 17);
            this.label9.TabIndex = 114;
            this.label9.Text = "Token：";
            // 
            // TxtAppSecret
            // 
            this.TxtAppSecret.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtAppSecret.Location = new System.Drawing.Point(142, 248);
            this.TxtAppSecret.Name = "TxtAppSecret";
            this.TxtAppSecret.Size = new System.Drawing.Size(406, 27);
            this.TxtAppSecret.TabIndex = 113;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("黑体", 10F);
            this.label10.Location = new System.Drawing.Point(32, 258);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(107, 17);
            this.label10.TabIndex = 112;
            this.label10.Text = "AppSecret：";
            // 
            // TxtRequestPath
            // 
            this.TxtRequestPath.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtRequestPath.Location = new System.Drawing.Point(142, 127);
            this.TxtRequestPath.Name = "TxtRequestPath";
            this.TxtRequestPath.Size = new System.Drawing.Size(406, 27);
            this.TxtRequestPath.TabIndex = 111;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("黑体", 10F);
            this.label11.Location = new System.Drawing.Point(50, 137);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(98, 17);
            this.label11.TabIndex = 110;
            this.label11.Text = "接口地址：";
            // 
            // TxtAppKey
            // 
            this.TxtAppKey.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtAppKey.Location = new System.Drawing.Point(142, 189);
            this.TxtAppKey.Name = "TxtAppKey";
            this.TxtAppKey.Size = new System.Drawing.Size(406, 27);
            this.TxtAppKey.TabIndex = 109;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("黑体", 10F);
            this.label12.Location = new System.Drawing.Point(56, 198);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 17);
            this.label12.TabIndex = 108;
            this.label12.Text = "AppKey：";
            // 
            // PrintSetting
            // 
            this.PrintSetting.Controls.Add(this.checkBox1);
            this.PrintSetting.Controls.Add(this.cbxsmdy);
            this.PrintSetting.Controls.Add(this.BYFA);
            this.PrintSetting.Controls.Add(this.FamilyList);
            this.PrintSetting.Controls.Add(this.label29);
            this.PrintSetting.Controls.Add(this.AutoPrintZP);
            this.PrintSetting.Controls.Add(this.label28);
            this.PrintSetting.Controls.Add(this.PYZQY);
            this.PrintSetting.Controls.Add(this.ToRight);
            this.PrintSetting.Controls.Add(this.label27);
            this.PrintSetting.Controls.Add(this.ToLeft);
            this.PrintSetting.Controls.Add(this.label26);
            this.PrintSetting.Controls.Add(this.ToDown);
            this.PrintSetting.Controls.Add(this.label25);
            this.PrintSetting.Controls.Add(this.ToUp);
            this.PrintSetting.Controls.Add(this.label24);
            this.PrintSetting.Controls.Add(this.IsLandscape);
            this.PrintSetting.Controls.Add(this.PrintNum);
            this.PrintSetting.Controls.Add(this.label16);
            this.PrintSetting.Controls.Add(this.SizeChecked);
            this.PrintSetting.Controls.Add(this.SizeList);
            this.PrintSetting.Controls.Add(this.Sizetext);
            this.PrintSetting.Controls.Add(this.CbxPrinterName);
            this.PrintSetting.Controls.Add(this.label8);
            this.PrintSetting.Location = new System.Drawing.Point(4, 27);
            this.PrintSetting.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PrintSetting.Name = "PrintSetting";
            this.PrintSetting.Size = new System.Drawing.Size(600, 492);
            this.PrintSetting.TabIndex = 3;
            this.PrintSetting.Text = "打印设置";
            this.PrintSetting.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("华文中宋", 10F);
            this.checkBox1.Location = new System.Drawing.Point(373, 118);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(133, 24);
            this.checkBox1.TabIndex = 152;
            this.checkBox1.Text = "备用打印方法";
            this.Tip.SetToolTip(this.checkBox1, "勾选启用更快但顺序不可控");
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cbxsmdy
            // 
            this.cbxsmdy.AutoSize = true;
            this.cbxsmdy.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxsmdy.Location = new System.Drawing.Point(227, 108);
            this.cbxsmdy.Name = "cbxsmdy";
            this.cbxsmdy.Size = new System.Drawing.Size(99, 24);
            this.cbxsmdy.TabIndex = 151;
            this.cbxsmdy.Text = "双面打印";
            this.cbxsmdy.UseVisualStyleBackColor = true;
            // 
            // BYFA
            // 
            this.BYFA.AutoSize = true;
            this.BYFA.Font = new System.Drawing.Font("华文中宋", 10F);
            this.BYFA.Location = new System.Drawing.Point(30, 110);
            this.BYFA.Name = "BYFA";
            this.BYFA.Size = new System.Drawing.Size(133, 24);
            this.BYFA.TabIndex = 150;
            this.BYFA.Text = "备用打印方案";
            this.BYFA.UseVisualStyleBackColor = true;
            // 
            // FamilyList
            // 
            this.FamilyList.Font = new System.Drawing.Font("宋体", 10F);
            this.FamilyList.FormattingEnabled = true;
            this.FamilyList.Location = new System.Drawing.Point(400, 78);
            this.FamilyList.Name = "FamilyList";
            this.FamilyList.Size = new System.Drawing.Size(161, 25);
            this.FamilyList.TabIndex = 149;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("黑体", 10F);
            this.label29.Location = new System.Drawing.Point(308, 82);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(98, 17);
            this.label29.TabIndex = 147;
            this.label29.Text = "纸票字体：";
            // 
            // AutoPrintZP
            // 
            this.AutoPrintZP.AutoSize = true;
            this.AutoPrintZP.Font = new System.Drawing.Font("华文中宋", 10F);
            this.AutoPrintZP.Location = new System.Drawing.Point(373, 47);
            this.AutoPrintZP.Name = "AutoPrintZP";
            this.AutoPrintZP.Size = new System.Drawing.Size(133, 24);
            this.AutoPrintZP.TabIndex = 146;
            this.AutoPrintZP.Text = "纸票自动打印";
            this.AutoPrintZP.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("黑体", 10F);
            this.label28.Location = new System.Drawing.Point(20, 142);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(134, 17);
            this.label28.TabIndex = 145;
            this.label28.Text = "自定义偏移值：";
            // 
            // PYZQY
            // 
            this.PYZQY.AutoSize = true;
            this.PYZQY.Font = new System.Drawing.Font("华文中宋", 10F);
            this.PYZQY.Location = new System.Drawing.Point(185, 142);
            this.PYZQY.Name = "PYZQY";
            this.PYZQY.Size = new System.Drawing.Size(99, 24);
            this.PYZQY.TabIndex = 144;
            this.PYZQY.Text = "是否启用";
            this.PYZQY.UseVisualStyleBackColor = true;
            // 
            // ToRight
            // 
            this.ToRight.Location = new System.Drawing.Point(272, 247);
            this.ToRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ToRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ToRight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ToRight.Name = "ToRight";
            this.ToRight.Size = new System.Drawing.Size(107, 27);
            this.ToRight.TabIndex = 143;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("黑体", 10F);
            this.label27.Location = new System.Drawing.Point(222, 248);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(44, 17);
            this.label27.TabIndex = 142;
            this.label27.Text = "右：";
            // 
            // ToLeft
            // 
            this.ToLeft.Location = new System.Drawing.Point(272, 195);
            this.ToLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ToLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ToLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ToLeft.Name = "ToLeft";
            this.ToLeft.Size = new System.Drawing.Size(107, 27);
            this.ToLeft.TabIndex = 141;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("黑体", 10F);
            this.label26.Location = new System.Drawing.Point(222, 197);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(44, 17);
            this.label26.TabIndex = 140;
            this.label26.Text = "左：";
            // 
            // ToDown
            // 
            this.ToDown.Location = new System.Drawing.Point(76, 247);
            this.ToDown.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ToDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ToDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ToDown.Name = "ToDown";
            this.ToDown.Size = new System.Drawing.Size(107, 27);
            this.ToDown.TabIndex = 139;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("黑体", 10F);
            this.label25.Location = new System.Drawing.Point(28, 248);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(44, 17);
            this.label25.TabIndex = 138;
            this.label25.Text = "下：";
            // 
            // ToUp
            // 
            this.ToUp.Location = new System.Drawing.Point(76, 195);
            this.ToUp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ToUp.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ToUp.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ToUp.Name = "ToUp";
            this.ToUp.Size = new System.Drawing.Size(107, 27);
            this.ToUp.TabIndex = 137;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("黑体", 10F);
            this.label24.Location = new System.Drawing.Point(28, 197);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(44, 17);
            this.label24.TabIndex = 135;
            this.label24.Text = "上：";
            // 
            // IsLandscape
            // 
            this.IsLandscape.AutoSize = true;
            this.IsLandscape.Font = new System.Drawing.Font("华文中宋", 10F);
            this.IsLandscape.Location = new System.Drawing.Point(30, 82);
            this.IsLandscape.Name = "IsLandscape";
            this.IsLandscape.Size = new System.Drawing.Size(167, 24);
            this.IsLandscape.TabIndex = 134;
            this.IsLandscape.Text = "打印方向自动旋转";
            this.IsLandscape.UseVisualStyleBackColor = true;
            // 
            // PrintNum
            // 
            this.PrintNum.Font = new System.Drawing.Font("宋体", 10F);
            this.PrintNum.Location = new System.Drawing.Point(450, 7);
            this.PrintNum.Name = "PrintNum";
            this.PrintNum.Size = new System.Drawing.Size(114, 27);
            this.PrintNum.TabIndex = 133;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("黑体", 10F);
            this.label16.Location = new System.Drawing.Point(356, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(98, 17);
            this.label16.TabIndex = 132;
            this.label16.Text = "打印份数：";
            // 
            // SizeChecked
            // 
            this.SizeChecked.AutoSize = true;
            this.SizeChecked.Font = new System.Drawing.Font("华文中宋", 10F);
            this.SizeChecked.Location = new System.Drawing.Point(227, 45);
            this.SizeChecked.Name = "SizeChecked";
            this.SizeChecked.Size = new System.Drawing.Size(99, 24);
            this.SizeChecked.TabIndex = 131;
            this.SizeChecked.Text = "是否启用";
            this.SizeChecked.UseVisualStyleBackColor = true;
            // 
            // SizeList
            // 
            this.SizeList.Font = new System.Drawing.Font("宋体", 10F);
            this.SizeList.FormattingEnabled = true;
            this.SizeList.Location = new System.Drawing.Point(94, 40);
            this.SizeList.Name = "SizeList";
            this.SizeList.Size = new System.Drawing.Size(103, 25);
            this.SizeList.TabIndex = 130;
            this.SizeList.TextChanged += new System.EventHandler(this.SizeList_TextChanged);
            // 
            // Sizetext
            // 
            this.Sizetext.AutoSize = true;
            this.Sizetext.Font = new System.Drawing.Font("黑体", 10F);
            this.Sizetext.Location = new System.Drawing.Point(20, 47);
            this.Sizetext.Name = "Sizetext";
            this.Sizetext.Size = new System.Drawing.Size(62, 17);
            this.Sizetext.TabIndex = 129;
            this.Sizetext.Text = "纸张：";
            // 
            // CbxPrinterName
            // 
            this.CbxPrinterName.Font = new System.Drawing.Font("宋体", 10F);
            this.CbxPrinterName.FormattingEnabled = true;
            this.CbxPrinterName.Location = new System.Drawing.Point(105, 7);
            this.CbxPrinterName.Name = "CbxPrinterName";
            this.CbxPrinterName.Size = new System.Drawing.Size(224, 25);
            this.CbxPrinterName.TabIndex = 128;
            this.CbxPrinterName.TextChanged += new System.EventHandler(this.CbxPrinterName_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("黑体", 10F);
            this.label8.Location = new System.Drawing.Point(20, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 17);
            this.label8.TabIndex = 127;
            this.label8.Text = "打印机：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.UserEmail);
            this.tabPage2.Controls.Add(this.EmailType);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.EmailCode);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.Email);
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Location = new System.Drawing.Point(4, 27);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(600, 492);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "邮箱推送设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // UserEmail
            // 
            this.UserEmail.AutoSize = true;
            this.UserEmail.Font = new System.Drawing.Font("华文中宋", 10F);
            this.UserEmail.Location = new System.Drawing.Point(137, 243);
            this.UserEmail.Name = "UserEmail";
            this.UserEmail.Size = new System.Drawing.Size(184, 24);
            this.UserEmail.TabIndex = 132;
            this.UserEmail.Text = "启用自定义邮箱发送";
            this.UserEmail.UseVisualStyleBackColor = true;
            // 
            // EmailType
            // 
            this.EmailType.Font = new System.Drawing.Font("宋体", 10F);
            this.EmailType.Location = new System.Drawing.Point(137, 173);
            this.EmailType.Name = "EmailType";
            this.EmailType.Size = new System.Drawing.Size(406, 27);
            this.EmailType.TabIndex = 121;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("黑体", 10F);
            this.label18.Location = new System.Drawing.Point(34, 182);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 17);
            this.label18.TabIndex = 120;
            this.label18.Text = "邮箱类型：";
            // 
            // EmailCode
            // 
            this.EmailCode.Font = new System.Drawing.Font("宋体", 10F);
            this.EmailCode.Location = new System.Drawing.Point(137, 98);
            this.EmailCode.Name = "EmailCode";
            this.EmailCode.Size = new System.Drawing.Size(406, 27);
            this.EmailCode.TabIndex = 119;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("黑体", 10F);
            this.label19.Location = new System.Drawing.Point(34, 102);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 17);
            this.label19.TabIndex = 118;
            this.label19.Text = "授权码：";
            // 
            // Email
            // 
            this.Email.Font = new System.Drawing.Font("宋体", 10F);
            this.Email.Location = new System.Drawing.Point(137, 27);
            this.Email.Name = "Email";
            this.Email.Size = new System.Drawing.Size(406, 27);
            this.Email.TabIndex = 117;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("黑体", 10F);
            this.label20.Location = new System.Drawing.Point(34, 33);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(98, 17);
            this.label20.TabIndex = 116;
            this.label20.Text = "授权邮箱：";
            // 
            // ConnectionString
            // 
            this.ConnectionString.Controls.Add(this.button3);
            this.ConnectionString.Controls.Add(this.button2);
            this.ConnectionString.Controls.Add(this.textSqlType);
            this.ConnectionString.Controls.Add(this.lableType);
            this.ConnectionString.Controls.Add(this.textSqlStr);
            this.ConnectionString.Controls.Add(this.labelStr);
            this.ConnectionString.Location = new System.Drawing.Point(4, 27);
            this.ConnectionString.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ConnectionString.Name = "ConnectionString";
            this.ConnectionString.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ConnectionString.Size = new System.Drawing.Size(600, 492);
            this.ConnectionString.TabIndex = 5;
            this.ConnectionString.Text = "链接字符串";
            this.ConnectionString.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(45, 352);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(167, 32);
            this.button3.TabIndex = 5;
            this.button3.Text = "设置临时链接字符串";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(343, 352);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(167, 32);
            this.button2.TabIndex = 4;
            this.button2.Text = "查看链接字符串";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // textSqlType
            // 
            this.textSqlType.Location = new System.Drawing.Point(148, 53);
            this.textSqlType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textSqlType.Multiline = true;
            this.textSqlType.Name = "textSqlType";
            this.textSqlType.ReadOnly = true;
            this.textSqlType.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.textSqlType.Size = new System.Drawing.Size(443, 97);
            this.textSqlType.TabIndex = 3;
            // 
            // lableType
            // 
            this.lableType.AutoSize = true;
            this.lableType.Location = new System.Drawing.Point(32, 57);
            this.lableType.Name = "lableType";
            this.lableType.Size = new System.Drawing.Size(102, 17);
            this.lableType.TabIndex = 2;
            this.lableType.Text = "数据库类型:";
            // 
            // textSqlStr
            // 
            this.textSqlStr.Location = new System.Drawing.Point(148, 200);
            this.textSqlStr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textSqlStr.Multiline = true;
            this.textSqlStr.Name = "textSqlStr";
            this.textSqlStr.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.textSqlStr.Size = new System.Drawing.Size(443, 97);
            this.textSqlStr.TabIndex = 1;
            // 
            // labelStr
            // 
            this.labelStr.AutoSize = true;
            this.labelStr.Location = new System.Drawing.Point(32, 202);
            this.labelStr.Name = "labelStr";
            this.labelStr.Size = new System.Drawing.Size(102, 17);
            this.labelStr.TabIndex = 0;
            this.labelStr.Text = "链接字符串:";
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(212, 545);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(163, 33);
            this.btnSave.TabIndex = 99;
            this.btnSave.Text = "存盘";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtBankName
            // 
            this.txtBankName.Font = new System.Drawing.Font("宋体", 10F);
            this.txtBankName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBankName.Location = new System.Drawing.Point(137, 303);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(423, 27);
            this.txtBankName.TabIndex = 61;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("黑体", 10F);
            this.label31.Location = new System.Drawing.Point(44, 304);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(98, 17);
            this.label31.TabIndex = 60;
            this.label31.Text = "银行名称：";
            // 
            // txtBankNumber
            // 
            this.txtBankNumber.Font = new System.Drawing.Font("宋体", 10F);
            this.txtBankNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBankNumber.Location = new System.Drawing.Point(137, 361);
            this.txtBankNumber.Name = "txtBankNumber";
            this.txtBankNumber.Size = new System.Drawing.Size(423, 27);
            this.txtBankNumber.TabIndex = 63;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("黑体", 10F);
            this.label32.Location = new System.Drawing.Point(44, 362);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(98, 17);
            this.label32.TabIndex = 62;
            this.label32.Text = "银行账号：";
            // 
            // FrmSetupParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(617, 595);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSetupParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSetupParameter_FormClosing);
            this.Load += new System.EventHandler(this.FrmSetupSystem_Load);
            this.tabControl1.ResumeLayout(false);
            this.TpgEnterpriseSetup.ResumeLayout(false);
            this.TpgEnterpriseSetup.PerformLayout();
            this.TpgInvoiceSetup.ResumeLayout(false);
            this.TpgInvoiceSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBs)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.PrintSetting.ResumeLayout(false);
            this.PrintSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToUp)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ConnectionString.ResumeLayout(false);
            this.ConnectionString.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage TpgEnterpriseSetup;
        private System.Windows.Forms.TabPage TpgInvoiceSetup;
        private System.Windows.Forms.TextBox TxtTaxName;
        private System.Windows.Forms.Label lbPrintType;
        private System.Windows.Forms.TextBox TxtTaxNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtTelPhone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TxtAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxtAccount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TxtMachineCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TxtClerk;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TxtExtensionNum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox TxtToken;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TxtAppSecret;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TxtRequestPath;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox TxtAppKey;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox CbxApiType;
        private System.Windows.Forms.CheckBox CbxIsDifferentRate;
        private System.Windows.Forms.CheckBox CbxNoTaxNumber;
        private System.Windows.Forms.CheckBox CbxIsHbRemark;
        private System.Windows.Forms.CheckBox CbxOrderdoubleSelection;
        private System.Windows.Forms.CheckBox CbxIsDifferentRateCd;
        private System.Windows.Forms.CheckBox cbxxsfzh;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox TxtServerPath;
        private System.Windows.Forms.CheckBox CbxFileUploadServer;
        private System.Windows.Forms.CheckBox CbxRemarkAddCode;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox PiHaoHeBing;
        private System.Windows.Forms.CheckBox LoginStauts;
        private System.Windows.Forms.CheckBox SendEmail;
        private System.Windows.Forms.CheckBox CbxIsZkhHb;
        private System.Windows.Forms.CheckBox CbxIsOrderGoodsCd;
        private System.Windows.Forms.CheckBox BoxAuto;
        private System.Windows.Forms.CheckBox BoxManual;
        private System.Windows.Forms.CheckBox CbxGoodsRatePolicy;
        private System.Windows.Forms.TextBox zpxe;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage PrintSetting;
        private System.Windows.Forms.TextBox textqd;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox IsMerge;
        private System.Windows.Forms.CheckBox cfbzkh;
        private System.Windows.Forms.CheckBox IsbZkhdx;
        private System.Windows.Forms.CheckBox tdwhb;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox EmailType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox EmailCode;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox Email;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtSHR;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtFHR;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox callback;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown ToUp;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox IsLandscape;
        private System.Windows.Forms.TextBox PrintNum;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox SizeChecked;
        private System.Windows.Forms.ComboBox SizeList;
        private System.Windows.Forms.Label Sizetext;
        private System.Windows.Forms.ComboBox CbxPrinterName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown ToRight;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown ToLeft;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown ToDown;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox PYZQY;
        private System.Windows.Forms.CheckBox checkTax;
        private System.Windows.Forms.CheckBox UserEmail;
        private System.Windows.Forms.CheckBox DLXDJBTPHHB;
        private System.Windows.Forms.Label LabBS;
        private System.Windows.Forms.NumericUpDown numBs;
        private System.Windows.Forms.CheckBox NOHB;
        private System.Windows.Forms.ToolTip Tip;
        private System.Windows.Forms.TabPage ConnectionString;
        private System.Windows.Forms.Label labelStr;
        private System.Windows.Forms.TextBox textSqlStr;
        private System.Windows.Forms.TextBox textSqlType;
        private System.Windows.Forms.Label lableType;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox AutoPrintZP;
        private System.Windows.Forms.CheckBox RedLJ;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox FamilyList;
        private System.Windows.Forms.ComboBox DownloadFlog;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox cbxgfzh;
        private System.Windows.Forms.CheckBox cbxgfdz;
        private System.Windows.Forms.CheckBox cbxxsfdz;
        private System.Windows.Forms.CheckBox cbxSendCloud;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox cbSendPhone;
        private System.Windows.Forms.CheckBox BYFA;
        private System.Windows.Forms.CheckBox ckhztb;
        private System.Windows.Forms.CheckBox cbxsmdy;
        private System.Windows.Forms.CheckBox AutoGetRedHH;
        private System.Windows.Forms.CheckBox cbxzrShownum;
        private System.Windows.Forms.CheckBox sljy;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox txtBankNumber;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Label label31;
    }
}
