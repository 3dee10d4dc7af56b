/*
 * Shows a login dialog that must succeed before the rest of the program may run. On load it
 * pre-fills the remembered name and password from the shared user data. A login click runs the
 * registration check, which fills the shared connection settings. It then shows the data-load
 * dialog, validates the credentials and saves the user data. Closing the form without a successful
 * login ends the whole process.
 */
using ElsaVik;
using ZalleTorModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WebRegister;


namespace ZalleTor
{
    public class FrmLogin : Form
    {
        /// <summary>
        /// Set to true only after a successful login; FrmLogin_FormClosed reads it to decide
        /// whether to end the process.
        /// </summary>
        public bool IsOpen = false;

        private IContainer components = null;
        private Button btnRegrist;
        private Button BtnUserLogin;
        private TextBox txtPwd;
        private Label label2;
        private TextBox txtLgnName;
        private Label label1;
        private CheckBox CbxIsPwd;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);



        public FrmLogin()
        {
            InitializeComponent();
            // TopMost keeps the dialog above other windows at startup; both click handlers turn it
            // off before showing any message box or child dialog.
            this.TopMost = true;
            Activate();
            if (Environment.OSVersion.Platform != PlatformID.Unix) SetForegroundWindow(Handle); // Mono没有user32.dll
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            LoadUserData();

        }
        /// <summary>
        /// Load the user data
        /// </summary>
        public void LoadUserData()
        {
            ModelUserData modelUserData = ModelDataParameter.BaseDataSetup.UserData;
            if (modelUserData == null)
            {
                return;
            }
            // Fields are pre-filled only when IsDefault is exactly "Y", which EditUserData writes
            // when the remember box is checked; any other value, including null, leaves them
            // empty.
            if (modelUserData.IsDefault != "Y")
            {
                return;
            }
            string userName = modelUserData.UserName;
            string password = modelUserData.PassWord;
            this.CbxIsPwd.Checked = true;
            this.txtLgnName.Text = userName;
            this.txtPwd.Text = password;
        }

        /// <summary>
        /// 修改用户名密码
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <param name="entid"></param>
        public void EditUserData(String userName, String passWord, String entid)
        {
            // Changes the shared UserData object in place and expects it to be non-null, unlike
            // LoadUserData, which checks for null.
            ModelUserData modelUserData = ModelDataParameter.BaseDataSetup.UserData;
            modelUserData.UserName = userName;
            modelUserData.PassWord = passWord;
            // Entid comes from the DataModel of the login result; a null value stays null instead
            // of being trimmed.
            modelUserData.Entid = entid?.Trim();
            // Starts as "N" so that unchecking the box clears a remembered login for the next
            // LoadUserData.
            modelUserData.IsDefault = "N";
            if (this.CbxIsPwd.Checked)
            {
                modelUserData.IsDefault = "Y";
            }
            ModelDataParameter.BaseDataSetup.UserData = modelUserData;
            //修改本地化数据
            new FunBaseData().SetModelUserData();
        }

        /// <summary>
        /// 登陆验证点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnUserLogin_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            //验证是否已经注册
            ResultData<String> data = CheckWebRegrist();
            // Registration is checked before the credentials are read; on failure the form stays
            // open for another try.
            if (!data.Success)
            {
                MessageBox.Show(data.Message);
                return;
            }

            FrmDataLoad loadData = new FrmDataLoad();
            // The data-load dialog runs modally and returns before the text boxes are read, so it
            // runs even when the name or password is blank.
            loadData.ShowDialog();
            String userName = txtLgnName.Text;
            String password = txtPwd.Text;
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                MessageBox.Show("用户名或密码不能为空");
                return;
            }
            ResultData<String> resultusr = new BllUsers().UserLoginBll(userName,password);
            if (!resultusr.Success)
            {
                MessageBox.Show(resultusr.Message);
                return;
            }
            // User data is saved only after the credentials are accepted.
            EditUserData(userName, password, resultusr.DataModel);
            IsOpen = true;
            // Close raises FormClosed, and because IsOpen is already true that handler returns
            // early instead of exiting.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// Registration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegrist_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            FrmWebRegrist frmWebRegrist = new FrmWebRegrist();
            frmWebRegrist.ShowDialog();
        }

        private void FrmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (IsOpen)
            {
                return;
            }
            // Ends the process with exit code 0 whenever the form closes without a successful
            // login.
            Environment.Exit(0);
            this.Dispose();
            this.Close();
        }

        /// <summary>
        /// 验证注册信息
        /// </summary>
        /// <returns></returns>
        private ResultData<String> CheckWebRegrist()
        {
            String ssfs = "";
            // Both registrations can be active at once. In that case both flags are set, RegName
            // ends up from the second block, and the connection string stays the one from this
            // block.
            if (Register.Instence.IsRegister)
            {
                ModelDataParameter.IsMadeInvoice = true;
                ModelDataParameter.RegName = Register.Instence.Dwmch;
                ModelDataParameter.SqlConnectString = Register.Instence.ConnectString;
                ModelDataParameter.BaseDataSetup.SystemSetup.ConnectionString = ModelDataParameter.SqlConnectString;
                ssfs = "手动";
            }

            if (WebRegisterZDQD.Register.Instence.IsRegister)
            {
                ModelDataParameter.IsAutomaticInvoice = true;
                ModelDataParameter.RegName = WebRegisterZDQD.Register.Instence.Dwmch;
                if (!Register.Instence.IsRegister)
                {
                    ModelDataParameter.SqlConnectString = WebRegisterZDQD.Register.Instence.ConnectString;
                    ssfs = "自动";
                }
                ModelDataParameter.BaseDataSetup.SystemSetup.ConnectionString = ModelDataParameter.SqlConnectString;
            }

            // This method only ever sets these flags to true, so a flag set by an earlier call
            // still counts here.
            if (!ModelDataParameter.IsAutomaticInvoice&&!ModelDataParameter.IsMadeInvoice)
            {
                return new ResultData<string>() { Success = false, Message = "系统未注册,请注册后重试,如果等待时间过长,请检查注册端口是否配置正确" };
            }

            if (string.IsNullOrWhiteSpace(ModelDataParameter.SqlConnectString))
            {
                return new ResultData<string>() { Success = false, Message = "数据库连接配置错误" };
            }
            //如果数据库是Oracle
            if (ModelDataParameter.SqlConnectString.Contains("DESCRIPTION"))
            {
                ModelDataParameter.DataBaseType = "OracleData";
                ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType = "OracleData";
                ssfs = ssfs + ":OracleData";
            } 
            else
            {
                ssfs = ssfs + ":Sql";
            }
            return new ResultData<string>() { Success = true };
        }

        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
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

        /// <summary>
        /// Builds the controls and wires the events. AcceptButton makes Enter trigger the login,
        /// and the password box masks its input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLogin));
            this.btnRegrist = new Button();
            this.BtnUserLogin = new Button();
            this.txtPwd = new TextBox();
            this.label2 = new Label();
            this.txtLgnName = new TextBox();
            this.label1 = new Label();
            this.CbxIsPwd = new CheckBox();
            this.SuspendLayout();
            // 
            // btnRegrist
            // 
            this.btnRegrist.BackColor = SystemColors.ButtonFace;
            this.btnRegrist.Font = new Font("黑体", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnRegrist.ForeColor = SystemColors.ControlText;
            this.btnRegrist.Location = new Point(211, 161);
            this.btnRegrist.Margin = new Padding(2, 3, 2, 3);
            this.btnRegrist.Name = "btnRegrist";
            this.btnRegrist.Size = new Size(73, 23);
            this.btnRegrist.TabIndex = 12;
            this.btnRegrist.Text = "注册配置";
            this.btnRegrist.UseVisualStyleBackColor = false;
            this.btnRegrist.Click += new EventHandler(this.btnRegrist_Click);
            // 
            // BtnUserLogin
            // 
            this.BtnUserLogin.Font = new Font("黑体", 10F);
            this.BtnUserLogin.ForeColor = SystemColors.HotTrack;
            this.BtnUserLogin.Location = new Point(111, 116);
            this.BtnUserLogin.Margin = new Padding(2, 1, 2, 1);
            this.BtnUserLogin.Name = "BtnUserLogin";
            this.BtnUserLogin.Size = new Size(77, 25);
            this.BtnUserLogin.TabIndex = 11;
            this.BtnUserLogin.Text = "登陆";
            this.BtnUserLogin.UseVisualStyleBackColor = true;
            this.BtnUserLogin.Click += new EventHandler(this.BtnUserLogin_Click);
            // 
            // txtPwd
            // 
            this.txtPwd.ImeMode = ImeMode.NoControl;
            this.txtPwd.Location = new Point(95, 71);
            this.txtPwd.Margin = new Padding(2, 1, 2, 1);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new Size(156, 21);
            this.txtPwd.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("黑体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = SystemColors.Highlight;
            this.label2.Location = new Point(25, 76);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "密码：";
            // 
            // txtLgnName
            // 
            this.txtLgnName.ImeMode = ImeMode.NoControl;
            this.txtLgnName.Location = new Point(95, 25);
            this.txtLgnName.Margin = new Padding(2, 1, 2, 1);
            this.txtLgnName.Name = "txtLgnName";
            this.txtLgnName.Size = new Size(156, 21);
            this.txtLgnName.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("黑体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = SystemColors.Highlight;
            this.label1.Location = new Point(25, 31);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "登录名：";
            // 
            // CbxIsPwd
            // 
            this.CbxIsPwd.AutoSize = true;
            this.CbxIsPwd.Font = new Font("黑体", 9F);
            this.CbxIsPwd.Location = new Point(119, 165);
            this.CbxIsPwd.Margin = new Padding(2, 3, 2, 3);
            this.CbxIsPwd.Name = "CbxIsPwd";
            this.CbxIsPwd.Size = new Size(72, 16);
            this.CbxIsPwd.TabIndex = 13;
            this.CbxIsPwd.Text = "记住密码";
            this.CbxIsPwd.UseVisualStyleBackColor = true;
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.BtnUserLogin;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(287, 185);
            this.Controls.Add(this.CbxIsPwd);
            this.Controls.Add(this.btnRegrist);
            this.Controls.Add(this.BtnUserLogin);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLgnName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "FrmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.FormClosing += new FormClosingEventHandler(this.FrmLogin_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmLogin_FormClosed);
            this.Load += new EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
