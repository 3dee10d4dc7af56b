/*
 * Shows and changes a saved host setting as an IP box and a port box. On load it reads the stored
 * string through FunFiles and splits it at the colon. On submit it joins the trimmed values as
 * "ip:port", saves them through FunFiles, then starts a new instance and exits the current
 * process.
 */
using ElsaVik;
using ZalleTorModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTor
{
	public class FrmWebRegrist : Form
	{
		private IContainer components;
		private Button btnRegrist;
		private TextBox txtRegristPost;
		private Label label1;
		private TextBox txtRegristIp;

		public FrmWebRegrist()
		{
			InitializeComponent();
			// Setting TopMost on and then off brings the window to the front once without keeping
			// it above other windows.
			TopMost = true;
			TopMost = false;
		}

		private void FrmWebRegrist_Load(object sender, EventArgs e)
		{
			GetRegristSetup();
		}

		private void btnRegrist_Click(object sender, EventArgs e)
		{
			string host_ip = txtRegristIp.Text;
			string host_port = txtRegristPost.Text;

			if (string.IsNullOrWhiteSpace(host_ip) || string.IsNullOrWhiteSpace(host_port))
			{
				MessageBox.Show("IP或端口不能为空！");
				return;
			}
			string strSocket = txtRegristIp.Text.Trim() + ":" + txtRegristPost.Text.Trim();
			new FunFiles().SetRegristSetupFun(strSocket);

            RestartApplicationButton_Click();
        }

        // 重新启动应用程序按钮点击事件
        private void RestartApplicationButton_Click()
        {
            // The new process is started before this one exits; if starting it throws, the current
            // program keeps running and shows the error.
            try
            {
                // 获取当前应用程序的执行文件路径
                System.Diagnostics.Process.Start(Application.ExecutablePath); // Mono下MainModule是mono本身

                // 关闭当前应用程序
                Application.Exit();
                Environment.Exit(0); // Mono的Application.Exit不触发FormClosed，登录窗体不会结束进程
            }
            catch (Exception ex)
            {
                MessageBox.Show("无法重新启动程序：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        public void GetRegristSetup( )
		{
			var resStr = new FunFiles().GetRegristSetupFun();
			if (!resStr.Success)
			{
				MessageBox.Show(resStr.Message);
				return;
			}
			// A successful read with blank data leaves both boxes empty.
			if (resStr.Success && string.IsNullOrWhiteSpace(resStr.DataModel))
			{
				return;
			}
			// For example "host:8080" fills host and 8080; without a colon only the IP box is
			// filled, and parts after a second colon are dropped.
			string[] str1 = resStr.DataModel.Split(':');//str1 是截取后的地址+端口
			txtRegristIp.Text = str1[0];
			if (str1.Length >= 2)
			{
				txtRegristPost.Text = str1[1];
			}
		}

		private void FrmWebRegrist_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWebRegrist));
			this.btnRegrist = new System.Windows.Forms.Button();
			this.txtRegristPost = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRegristIp = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnRegrist
			// 
			this.btnRegrist.Location = new System.Drawing.Point(317, 32);
			this.btnRegrist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnRegrist.Name = "btnRegrist";
			this.btnRegrist.Size = new System.Drawing.Size(84, 30);
			this.btnRegrist.TabIndex = 13;
			this.btnRegrist.Text = "修改";
			this.btnRegrist.UseVisualStyleBackColor = true;
			this.btnRegrist.Click += new System.EventHandler(this.btnRegrist_Click);
			// 
			// txtRegristPost
			// 
			this.txtRegristPost.Location = new System.Drawing.Point(202, 32);
			this.txtRegristPost.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtRegristPost.Name = "txtRegristPost";
			this.txtRegristPost.Size = new System.Drawing.Size(78, 28);
			this.txtRegristPost.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(181, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 18);
			this.label1.TabIndex = 11;
			this.label1.Text = ":";
			// 
			// txtRegristIp
			// 
			this.txtRegristIp.Location = new System.Drawing.Point(9, 32);
			this.txtRegristIp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtRegristIp.Name = "txtRegristIp";
			this.txtRegristIp.Size = new System.Drawing.Size(168, 28);
			this.txtRegristIp.TabIndex = 10;
			// 
			// FrmWebRegrist
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 95);
			this.Controls.Add(this.btnRegrist);
			this.Controls.Add(this.txtRegristPost);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtRegristIp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "FrmWebRegrist";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "注册设置";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWebRegrist_FormClosing);
			this.Load += new System.EventHandler(this.FrmWebRegrist_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
