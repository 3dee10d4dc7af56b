namespace ZalleTor
{
    partial class FrmAutomaticTask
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
            this.LabOrderNo = new System.Windows.Forms.Label();
            this.ProgressBarTask = new System.Windows.Forms.ProgressBar();
            this.LabMessage = new System.Windows.Forms.Label();
            this.TaskTimer = new System.Windows.Forms.Timer(this.components);
            this.LabTaskMsg = new System.Windows.Forms.Label();
            this.BtnTaskStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabOrderNo
            // 
            this.LabOrderNo.AutoSize = true;
            this.LabOrderNo.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabOrderNo.ForeColor = System.Drawing.Color.Tomato;
            this.LabOrderNo.Location = new System.Drawing.Point(130, 167);
            this.LabOrderNo.Name = "LabOrderNo";
            this.LabOrderNo.Size = new System.Drawing.Size(256, 23);
            this.LabOrderNo.TabIndex = 1;
            this.LabOrderNo.Text = "当前正在执行:0000000000";
            // 
            // ProgressBarTask
            // 
            this.ProgressBarTask.Location = new System.Drawing.Point(9, 98);
            this.ProgressBarTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProgressBarTask.Name = "ProgressBarTask";
            this.ProgressBarTask.Size = new System.Drawing.Size(562, 50);
            this.ProgressBarTask.TabIndex = 4;
            // 
            // LabMessage
            // 
            this.LabMessage.AutoSize = true;
            this.LabMessage.Font = new System.Drawing.Font("华文中宋", 9F);
            this.LabMessage.Location = new System.Drawing.Point(14, 22);
            this.LabMessage.Name = "LabMessage";
            this.LabMessage.Size = new System.Drawing.Size(105, 20);
            this.LabMessage.TabIndex = 5;
            this.LabMessage.Text = "开始执行....";
            // 
            // TaskTimer
            // 
            this.TaskTimer.Interval = 1000;
            this.TaskTimer.Tick += new System.EventHandler(this.TaskTimer_Tick);
            // 
            // LabTaskMsg
            // 
            this.LabTaskMsg.AutoSize = true;
            this.LabTaskMsg.Font = new System.Drawing.Font("华文中宋", 10F);
            this.LabTaskMsg.ForeColor = System.Drawing.Color.Blue;
            this.LabTaskMsg.Location = new System.Drawing.Point(176, 53);
            this.LabTaskMsg.Name = "LabTaskMsg";
            this.LabTaskMsg.Size = new System.Drawing.Size(194, 23);
            this.LabTaskMsg.TabIndex = 6;
            this.LabTaskMsg.Text = "共0条任务，已执行0";
            // 
            // BtnTaskStop
            // 
            this.BtnTaskStop.Font = new System.Drawing.Font("华文中宋", 10F);
            this.BtnTaskStop.ForeColor = System.Drawing.Color.Crimson;
            this.BtnTaskStop.Location = new System.Drawing.Point(195, 223);
            this.BtnTaskStop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnTaskStop.Name = "BtnTaskStop";
            this.BtnTaskStop.Size = new System.Drawing.Size(155, 42);
            this.BtnTaskStop.TabIndex = 7;
            this.BtnTaskStop.Text = "结束任务";
            this.BtnTaskStop.UseVisualStyleBackColor = true;
            this.BtnTaskStop.Click += new System.EventHandler(this.BtnTaskStop_Click);
            // 
            // FrmAutomaticTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 280);
            this.Controls.Add(this.BtnTaskStop);
            this.Controls.Add(this.LabTaskMsg);
            this.Controls.Add(this.LabMessage);
            this.Controls.Add(this.ProgressBarTask);
            this.Controls.Add(this.LabOrderNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "FrmAutomaticTask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAutomaticTask";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutomaticTask_FormClosing);
            this.Load += new System.EventHandler(this.FrmAutomaticTask_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LabOrderNo;
        private System.Windows.Forms.ProgressBar ProgressBarTask;
        private System.Windows.Forms.Label LabMessage;
        private System.Windows.Forms.Timer TaskTimer;
        private System.Windows.Forms.Label LabTaskMsg;
        private System.Windows.Forms.Button BtnTaskStop;
    }
}
