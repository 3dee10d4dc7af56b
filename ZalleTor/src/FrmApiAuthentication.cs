/*
 * Runs a login and face-authentication dialog for a tax account. On load it reads login and
 * authentication state from BaseDataSetup and ModelDataParameter.ZyApiParmt, then sets the labels
 * and enables buttons to match. The SMS, QR-code and button3 handlers each get a token from
 * ApiInvoiceZy before calling a login API. ErrorCode is set only when MDLLoginBll fails in
 * button3_Click, and BtnSms_Click, BtnCheck_Click and button1_Click branch on it, so button3
 * first, then send, then submit decides which API pairs a code request with its submit. A
 * successful login writes "Y" and the current time into BaseDataSetup.UserData.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;
using WebRegisterNewZDQD;
using static ZalleTorModel.ModelDataParameter;

namespace ZalleTor
{
    public partial class FrmApiAuthentication : Form
    {
        /// <summary>
        /// Set to the DataModel of a successful resetSms "获取验证码" call and passed back to resetSms
        /// "登录" on submit; it is null until a send succeeds and otherwise keeps the last stored
        /// value.
        /// </summary>
        private string Jsonstr { get; set; }

        /// <summary>
        /// Holds the MsgCode of the last failed MDLLoginBll in button3_Click; while it is null,
        /// BtnSms_Click and BtnCheck_Click both fall through to their SmsLoginBll branches and
        /// button1_Click sends "10".
        /// </summary>
        private string ErrorCode { get; set; }

        /// <summary>
        /// Set true once a code request succeeds; BtnCheck_Click reads it to tell whether a code
        /// was requested in this dialog.
        /// </summary>
        public bool IsSms;

        /// <summary>
        /// Seconds left before BtnSms is re-enabled; TaskTimer_Tick counts it down and resets it to
        /// 60, as do Remove_Click and the unsent branch of BtnCheck_Click.
        /// </summary>
        public int Index = 60;
        /// <summary>
        /// Replaced by each QR request (button2_Click or the 3104 branch of button3_Click);
        /// button1_Click sends its ewmid, so confirming before any request sends whatever a fresh
        /// 扫码登录 holds.
        /// </summary>
        扫码登录 model = new 扫码登录();

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmApiAuthentication()
        {
            // Only builds the controls and wires the handlers; all state setup happens later in
            // FrmApiAuthentication_Load.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApiAuthentication_Load(object sender, EventArgs e)
        {
            // Send, code entry and submit start disabled; the branches below re-enable BtnSms only
            // when the account is not logged in or its login has expired.
            BtnSms.Enabled = false;
            TxtCode.Enabled = false;
            BtnCheck.Enabled = false;

            // The confirm button and scan hint on the authentication tab stay hidden until
            // BtnApiRz_Click has shown a QR code.
            LabRemark.Visible = false;
            BtnCheckRzStatus.Visible = false;

            // BaseDataSetup comes from the static import of ModelDataParameter.
            var loginModel = BaseDataSetup;

            LabTaxAccountNumber.Text = loginModel.UserData.TaxAccountNumber;

            // Only the exact value "Y" shows button3; null or any other value hides it.
            if (loginModel.UserData.IsMDL == "Y")
            {
                button3.Show();
            }
            else
            {
                button3.Hide();
            }

            if (loginModel.UserData.TaxAccountLoginStatus == "Y")
            {
                LabLoginType.Text = "已登陆";
                LabLoginType.ForeColor = Color.Blue;

                // A logged-in account also has its face-auth state queried. An "E002" failure
                // re-reads BaseDataSetup, and a success with any code other than "S001" sets
                // AuthenticationStatus to "N". Any other failure leaves the status as it was.
                var result = new ApiInvoiceZy().GetFaceAuthStateBll();

                if (!result.Success && result.MsgCode == "E002")
                {
                    loginModel = BaseDataSetup;
                }
                else if (result.Success && result.MsgCode != "S001")
                {
                    ModelDataParameter.ZyApiParmt.AuthenticationStatus = "N";
                }
                // The login expires after more than 8 hours. Example: a stored time of 09:00 read
                // at 17:30 gives 8.5 hours, so the label turns red and BtnSms is enabled; at
                // exactly 8 hours it is still valid because the test is strictly greater. The
                // stored text is parsed with the current culture, matching the
                // DateTime.Now.ToString() used when it is written, and text that does not parse
                // makes DateTime.Parse throw.
                if (loginModel.UserData.TaxAccountLoginStatus == "Y" &&
                        !string.IsNullOrWhiteSpace(loginModel.UserData.TaxAccountLoginTime))
                {
                    var hour = new TimeSpan(DateTime.Now.Ticks - DateTime.Parse(loginModel.UserData.TaxAccountLoginTime).Ticks);
                    if (hour.TotalHours > 8)
                    {
                        loginModel.UserData.TaxAccountLoginStatus = "N";
                        LabLoginType.Text = "未登录";
                        LabLoginType.ForeColor = Color.Red;
                        BtnSms.Enabled = true;
                    }
                }
            }
            else
            {
                LabLoginType.Text = "未登录";
                LabLoginType.ForeColor = Color.Red;
                BtnSms.Enabled = true;
            }

            // Shows AuthenticationStatus after any change made by the face-auth query above.
            if (ModelDataParameter.ZyApiParmt.AuthenticationStatus == "Y")
            {
                LabRzStatus.Text = "已认证";
                LabRzStatus.ForeColor = Color.Blue;
            }
            else
            {
                LabRzStatus.Text = "未认证";
                LabRzStatus.ForeColor = Color.Red;
            }
        }



        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSms_Click(object sender, EventArgs e)
        {
            // Both the account number and the password must be set in UserData before any request
            // is made.
            if (string.IsNullOrWhiteSpace(BaseDataSetup.UserData.TaxAccountNumber) ||
                 string.IsNullOrWhiteSpace(BaseDataSetup.UserData.TaxAccountPwd))
            {
                MessageBox.Show("请设置电子税务局账号或密码", "提示");
                return;
            }
            var bll = new ApiInvoiceZy();

            // The token call runs first, and a failure stops before any code request.
            var resultToken = new ApiInvoiceZy().GetWebTokenBll();

            if (!resultToken.Success)
            {
                MessageBox.Show("系统错误" + resultToken.Message, "错误");
                return;
            }


            // For "3101" the code is requested through resetSms with the ID number from txtSFZH,
            // which button3_Click shows for this code. On success DataModel is kept in Jsonstr for
            // the submit and the countdown starts; result.Message is shown either way before
            // returning.
            if (ErrorCode == "3101")
            {
                var result = new ApiInvoiceZy().resetSms("获取验证码", txtSFZH.Text, null, null, null, null, null);

                if (result.Success)
                {
                    Jsonstr = result.DataModel;
                    MessageBox.Show("验证码发送成功，请不要关闭该页面，填完验证码之后点击提交");
                    IsSms = true;
                    BtnSms.Enabled = false;
                    TxtCode.Enabled = true;
                    BtnCheck.Enabled = true;
                    TaskTimer.Start();
                }

                MessageBox.Show(result.Message);
                return;
            }
            // For "3102" the code is requested through MDLLoginBll with "1" as the last argument;
            // if that fails the method ends without a message.
            if (ErrorCode == "3102")
            {
                var resultToken1 = new ApiInvoiceZy().MDLLoginBll("", "", false, "1");
                if (resultToken1.Success)
                {
                    MessageBox.Show("验证码发送成功，请不要关闭该页面，填完验证码之后点击提交");
                    IsSms = true;
                    BtnSms.Enabled = false;
                    TxtCode.Enabled = true;
                    BtnCheck.Enabled = true;
                    TaskTimer.Start();
                    return;
                }

            }
            else if (ErrorCode != "3103")
            {
                // Reached for every ErrorCode other than "3101", "3102" and "3103", including
                // null. For "3103" this method does nothing, because button3_Click has already
                // called newNoLoginAuthToken and enabled code entry.
                var resultToken2 = bll.SmsLoginBll("", "", "");

                if (!resultToken2.Success)
                {
                    MessageBox.Show("验证码发送失败" + resultToken2.Message, "错误");
                    return;
                }
                IsSms = true;
                BtnSms.Enabled = false;
                TxtCode.Enabled = true;
                BtnCheck.Enabled = true;
                TaskTimer.Start();
            }
        }

        /// <summary>
        /// 提交验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCheck_Click(object sender, EventArgs e)
        {
            // Stopping the countdown leaves BtnSms disabled with its current number unless the
            // branch below or Remove_Click resets it.
            TaskTimer.Stop();

            var code = TxtCode.Text;

            if (string.IsNullOrWhiteSpace(code))
            {
                MessageBox.Show("请输入验证码");
                return;
            }

            // When no code was requested here, the message is shown and send is re-enabled, but
            // the method does not return, so the submit below still runs.
            if (!IsSms)
            {
                MessageBox.Show("验证码已过期");
                BtnSms.Enabled = true;

                Index = 60;
                BtnSms.Text = "发送验证码";
            }


            var resultToken = new ApiInvoiceZy().GetWebTokenBll();

            if (!resultToken.Success)
            {
                MessageBox.Show("开票平台连接失败" + resultToken.Message);
                return;
            }
            // The submit API matches the one BtnSms_Click used for the same ErrorCode. "3101"
            // posts the typed code with Jsonstr through resetSms; only this branch also sets
            // AuthenticationStatus, calls SetLoginValues and hides BtnCheckRzStatus. Its result
            // message is shown even after "登录成功".
            if (ErrorCode == "3101")
            {
                var results = new ApiInvoiceZy().resetSms("登录", null, null, null, null, TxtCode.Text, Jsonstr);
                if (results.Success)
                {
                    MessageBox.Show("登录成功");
                    ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";

                    BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                    BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();

                    LabLoginType.Text = "已登录";

                    TxtCode.Text = "";
                    TxtCode.Enabled = false;
                    BtnCheck.Enabled = false;

                    new FunBaseData().SetApiLoginStatus();
                    new BllUsers().SetLoginValues();
                    BtnCheckRzStatus.Visible = false;
                }
                MessageBox.Show(results.Message);
                return;
            }
            // The "3102" submit calls MDLLoginBll with the code and "0"; a failure ends the method
            // without a message.
            if (ErrorCode == "3102")
            {
                var results = new ApiInvoiceZy().MDLLoginBll("", code, false, "0");
                if (results.Success)
                {
                    MessageBox.Show("登录成功");

                    BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                    BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();
                    LabLoginType.Text = "已登录";
                    TxtCode.Text = "";
                    TxtCode.Enabled = false;
                    BtnCheck.Enabled = false;

                    new FunBaseData().SetApiLoginStatus();
                    return;
                }
            }
            else if (ErrorCode == "3103")
            {
                // For "3103" the typed code goes to newNoLoginAuthToken, the same call
                // button3_Click made with an empty string to request it.
                var results = new ApiInvoiceZy().newNoLoginAuthToken(code);

                if (results.Success)
                {
                    MessageBox.Show("登录成功");
                    BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                    BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();
                    LabLoginType.Text = "已登录";
                    TxtCode.Text = "";
                    TxtCode.Enabled = false;
                    BtnCheck.Enabled = false;

                    new FunBaseData().SetApiLoginStatus();

                    return;
                }
                MessageBox.Show("登录失败" + results.Message);
            }
            else if (ErrorCode != "3104")
            {
                // Covers null and any code other than "3101" to "3104". For "3104" nothing is
                // submitted here, because that login finishes through the QR tab and
                // button1_Click.
                var results = new ApiInvoiceZy().SmsLoginBll("", code, "");

                if (!results.Success)
                {
                    MessageBox.Show("登录失败" + results.Message);
                    return;
                }
                MessageBox.Show("登录成功");

                BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();
                LabLoginType.Text = "已登录";
                TxtCode.Text = "";
                TxtCode.Enabled = false;
                BtnCheck.Enabled = false;

                new FunBaseData().SetApiLoginStatus();


            }


        }

        /// <summary>
        /// 验证码倒计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskTimer_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms as set in the designer. Example: starting from 60, the button
            // shows 59 after one second; on the 60th tick Index reaches 0, so the text and Index
            // reset, BtnSms is enabled and the timer stops.
            Index--;
            BtnSms.Text = Index.ToString();
            if (Index <= 0)
            {
                BtnSms.Enabled = true;
                Index = 60;
                BtnSms.Text = "发送验证码";
                TaskTimer.Stop();
            }
        }


        /// <summary>
        /// 认证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnApiRz_Click(object sender, EventArgs e)
        {
            // Any exception, including one from building the QR image, is shown as a message
            // instead of leaving the handler.
            try
            {
                if (string.IsNullOrWhiteSpace(BaseDataSetup.UserData.TaxAccountNumber) ||
                 string.IsNullOrWhiteSpace(BaseDataSetup.UserData.TaxAccountPwd))
                {
                    MessageBox.Show("请设置电子税务局账号或密码", "提示");
                    return;
                }
                var bll = new ApiInvoiceZy();


                var resultToken = bll.GetWebTokenBll();

                if (!resultToken.Success)
                {
                    MessageBox.Show("开票平台连接失败" + resultToken.Message);
                    return;
                }

                //1.查看认证状态
                var resultStatus = bll.GetFaceAuthStateBll();

                // A successful state query with "S001" means the account is already authenticated:
                // the status is set to "Y" and no QR code is fetched.
                if (resultStatus.Success && resultStatus.MsgCode == "S001")
                {
                    MessageBox.Show("当前账号已认证", "提示");
                    ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";
                    LabRzStatus.Text = "已认证";
                    LabRzStatus.ForeColor = Color.Red;
                    return;
                }

                //2.获取认证二维码
                var resultCode = bll.GetFaceImgBll();

                if (!resultCode.Success)
                {
                    MessageBox.Show("二维码获取失败" + resultCode.Message, "错误");
                    return;
                }




                // The QR image is made from resultCode.DataModel.ewm by FunFiles.FunCreateRQCode,
                // and its buffer is wrapped in a MemoryStream for Image.FromStream, which needs
                // that stream to stay open for as long as the image is in use.
                var img = new MemoryStream(FunFiles.FunCreateRQCode(resultCode.DataModel.ewm).GetBuffer());

                PictureBoxCode.Image = Image.FromStream(img);
                // After scanning, the user clicks BtnCheckRzStatus to confirm, which runs the
                // state query again.
                BtnCheckRzStatus.Visible = true;
                LabRemark.Visible = true;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统错误");
            }

        }


        /// <summary>
        /// 检查认证状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCheckRzStatus_Click(object sender, EventArgs e)
        {
            // Three outcomes: a failed query reports a read error, a success other than "S001"
            // reports failure, and "S001" sets AuthenticationStatus and also records the tax
            // account as logged in now, saved through SetLoginValues.
            var bll = new ApiInvoiceZy();

            //2.查看认证状态
            var resultStatus = bll.GetFaceAuthStateBll();

            if (!resultStatus.Success)
            {
                MessageBox.Show("认证状态读取失败" + resultStatus.Message, "错误");
                return;
            }

            if (resultStatus.MsgCode != "S001")
            {
                MessageBox.Show("认证失败", "提示");
                return;
            }

            MessageBox.Show("当前账号已认证", "提示");
            ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";

            //设置登录状态
            BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
            BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();
            new BllUsers().SetLoginValues();

            BtnCheckRzStatus.Visible = false;

        }



        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Remove_Click(object sender, EventArgs e)
        {
            // Lets the user request and submit again and restores the send text; TaskTimer and
            // IsSms are left as they are.
            TxtCode.Enabled = true;
            BtnCheck.Enabled = true;
            BtnSms.Enabled = true;

            Index = 60;
            BtnSms.Text = "发送验证码";



        }

        /// <summary>
        /// Empty; closing the form runs no extra steps.
        /// </summary>
        private void FrmApiAuthentication_FormClosing(object sender, FormClosingEventArgs e)
        {
        }



        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // Uses the same account checks and token step as BtnSms_Click before asking for a QR
            // code.
            if (string.IsNullOrWhiteSpace(BaseDataSetup.UserData.TaxAccountNumber) ||
                 string.IsNullOrWhiteSpace(BaseDataSetup.UserData.TaxAccountPwd))
            {
                MessageBox.Show("请设置电子税务局账号或密码", "提示");
                return;
            }
            var bll = new ApiInvoiceZy();

            var resultToken = new ApiInvoiceZy().GetWebTokenBll();

            if (!resultToken.Success)
            {
                MessageBox.Show("系统错误" + resultToken.Message, "错误");
                return;
            }

            // SmsLoginBll with "10" as the third argument returns the QR data as JSON in
            // DataModel; a null DataModel ends the method silently.
            var data = bll.SmsLoginBll("", "", "10");

            if (data.DataModel == null)
            {
                return;

            }
            // Replacing model means button1_Click confirms against this new ewmid; qrcode is
            // treated as a Base64 image.
            model = Newtonsoft.Json.JsonConvert.DeserializeObject<扫码登录>(data.DataModel);

            pictureBox1.Image = FunFiles.Base64StringToImage(model.qrcode);
        }

        /// <summary>
        /// 登录确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            var bll = new ApiInvoiceZy();

            // The third argument is "1" when button3_Click last failed with "3104" and "10"
            // otherwise. Example: after a "3104" failure it sends "1"; opening the QR tab directly
            // with ErrorCode null sends "10". On success only UserData is updated, with no label
            // change or SetApiLoginStatus call.
            var result = bll.SmsLoginBll(model.ewmid, "", ErrorCode == "3104" ? "1" : "10");

            if (result.Success)
            {
                BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();
                MessageBox.Show("登录成功");

            }
            else
            {
                MessageBox.Show(result.Message);
            }
        }

        /// <summary>
        /// 免登录登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            var bll = new ApiInvoiceZy();

            // The result of GetTokenBll is not checked, and MDLLoginBll with "0" then tries to log
            // in directly.
            bll.GetTokenBll();

            var result = new ApiInvoiceZy().MDLLoginBll("", "", false, "0");
            if (result.Success)
            {
                MessageBox.Show("登录成功");
                ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";

                BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();

                LabLoginType.Text = "已登录";

                TxtCode.Text = "";
                TxtCode.Enabled = false;
                BtnCheck.Enabled = false;

                new FunBaseData().SetApiLoginStatus();
                new BllUsers().SetLoginValues();

                BtnCheckRzStatus.Visible = false;
            }

            else
            {
                // The failure code is kept in ErrorCode, which decides which API BtnSms_Click,
                // BtnCheck_Click and button1_Click call next.
                ErrorCode = result.MsgCode;
                MessageBox.Show(result.Message);
                if (result.MsgCode == "3101")
                {
                    // For "3101" the hidden ID-number field is shown, and the user then clicks
                    // BtnSms, which sends txtSFZH.Text through resetSms.
                    MessageBox.Show("请填写身份证号后点击发送验证码");
                    txtSFZH.Visible = true;
                    label6.Visible = true;

                    return;
                }
                else if (result.MsgCode == "3102")
                {
                    // For "3102" the login is retried right away with "1" and, on success,
                    // finished here with the same updates as the direct success; on failure
                    // nothing more is shown.
                    var resultToken1 = new ApiInvoiceZy().MDLLoginBll("", "", false, "1");
                    if (resultToken1.Success)
                    {
                        MessageBox.Show("登录成功");
                        ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";

                        BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                        BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();

                        LabLoginType.Text = "已登录";

                        TxtCode.Text = "";
                        TxtCode.Enabled = false;
                        BtnCheck.Enabled = false;

                        new FunBaseData().SetApiLoginStatus();

                        new BllUsers().SetLoginValues();

                        BtnCheckRzStatus.Visible = false;
                        return;
                    }

                }
                else if (result.MsgCode == "3103")
                {
                    // For "3103" newNoLoginAuthToken with an empty code requests a code, and on
                    // success the form goes into the same waiting state as after a send, so
                    // BtnCheck_Click's "3103" branch can submit it.
                    var resultToken2 = new ApiInvoiceZy().newNoLoginAuthToken("");

                    if (resultToken2.Success)
                    {
                        IsSms = true;
                        BtnSms.Enabled = false;
                        TxtCode.Enabled = true;
                        BtnCheck.Enabled = true;
                        TaskTimer.Start();
                        MessageBox.Show("请填入验证码之后点击提交");
                        return;
                    }
                }
                else
                {
                    // Every code not handled above ends here; "3104" switches to a face QR login,
                    // and any other code shows the failure message.
                    if (ErrorCode == "3104")
                    {
                        // Fetches the QR code the same way button2_Click does, then selects tab
                        // index 2 (tabPage3) so button1_Click can confirm it with "1".
                        var resultSms = new ApiInvoiceZy().SmsLoginBll("", "", "10");

                        if (resultSms.DataModel == null)
                        {
                            return;

                        }
                        model = Newtonsoft.Json.JsonConvert.DeserializeObject<扫码登录>(resultSms.DataModel);
                        tabControl1.SelectTab(2);
                        pictureBox1.Image = FunFiles.Base64StringToImage(model.qrcode);
                        MessageBox.Show("请进行人脸二维码登录");

                        return;
                    }

                    MessageBox.Show("登录失败" + result.Message);
                }
            }
        }

        /// <summary>
        /// 验证码确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button4_Click(object sender, EventArgs e)
        {
            // button1.Text is used as a two-step state. When it reads "3101发送", a code is
            // requested with the ID number, and on success the text changes to "3101提交" so the
            // next click submits.
            if (button1.Text == "3101发送")
            {
                var result = new ApiInvoiceZy().resetSms("获取验证码", txtSFZH.Text, null, null, null, null, null);

                if (result.Success)
                {
                    Jsonstr = result.DataModel;
                    button1.Text = "3101提交";
                    MessageBox.Show("验证码发送成功，请不要关闭该页面，填完验证码之后点击3101提交");
                }

                MessageBox.Show(result.Message);
                return;
            }
            // Submits the typed code with Jsonstr through resetSms and, on success, makes the same
            // updates as the "3101" branch of BtnCheck_Click; the result message is shown either
            // way.
            var results = new ApiInvoiceZy().resetSms("登录", null, null, null, null, TxtCode.Text, Jsonstr);
            if (results.Success)
            {
                MessageBox.Show("登录成功");
                ModelDataParameter.ZyApiParmt.AuthenticationStatus = "Y";

                BaseDataSetup.UserData.TaxAccountLoginStatus = "Y";
                BaseDataSetup.UserData.TaxAccountLoginTime = DateTime.Now.ToString();

                LabLoginType.Text = "已登录";

                TxtCode.Text = "";
                TxtCode.Enabled = false;
                BtnCheck.Enabled = false;

                new FunBaseData().SetApiLoginStatus();

                new BllUsers().SetLoginValues();

                BtnCheckRzStatus.Visible = false;
            }

            MessageBox.Show(results.Message);
        }
    }
}
