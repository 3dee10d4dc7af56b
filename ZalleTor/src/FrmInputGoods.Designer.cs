namespace ZalleTor
{
    partial class FrmInputGoods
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputGoods));
            this.label1 = new System.Windows.Forms.Label();
            this.TxtGoodsName = new System.Windows.Forms.TextBox();
            this.TxtGoodsSpec = new System.Windows.Forms.TextBox();
            this.LabGoodsSpec = new System.Windows.Forms.Label();
            this.TxtUnit = new System.Windows.Forms.TextBox();
            this.LabUnit = new System.Windows.Forms.Label();
            this.TxtSpflbm = new System.Windows.Forms.TextBox();
            this.LabSpflbm = new System.Windows.Forms.Label();
            this.TxtNumber = new System.Windows.Forms.TextBox();
            this.LabNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LabTaxPrice = new System.Windows.Forms.Label();
            this.TxtTaxPrice = new System.Windows.Forms.TextBox();
            this.LabPrice = new System.Windows.Forms.Label();
            this.TxtPrice = new System.Windows.Forms.TextBox();
            this.CbxRate = new System.Windows.Forms.ComboBox();
            this.TxtAmount = new System.Windows.Forms.TextBox();
            this.LabAmount = new System.Windows.Forms.Label();
            this.TxtTaxAmount = new System.Windows.Forms.TextBox();
            this.LabTaxAmount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CbxIsExemption = new System.Windows.Forms.CheckBox();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnClear = new System.Windows.Forms.Button();
            this.TxtTax = new System.Windows.Forms.TextBox();
            this.LabTax = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(29, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "商品名称：";
            // 
            // TxtGoodsName
            // 
            this.TxtGoodsName.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtGoodsName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtGoodsName.Location = new System.Drawing.Point(128, 43);
            this.TxtGoodsName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtGoodsName.Name = "TxtGoodsName";
            this.TxtGoodsName.Size = new System.Drawing.Size(599, 34);
            this.TxtGoodsName.TabIndex = 1;
            // 
            // TxtGoodsSpec
            // 
            this.TxtGoodsSpec.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtGoodsSpec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtGoodsSpec.Location = new System.Drawing.Point(128, 118);
            this.TxtGoodsSpec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtGoodsSpec.Name = "TxtGoodsSpec";
            this.TxtGoodsSpec.Size = new System.Drawing.Size(338, 34);
            this.TxtGoodsSpec.TabIndex = 3;
            // 
            // LabGoodsSpec
            // 
            this.LabGoodsSpec.AutoSize = true;
            this.LabGoodsSpec.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabGoodsSpec.ForeColor = System.Drawing.Color.Blue;
            this.LabGoodsSpec.Location = new System.Drawing.Point(29, 130);
            this.LabGoodsSpec.Name = "LabGoodsSpec";
            this.LabGoodsSpec.Size = new System.Drawing.Size(110, 23);
            this.LabGoodsSpec.TabIndex = 2;
            this.LabGoodsSpec.Text = "规格型号：";
            // 
            // TxtUnit
            // 
            this.TxtUnit.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TxtUnit.Location = new System.Drawing.Point(573, 118);
            this.TxtUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtUnit.Name = "TxtUnit";
            this.TxtUnit.Size = new System.Drawing.Size(155, 34);
            this.TxtUnit.TabIndex = 5;
            // 
            // LabUnit
            // 
            this.LabUnit.AutoSize = true;
            this.LabUnit.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabUnit.ForeColor = System.Drawing.Color.Blue;
            this.LabUnit.Location = new System.Drawing.Point(474, 130);
            this.LabUnit.Name = "LabUnit";
            this.LabUnit.Size = new System.Drawing.Size(110, 23);
            this.LabUnit.TabIndex = 4;
            this.LabUnit.Text = "包装单位：";
            // 
            // TxtSpflbm
            // 
            this.TxtSpflbm.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtSpflbm.Location = new System.Drawing.Point(128, 185);
            this.TxtSpflbm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtSpflbm.Name = "TxtSpflbm";
            this.TxtSpflbm.Size = new System.Drawing.Size(599, 34);
            this.TxtSpflbm.TabIndex = 7;
            // 
            // LabSpflbm
            // 
            this.LabSpflbm.AutoSize = true;
            this.LabSpflbm.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabSpflbm.ForeColor = System.Drawing.Color.Blue;
            this.LabSpflbm.Location = new System.Drawing.Point(29, 197);
            this.LabSpflbm.Name = "LabSpflbm";
            this.LabSpflbm.Size = new System.Drawing.Size(110, 23);
            this.LabSpflbm.TabIndex = 6;
            this.LabSpflbm.Text = "分类编码：";
            // 
            // TxtNumber
            // 
            this.TxtNumber.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtNumber.Location = new System.Drawing.Point(128, 248);
            this.TxtNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtNumber.Name = "TxtNumber";
            this.TxtNumber.Size = new System.Drawing.Size(146, 34);
            this.TxtNumber.TabIndex = 9;
            this.TxtNumber.TextChanged += new System.EventHandler(this.CalculatedData_TextChanged);
            this.TxtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnTxt_KeyPress);
            // 
            // LabNumber
            // 
            this.LabNumber.AutoSize = true;
            this.LabNumber.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabNumber.ForeColor = System.Drawing.Color.Blue;
            this.LabNumber.Location = new System.Drawing.Point(68, 260);
            this.LabNumber.Name = "LabNumber";
            this.LabNumber.Size = new System.Drawing.Size(56, 23);
            this.LabNumber.TabIndex = 8;
            this.LabNumber.Text = "数量:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(525, 260);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 10;
            this.label2.Text = "税率:";
            // 
            // LabTaxPrice
            // 
            this.LabTaxPrice.AutoSize = true;
            this.LabTaxPrice.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabTaxPrice.ForeColor = System.Drawing.Color.Blue;
            this.LabTaxPrice.Location = new System.Drawing.Point(297, 260);
            this.LabTaxPrice.Name = "LabTaxPrice";
            this.LabTaxPrice.Size = new System.Drawing.Size(76, 23);
            this.LabTaxPrice.TabIndex = 12;
            this.LabTaxPrice.Text = "含税价:";
            // 
            // TxtTaxPrice
            // 
            this.TxtTaxPrice.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtTaxPrice.Location = new System.Drawing.Point(377, 248);
            this.TxtTaxPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtTaxPrice.Name = "TxtTaxPrice";
            this.TxtTaxPrice.Size = new System.Drawing.Size(123, 34);
            this.TxtTaxPrice.TabIndex = 13;
            this.TxtTaxPrice.TextChanged += new System.EventHandler(this.CalculatedData_TextChanged);
            this.TxtTaxPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnTxt_KeyPress);
            // 
            // LabPrice
            // 
            this.LabPrice.AutoSize = true;
            this.LabPrice.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabPrice.ForeColor = System.Drawing.Color.Blue;
            this.LabPrice.Location = new System.Drawing.Point(68, 329);
            this.LabPrice.Name = "LabPrice";
            this.LabPrice.Size = new System.Drawing.Size(56, 23);
            this.LabPrice.TabIndex = 14;
            this.LabPrice.Text = "单价:";
            // 
            // TxtPrice
            // 
            this.TxtPrice.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtPrice.Location = new System.Drawing.Point(128, 317);
            this.TxtPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtPrice.Name = "TxtPrice";
            this.TxtPrice.Size = new System.Drawing.Size(372, 34);
            this.TxtPrice.TabIndex = 15;
            // 
            // CbxRate
            // 
            this.CbxRate.FormattingEnabled = true;
            this.CbxRate.Items.AddRange(new object[] {
            "0",
            "0.03",
            "0.09",
            "0.13"});
            this.CbxRate.Location = new System.Drawing.Point(587, 256);
            this.CbxRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CbxRate.Name = "CbxRate";
            this.CbxRate.Size = new System.Drawing.Size(126, 26);
            this.CbxRate.TabIndex = 16;
            this.CbxRate.SelectedIndexChanged += new System.EventHandler(this.CalculatedData_TextChanged);
            // 
            // TxtAmount
            // 
            this.TxtAmount.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtAmount.Location = new System.Drawing.Point(587, 378);
            this.TxtAmount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtAmount.Name = "TxtAmount";
            this.TxtAmount.Size = new System.Drawing.Size(126, 34);
            this.TxtAmount.TabIndex = 20;
            // 
            // LabAmount
            // 
            this.LabAmount.AutoSize = true;
            this.LabAmount.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabAmount.Location = new System.Drawing.Point(525, 390);
            this.LabAmount.Name = "LabAmount";
            this.LabAmount.Size = new System.Drawing.Size(56, 23);
            this.LabAmount.TabIndex = 19;
            this.LabAmount.Text = "金额:";
            // 
            // TxtTaxAmount
            // 
            this.TxtTaxAmount.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtTaxAmount.Location = new System.Drawing.Point(377, 378);
            this.TxtTaxAmount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtTaxAmount.Name = "TxtTaxAmount";
            this.TxtTaxAmount.Size = new System.Drawing.Size(123, 34);
            this.TxtTaxAmount.TabIndex = 18;
            // 
            // LabTaxAmount
            // 
            this.LabTaxAmount.AutoSize = true;
            this.LabTaxAmount.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabTaxAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabTaxAmount.Location = new System.Drawing.Point(287, 390);
            this.LabTaxAmount.Name = "LabTaxAmount";
            this.LabTaxAmount.Size = new System.Drawing.Size(96, 23);
            this.LabTaxAmount.TabIndex = 17;
            this.LabTaxAmount.Text = "含税金额:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(525, 329);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 23);
            this.label3.TabIndex = 21;
            this.label3.Text = "是否免税:";
            // 
            // CbxIsExemption
            // 
            this.CbxIsExemption.AutoSize = true;
            this.CbxIsExemption.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxIsExemption.Location = new System.Drawing.Point(624, 329);
            this.CbxIsExemption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CbxIsExemption.Name = "CbxIsExemption";
            this.CbxIsExemption.Size = new System.Drawing.Size(22, 21);
            this.CbxIsExemption.TabIndex = 22;
            this.CbxIsExemption.UseVisualStyleBackColor = true;
            // 
            // BtnSave
            // 
            this.BtnSave.Font = new System.Drawing.Font("华文中宋", 10F);
            this.BtnSave.ForeColor = System.Drawing.Color.Blue;
            this.BtnSave.Location = new System.Drawing.Point(411, 461);
            this.BtnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(90, 42);
            this.BtnSave.TabIndex = 23;
            this.BtnSave.Text = "保存";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Font = new System.Drawing.Font("华文中宋", 10F);
            this.BtnClear.ForeColor = System.Drawing.Color.Crimson;
            this.BtnClear.Location = new System.Drawing.Point(623, 461);
            this.BtnClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(90, 42);
            this.BtnClear.TabIndex = 24;
            this.BtnClear.Text = "关闭";
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // TxtTax
            // 
            this.TxtTax.Font = new System.Drawing.Font("华文中宋", 10F);
            this.TxtTax.Location = new System.Drawing.Point(128, 378);
            this.TxtTax.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtTax.Name = "TxtTax";
            this.TxtTax.Size = new System.Drawing.Size(146, 34);
            this.TxtTax.TabIndex = 26;
            // 
            // LabTax
            // 
            this.LabTax.AutoSize = true;
            this.LabTax.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabTax.ForeColor = System.Drawing.Color.Blue;
            this.LabTax.Location = new System.Drawing.Point(68, 390);
            this.LabTax.Name = "LabTax";
            this.LabTax.Size = new System.Drawing.Size(56, 23);
            this.LabTax.TabIndex = 25;
            this.LabTax.Text = "税额:";
            // 
            // FrmInputGoods
            // 
            this.AcceptButton = this.BtnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 534);
            this.Controls.Add(this.TxtTax);
            this.Controls.Add(this.LabTax);
            this.Controls.Add(this.BtnClear);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.CbxIsExemption);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TxtAmount);
            this.Controls.Add(this.LabAmount);
            this.Controls.Add(this.TxtTaxAmount);
            this.Controls.Add(this.LabTaxAmount);
            this.Controls.Add(this.CbxRate);
            this.Controls.Add(this.TxtPrice);
            this.Controls.Add(this.LabPrice);
            this.Controls.Add(this.TxtTaxPrice);
            this.Controls.Add(this.LabTaxPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TxtNumber);
            this.Controls.Add(this.LabNumber);
            this.Controls.Add(this.TxtSpflbm);
            this.Controls.Add(this.LabSpflbm);
            this.Controls.Add(this.TxtUnit);
            this.Controls.Add(this.LabUnit);
            this.Controls.Add(this.TxtGoodsSpec);
            this.Controls.Add(this.LabGoodsSpec);
            this.Controls.Add(this.TxtGoodsName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmInputGoods";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加商品";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInputGoods_FormClosing);
            this.Load += new System.EventHandler(this.FrmInputGoods_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtGoodsName;
        private System.Windows.Forms.TextBox TxtGoodsSpec;
        private System.Windows.Forms.Label LabGoodsSpec;
        private System.Windows.Forms.TextBox TxtUnit;
        private System.Windows.Forms.Label LabUnit;
        private System.Windows.Forms.TextBox TxtSpflbm;
        private System.Windows.Forms.Label LabSpflbm;
        private System.Windows.Forms.TextBox TxtNumber;
        private System.Windows.Forms.Label LabNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LabTaxPrice;
        private System.Windows.Forms.TextBox TxtTaxPrice;
        private System.Windows.Forms.Label LabPrice;
        private System.Windows.Forms.TextBox TxtPrice;
        private System.Windows.Forms.ComboBox CbxRate;
        private System.Windows.Forms.TextBox TxtAmount;
        private System.Windows.Forms.Label LabAmount;
        private System.Windows.Forms.TextBox TxtTaxAmount;
        private System.Windows.Forms.Label LabTaxAmount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox CbxIsExemption;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnClear;
        private System.Windows.Forms.TextBox TxtTax;
        private System.Windows.Forms.Label LabTax;
    }
}
