namespace ZalleTor
{
    partial class FrmAutomaticSetup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutomaticSetup));
            this.TxtTaskInterval = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TxtOrderDay = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CbxPrint = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.MinShow = new System.Windows.Forms.CheckBox();
            this.cbxProcGetPrint = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // TxtTaskInterval
            // 
            this.TxtTaskInterval.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtTaskInterval.Location = new System.Drawing.Point(264, 110);
            this.TxtTaskInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtTaskInterval.Name = "TxtTaskInterval";
            this.TxtTaskInterval.Size = new System.Drawing.Size(102, 30);
            this.TxtTaskInterval.TabIndex = 55;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label5.Location = new System.Drawing.Point(79, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(175, 23);
            this.label5.TabIndex = 54;
            this.label5.Text = "任务刷新间隔(S)：";
            // 
            // TxtOrderDay
            // 
            this.TxtOrderDay.Font = new System.Drawing.Font("宋体", 10F);
            this.TxtOrderDay.Location = new System.Drawing.Point(264, 50);
            this.TxtOrderDay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtOrderDay.Name = "TxtOrderDay";
            this.TxtOrderDay.Size = new System.Drawing.Size(102, 30);
            this.TxtOrderDay.TabIndex = 57;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label1.Location = new System.Drawing.Point(79, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 23);
            this.label1.TabIndex = 56;
            this.label1.Text = "单据日期间隔(D)：";
            // 
            // CbxPrint
            // 
            this.CbxPrint.AutoSize = true;
            this.CbxPrint.Font = new System.Drawing.Font("华文中宋", 10F);
            this.CbxPrint.Location = new System.Drawing.Point(83, 163);
            this.CbxPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CbxPrint.Name = "CbxPrint";
            this.CbxPrint.Size = new System.Drawing.Size(116, 27);
            this.CbxPrint.TabIndex = 61;
            this.CbxPrint.Text = "自动打印";
            this.CbxPrint.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(82, 359);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(183, 40);
            this.btnSave.TabIndex = 100;
            this.btnSave.Text = "存盘";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // MinShow
            // 
            this.MinShow.AutoSize = true;
            this.MinShow.Font = new System.Drawing.Font("华文中宋", 10F);
            this.MinShow.Location = new System.Drawing.Point(83, 246);
            this.MinShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinShow.Name = "MinShow";
            this.MinShow.Size = new System.Drawing.Size(116, 27);
            this.MinShow.TabIndex = 101;
            this.MinShow.Text = "静默执行";
            this.MinShow.UseVisualStyleBackColor = true;
            // 
            // cbxProcGetPrint
            // 
            this.cbxProcGetPrint.AutoSize = true;
            this.cbxProcGetPrint.Font = new System.Drawing.Font("华文中宋", 10F);
            this.cbxProcGetPrint.Location = new System.Drawing.Point(82, 198);
            this.cbxProcGetPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxProcGetPrint.Name = "cbxProcGetPrint";
            this.cbxProcGetPrint.Size = new System.Drawing.Size(236, 27);
            this.cbxProcGetPrint.TabIndex = 102;
            this.cbxProcGetPrint.Text = "过程获取单据是否打印";
            this.cbxProcGetPrint.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("华文中宋", 10F);
            this.checkBox1.Location = new System.Drawing.Point(83, 290);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(234, 41);
            this.checkBox1.TabIndex = 103;
            this.checkBox1.Tag = "同一单据待处理有流水号自动删除，为自动让行";
            this.checkBox1.Text = "自动任务优先";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // FrmAutomaticSetup
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 498);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cbxProcGetPrint);
            this.Controls.Add(this.MinShow);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.CbxPrint);
            this.Controls.Add(this.TxtOrderDay);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxtTaskInterval);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmAutomaticSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动开票设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutomaticSetup_FormClosing);
            this.Load += new System.EventHandler(this.FrmAutomaticSetup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox TxtTaskInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TxtOrderDay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox CbxPrint;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox MinShow;
        private System.Windows.Forms.CheckBox cbxProcGetPrint;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
