/*
 * Creates or edits one user account, chosen by whether the public table field is null when the
 * form loads. In add mode it fetches a new id from helper and hides the old-password and add-time
 * fields; in edit mode it fills the fields from table. On save, edit mode first checks the hashed
 * old password. GetUser then builds a TableUsers from the controls, and if the required fields are
 * filled it is sent to helper.UserHelper with the "Add" action.
 */
using Newtonsoft.Json;
using ElsaVik;
using ZalleTorModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTor
{
	public class FrmUserEdit : Form
	{
		BllOrderPretreatment helper = new BllOrderPretreatment();
		ResultData<TableUsers> ResultData = new ResultData<TableUsers>();

		/// <summary>
		/// Must be set before the form loads: null selects add mode, otherwise it supplies the
		/// field values and the stored password hash.
		/// </summary>
		public TableUsers table;

		private IContainer components;
		private Label LabUserId;
		private TextBox TxtUserId;
		private Label labUserName;
		private Label labPassWord;
		private Label labRoleCode;
		private Label labName;
		private Label labEntid;
		private TextBox txtUserName;
		private TextBox txtPassWord;
		private TextBox txtRoleCode;
		private TextBox TxtName;
		private TextBox txtEntid;
		private CheckBox CboxStatus;
		private Button BtnSave;
		private TextBox TxtCheckPwd;
		private Label LabCheckPwd;
		private TextBox TxtAddTime;
		private Label labAddTime;

		public FrmUserEdit()
		{
			InitializeComponent();
		}
		private void BtnSave_Click(object sender, EventArgs e)
		{
			if (table != null)
			{
				// The typed old password is hashed the same way as in GetUser, so two hashes are
				// compared.
				var pwdin = FunEncryption.Md5To16(TxtCheckPwd.Text.Trim());
				if (table.PassWord != pwdin)
				{
					MessageBox.Show("原密码不匹配,请重新输入");
					return;
				}
			}
			var add = GetUser();
			// GetUser trims every field, so whitespace-only input counts as empty, and a blank
			// password in add mode fails here.
			if (add.UserName == "" || add.PassWord == "" || add.RoleCode == "" || add.Name == "")
			{
				MessageBox.Show("不能有空值");
				return;
			}

			ResultData = helper.UserHelper("Add", GetUser());
			if (ResultData.Success)
			{
				MessageBox.Show("提交成功!");
				this.Close();
			}
			else
			{
				MessageBox.Show(ResultData.Message);
			}
		}
		private TableUsers GetUser()
		{
			var userInfo = new TableUsers();
			userInfo.UserId = TxtUserId.Text.Trim();
			userInfo.UserName = txtUserName.Text.Trim();
			if (txtPassWord.Text.Trim() == "")
			{
				// A blank password box in edit mode keeps the stored hash unchanged.
				userInfo.PassWord = table != null ? table.PassWord : "";
			}
			else
			{
				userInfo.PassWord = FunEncryption.Md5To16(txtPassWord.Text.Trim());
			}

			userInfo.RoleCode = txtRoleCode.Text.Trim();
			userInfo.Status = CboxStatus.Checked == true ? 1 : 0;
			userInfo.Name = TxtName.Text.Trim();
			userInfo.EntId = txtEntid.Text.Trim();
			// TxtAddTime is visible only in edit mode, so edits keep the original add time while
			// new users get today's date as yyyy-MM-dd.
			if (TxtAddTime.Visible)
			{
				userInfo.AddTime = TxtAddTime.Text.Trim();
			}
			else
			{
				userInfo.AddTime = DateTime.Now.ToString("yyyy-MM-dd");
			}
			return userInfo;
		}
		private TableUsers GetUserId()
		{
			//获取添加账户最大编号防止重复
			return helper.UserHelper("GetUserId", new TableUsers()).DataModel;
		}
		private void LoadUser()
		{
			TxtUserId.Text = table.UserId;
			txtUserName.Text = table.UserName;
			txtRoleCode.Text = table.RoleCode;
			TxtName.Text = table.Name;
			txtEntid.Text = table.EntId;
			TxtAddTime.Text = table.AddTime;
			CboxStatus.Checked = table.Status == 1;
		}

		private void FrmUserEdit_Load(object sender, EventArgs e)
		{
			TxtUserId.ReadOnly = true;//不要进行更改
			// The id box is read-only, so the id comes only from the helper in add mode or from
			// table in edit mode.
			if (table == null)
			{
				LabCheckPwd.Visible = false;
				TxtCheckPwd.Visible = false;
				labAddTime.Visible = false;
				TxtAddTime.Visible = false;
				//获取账户Id
				var userId = GetUserId().UserId;
				TxtUserId.Text = userId;
			}
			else
			{
				LabCheckPwd.Visible = true;
				TxtCheckPwd.Visible = true;
				labAddTime.Visible = true;
				TxtAddTime.Visible = true;
				LoadUser();
			}
		}

		private void FrmUserEdit_FormClosing(object sender, FormClosingEventArgs e)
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
			this.LabUserId = new System.Windows.Forms.Label();
			this.TxtUserId = new System.Windows.Forms.TextBox();
			this.labUserName = new System.Windows.Forms.Label();
			this.labPassWord = new System.Windows.Forms.Label();
			this.labRoleCode = new System.Windows.Forms.Label();
			this.labName = new System.Windows.Forms.Label();
			this.labEntid = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtPassWord = new System.Windows.Forms.TextBox();
			this.txtRoleCode = new System.Windows.Forms.TextBox();
			this.TxtName = new System.Windows.Forms.TextBox();
			this.txtEntid = new System.Windows.Forms.TextBox();
			this.CboxStatus = new System.Windows.Forms.CheckBox();
			this.BtnSave = new System.Windows.Forms.Button();
			this.TxtCheckPwd = new System.Windows.Forms.TextBox();
			this.LabCheckPwd = new System.Windows.Forms.Label();
			this.TxtAddTime = new System.Windows.Forms.TextBox();
			this.labAddTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LabUserId
			// 
			this.LabUserId.AutoSize = true;
			this.LabUserId.Location = new System.Drawing.Point(69, 75);
			this.LabUserId.Name = "LabUserId";
			this.LabUserId.Size = new System.Drawing.Size(62, 18);
			this.LabUserId.TabIndex = 0;
			this.LabUserId.Text = "账户Id";
			// 
			// TxtUserId
			// 
			this.TxtUserId.Location = new System.Drawing.Point(215, 65);
			this.TxtUserId.Name = "TxtUserId";
			this.TxtUserId.Size = new System.Drawing.Size(200, 28);
			this.TxtUserId.TabIndex = 1;
			// 
			// labUserName
			// 
			this.labUserName.AutoSize = true;
			this.labUserName.Location = new System.Drawing.Point(51, 121);
			this.labUserName.Name = "labUserName";
			this.labUserName.Size = new System.Drawing.Size(80, 18);
			this.labUserName.TabIndex = 2;
			this.labUserName.Text = "登录账号";
			// 
			// labPassWord
			// 
			this.labPassWord.AutoSize = true;
			this.labPassWord.Location = new System.Drawing.Point(51, 167);
			this.labPassWord.Name = "labPassWord";
			this.labPassWord.Size = new System.Drawing.Size(80, 18);
			this.labPassWord.TabIndex = 4;
			this.labPassWord.Text = "登录密码";
			// 
			// labRoleCode
			// 
			this.labRoleCode.AutoSize = true;
			this.labRoleCode.Location = new System.Drawing.Point(51, 213);
			this.labRoleCode.Name = "labRoleCode";
			this.labRoleCode.Size = new System.Drawing.Size(80, 18);
			this.labRoleCode.TabIndex = 6;
			this.labRoleCode.Text = "RoleCode";
			// 
			// labName
			// 
			this.labName.AutoSize = true;
			this.labName.Location = new System.Drawing.Point(69, 261);
			this.labName.Name = "labName";
			this.labName.Size = new System.Drawing.Size(62, 18);
			this.labName.TabIndex = 8;
			this.labName.Text = "用户名";
			// 
			// labEntid
			// 
			this.labEntid.AutoSize = true;
			this.labEntid.Location = new System.Drawing.Point(51, 307);
			this.labEntid.Name = "labEntid";
			this.labEntid.Size = new System.Drawing.Size(80, 18);
			this.labEntid.TabIndex = 10;
			this.labEntid.Text = "机构内码";
			// 
			// txtUserName
			// 
			this.txtUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtUserName.Location = new System.Drawing.Point(215, 111);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(200, 28);
			this.txtUserName.TabIndex = 15;
			// 
			// txtPassWord
			// 
			this.txtPassWord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtPassWord.Location = new System.Drawing.Point(215, 157);
			this.txtPassWord.Name = "txtPassWord";
			this.txtPassWord.Size = new System.Drawing.Size(200, 28);
			this.txtPassWord.TabIndex = 16;
			// 
			// txtRoleCode
			// 
			this.txtRoleCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtRoleCode.Location = new System.Drawing.Point(215, 203);
			this.txtRoleCode.Name = "txtRoleCode";
			this.txtRoleCode.Size = new System.Drawing.Size(200, 28);
			this.txtRoleCode.TabIndex = 17;
			// 
			// TxtName
			// 
			this.TxtName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TxtName.Location = new System.Drawing.Point(215, 251);
			this.TxtName.Name = "TxtName";
			this.TxtName.Size = new System.Drawing.Size(200, 28);
			this.TxtName.TabIndex = 18;
			// 
			// txtEntid
			// 
			this.txtEntid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtEntid.Location = new System.Drawing.Point(215, 297);
			this.txtEntid.Name = "txtEntid";
			this.txtEntid.Size = new System.Drawing.Size(200, 28);
			this.txtEntid.TabIndex = 19;
			// 
			// CboxStatus
			// 
			this.CboxStatus.AutoSize = true;
			this.CboxStatus.Location = new System.Drawing.Point(215, 397);
			this.CboxStatus.Name = "CboxStatus";
			this.CboxStatus.Size = new System.Drawing.Size(70, 22);
			this.CboxStatus.TabIndex = 22;
			this.CboxStatus.Text = "启用";
			this.CboxStatus.UseVisualStyleBackColor = true;
			// 
			// BtnSave
			// 
			this.BtnSave.Location = new System.Drawing.Point(215, 486);
			this.BtnSave.Name = "BtnSave";
			this.BtnSave.Size = new System.Drawing.Size(116, 40);
			this.BtnSave.TabIndex = 23;
			this.BtnSave.Text = "提交";
			this.BtnSave.UseVisualStyleBackColor = true;
			this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
			// 
			// TxtCheckPwd
			// 
			this.TxtCheckPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TxtCheckPwd.Location = new System.Drawing.Point(215, 429);
			this.TxtCheckPwd.Name = "TxtCheckPwd";
			this.TxtCheckPwd.Size = new System.Drawing.Size(200, 28);
			this.TxtCheckPwd.TabIndex = 25;
			// 
			// LabCheckPwd
			// 
			this.LabCheckPwd.AutoSize = true;
			this.LabCheckPwd.Location = new System.Drawing.Point(51, 439);
			this.LabCheckPwd.Name = "LabCheckPwd";
			this.LabCheckPwd.Size = new System.Drawing.Size(98, 18);
			this.LabCheckPwd.TabIndex = 24;
			this.LabCheckPwd.Text = "原密码验证";
			// 
			// TxtAddTime
			// 
			this.TxtAddTime.Location = new System.Drawing.Point(215, 344);
			this.TxtAddTime.Name = "TxtAddTime";
			this.TxtAddTime.ReadOnly = true;
			this.TxtAddTime.Size = new System.Drawing.Size(200, 28);
			this.TxtAddTime.TabIndex = 27;
			this.TxtAddTime.TabStop = false;
			// 
			// labAddTime
			// 
			this.labAddTime.AutoSize = true;
			this.labAddTime.Location = new System.Drawing.Point(51, 354);
			this.labAddTime.Name = "labAddTime";
			this.labAddTime.Size = new System.Drawing.Size(80, 18);
			this.labAddTime.TabIndex = 26;
			this.labAddTime.Text = "添加时间";
			// 
			// FrmUserEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(510, 636);
			this.Controls.Add(this.TxtAddTime);
			this.Controls.Add(this.labAddTime);
			this.Controls.Add(this.TxtCheckPwd);
			this.Controls.Add(this.LabCheckPwd);
			this.Controls.Add(this.BtnSave);
			this.Controls.Add(this.CboxStatus);
			this.Controls.Add(this.txtEntid);
			this.Controls.Add(this.TxtName);
			this.Controls.Add(this.txtRoleCode);
			this.Controls.Add(this.txtPassWord);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.labEntid);
			this.Controls.Add(this.labName);
			this.Controls.Add(this.labRoleCode);
			this.Controls.Add(this.labPassWord);
			this.Controls.Add(this.labUserName);
			this.Controls.Add(this.TxtUserId);
			this.Controls.Add(this.LabUserId);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmUserEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "账号编辑";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUserEdit_FormClosing);
			this.Load += new System.EventHandler(this.FrmUserEdit_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
