namespace ZalleTor
{
    partial class FrmOrderTask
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderTask));
            this.LabMessage = new System.Windows.Forms.Label();
            this.ProgressBarTask = new System.Windows.Forms.ProgressBar();
            this.TaskTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // LabMessage
            // 
            this.LabMessage.AutoSize = true;
            this.LabMessage.Font = new System.Drawing.Font("宋体", 9F);
            this.LabMessage.Location = new System.Drawing.Point(2, 11);
            this.LabMessage.Name = "LabMessage";
            this.LabMessage.Size = new System.Drawing.Size(116, 18);
            this.LabMessage.TabIndex = 0;
            this.LabMessage.Text = "开始执行....";
            // 
            // ProgressBarTask
            // 
            this.ProgressBarTask.Location = new System.Drawing.Point(6, 35);
            this.ProgressBarTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProgressBarTask.Name = "ProgressBarTask";
            this.ProgressBarTask.Size = new System.Drawing.Size(269, 50);
            this.ProgressBarTask.TabIndex = 1;
            // 
            // TaskTimer
            // 
            this.TaskTimer.Interval = 1000;
            this.TaskTimer.Tick += new System.EventHandler(this.TaskTimer_Tick);
            // 
            // FrmOrderTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 95);
            this.Controls.Add(this.ProgressBarTask);
            this.Controls.Add(this.LabMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmOrderTask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发票开具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrderTask_FormClosing);
            this.Load += new System.EventHandler(this.FrmOrderTask_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LabMessage;
        private System.Windows.Forms.ProgressBar ProgressBarTask;
        private System.Windows.Forms.Timer TaskTimer;
    }
}
