namespace ZalleTor
{
    partial class FrmApiAuthentication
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmApiAuthentication));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.Remove = new System.Windows.Forms.Button();
            this.LabLoginType = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.BtnCheck = new System.Windows.Forms.Button();
            this.BtnSms = new System.Windows.Forms.Button();
            this.TxtCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.LabTaxAccountNumber = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.LabRemark = new System.Windows.Forms.Label();
            this.BtnCheckRzStatus = new System.Windows.Forms.Button();
            this.BtnApiRz = new System.Windows.Forms.Button();
            this.PictureBoxCode = new System.Windows.Forms.PictureBox();
            this.LabRzStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.TaskTimer = new System.Windows.Forms.Timer(this.components);
            this.txtSFZH = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxCode)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(333, 315);
            this.panel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(325, 311);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtSFZH);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.Remove);
            this.tabPage1.Controls.Add(this.LabLoginType);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.BtnCheck);
            this.tabPage1.Controls.Add(this.BtnSms);
            this.tabPage1.Controls.Add(this.TxtCode);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.LabTaxAccountNumber);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage1.Size = new System.Drawing.Size(317, 285);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "电子税务局登录";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("华文中宋", 9F);
            this.button3.ForeColor = System.Drawing.Color.Blue;
            this.button3.Location = new System.Drawing.Point(107, 211);
            this.button3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(77, 33);
            this.button3.TabIndex = 9;
            this.button3.Text = "免登录模式";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Remove
            // 
            this.Remove.Font = new System.Drawing.Font("华文中宋", 9F);
            this.Remove.ForeColor = System.Drawing.Color.Blue;
            this.Remove.Location = new System.Drawing.Point(26, 211);
            this.Remove.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(77, 33);
            this.Remove.TabIndex = 8;
            this.Remove.Text = "刷新";
            this.Remove.UseVisualStyleBackColor = true;
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // LabLoginType
            // 
            this.LabLoginType.AutoSize = true;
            this.LabLoginType.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabLoginType.Location = new System.Drawing.Point(86, 28);
            this.LabLoginType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabLoginType.Name = "LabLoginType";
            this.LabLoginType.Size = new System.Drawing.Size(50, 16);
            this.LabLoginType.TabIndex = 7;
            this.LabLoginType.Text = "未登录";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label4.Location = new System.Drawing.Point(16, 28);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "登录状态:";
            // 
            // BtnCheck
            // 
            this.BtnCheck.Font = new System.Drawing.Font("华文中宋", 9F);
            this.BtnCheck.ForeColor = System.Drawing.Color.Blue;
            this.BtnCheck.Location = new System.Drawing.Point(193, 211);
            this.BtnCheck.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnCheck.Name = "BtnCheck";
            this.BtnCheck.Size = new System.Drawing.Size(77, 33);
            this.BtnCheck.TabIndex = 5;
            this.BtnCheck.Text = "提交";
            this.BtnCheck.UseVisualStyleBackColor = true;
            this.BtnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
            // 
            // BtnSms
            // 
            this.BtnSms.ForeColor = System.Drawing.Color.Blue;
            this.BtnSms.Location = new System.Drawing.Point(191, 58);
            this.BtnSms.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnSms.Name = "BtnSms";
            this.BtnSms.Size = new System.Drawing.Size(79, 24);
            this.BtnSms.TabIndex = 4;
            this.BtnSms.Text = "发送验证码";
            this.BtnSms.UseVisualStyleBackColor = true;
            this.BtnSms.Click += new System.EventHandler(this.BtnSms_Click);
            // 
            // TxtCode
            // 
            this.TxtCode.Location = new System.Drawing.Point(89, 147);
            this.TxtCode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.TxtCode.Name = "TxtCode";
            this.TxtCode.Size = new System.Drawing.Size(184, 21);
            this.TxtCode.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label3.Location = new System.Drawing.Point(23, 151);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "验证码：";
            // 
            // LabTaxAccountNumber
            // 
            this.LabTaxAccountNumber.AutoSize = true;
            this.LabTaxAccountNumber.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabTaxAccountNumber.ForeColor = System.Drawing.Color.Blue;
            this.LabTaxAccountNumber.Location = new System.Drawing.Point(83, 62);
            this.LabTaxAccountNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabTaxAccountNumber.Name = "LabTaxAccountNumber";
            this.LabTaxAccountNumber.Size = new System.Drawing.Size(107, 16);
            this.LabTaxAccountNumber.TabIndex = 1;
            this.LabTaxAccountNumber.Text = "11111111111";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label1.Location = new System.Drawing.Point(17, 62);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "数电账号:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.LabRemark);
            this.tabPage2.Controls.Add(this.BtnCheckRzStatus);
            this.tabPage2.Controls.Add(this.BtnApiRz);
            this.tabPage2.Controls.Add(this.PictureBoxCode);
            this.tabPage2.Controls.Add(this.LabRzStatus);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage2.Size = new System.Drawing.Size(317, 285);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "认证";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // LabRemark
            // 
            this.LabRemark.AutoSize = true;
            this.LabRemark.Font = new System.Drawing.Font("华文中宋", 9F);
            this.LabRemark.ForeColor = System.Drawing.Color.Red;
            this.LabRemark.Location = new System.Drawing.Point(23, 241);
            this.LabRemark.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabRemark.Name = "LabRemark";
            this.LabRemark.Size = new System.Drawing.Size(125, 14);
            this.LabRemark.TabIndex = 13;
            this.LabRemark.Text = "请用税务App扫码认证";
            // 
            // BtnCheckRzStatus
            // 
            this.BtnCheckRzStatus.Font = new System.Drawing.Font("华文中宋", 9F);
            this.BtnCheckRzStatus.ForeColor = System.Drawing.Color.Blue;
            this.BtnCheckRzStatus.Location = new System.Drawing.Point(239, 227);
            this.BtnCheckRzStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnCheckRzStatus.Name = "BtnCheckRzStatus";
            this.BtnCheckRzStatus.Size = new System.Drawing.Size(60, 27);
            this.BtnCheckRzStatus.TabIndex = 12;
            this.BtnCheckRzStatus.Text = "确定";
            this.BtnCheckRzStatus.UseVisualStyleBackColor = true;
            this.BtnCheckRzStatus.Click += new System.EventHandler(this.BtnCheckRzStatus_Click);
            // 
            // BtnApiRz
            // 
            this.BtnApiRz.Font = new System.Drawing.Font("华文中宋", 9F);
            this.BtnApiRz.ForeColor = System.Drawing.Color.Blue;
            this.BtnApiRz.Location = new System.Drawing.Point(239, 41);
            this.BtnApiRz.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnApiRz.Name = "BtnApiRz";
            this.BtnApiRz.Size = new System.Drawing.Size(60, 27);
            this.BtnApiRz.TabIndex = 11;
            this.BtnApiRz.Text = "刷新";
            this.BtnApiRz.UseVisualStyleBackColor = true;
            this.BtnApiRz.Click += new System.EventHandler(this.BtnApiRz_Click);
            // 
            // PictureBoxCode
            // 
            this.PictureBoxCode.Location = new System.Drawing.Point(25, 41);
            this.PictureBoxCode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.PictureBoxCode.Name = "PictureBoxCode";
            this.PictureBoxCode.Size = new System.Drawing.Size(173, 184);
            this.PictureBoxCode.TabIndex = 10;
            this.PictureBoxCode.TabStop = false;
            // 
            // LabRzStatus
            // 
            this.LabRzStatus.AutoSize = true;
            this.LabRzStatus.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabRzStatus.Location = new System.Drawing.Point(91, 15);
            this.LabRzStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabRzStatus.Name = "LabRzStatus";
            this.LabRzStatus.Size = new System.Drawing.Size(50, 16);
            this.LabRzStatus.TabIndex = 9;
            this.LabRzStatus.Text = "未认证";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label5.Location = new System.Drawing.Point(22, 15);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "认证状态:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.pictureBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage3.Size = new System.Drawing.Size(317, 285);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "扫码登录";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("华文中宋", 9F);
            this.button1.ForeColor = System.Drawing.Color.Blue;
            this.button1.Location = new System.Drawing.Point(239, 206);
            this.button1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 33);
            this.button1.TabIndex = 20;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("华文中宋", 9F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(23, 251);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 14);
            this.label2.TabIndex = 19;
            this.label2.Text = "请用税务App扫码认证";
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("华文中宋", 9F);
            this.button2.ForeColor = System.Drawing.Color.Blue;
            this.button2.Location = new System.Drawing.Point(239, 51);
            this.button2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 27);
            this.button2.TabIndex = 17;
            this.button2.Text = "刷新";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(4, 5);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 200);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // TaskTimer
            // 
            this.TaskTimer.Interval = 1000;
            this.TaskTimer.Tick += new System.EventHandler(this.TaskTimer_Tick);
            // 
            // txtSFZH
            // 
            this.txtSFZH.Location = new System.Drawing.Point(86, 105);
            this.txtSFZH.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtSFZH.Name = "txtSFZH";
            this.txtSFZH.Size = new System.Drawing.Size(184, 21);
            this.txtSFZH.TabIndex = 13;
            this.txtSFZH.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("华文中宋", 10F);
            this.label6.Location = new System.Drawing.Point(14, 105);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "身份证号:";
            this.label6.Visible = false;
            // 
            // FrmApiAuthentication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 315);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FrmApiAuthentication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "身份认证";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmApiAuthentication_FormClosing);
            this.Load += new System.EventHandler(this.FrmApiAuthentication_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxCode)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer TaskTimer;
        private System.Windows.Forms.Label LabTaxAccountNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BtnSms;
        private System.Windows.Forms.TextBox TxtCode;
        private System.Windows.Forms.Button BtnCheck;
        private System.Windows.Forms.Label LabLoginType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LabRzStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox PictureBoxCode;
        private System.Windows.Forms.Button BtnApiRz;
        private System.Windows.Forms.Button BtnCheckRzStatus;
        private System.Windows.Forms.Label LabRemark;
        private System.Windows.Forms.Button Remove;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox txtSFZH;
        private System.Windows.Forms.Label label6;
    }
}
