/*
 * Backs a settings dialog that copies the shared ModelDataParameter.BaseDataSetup into the tabbed
 * controls on load, and copies them back on save. Loading first fills the printer and font lists,
 * then LoadSetupData sets each control: "Y"/"N" strings become check boxes and numeric strings go
 * into the spin boxes. Printer and paper selection are chained through TextChanged handlers: a
 * printer name reloads paperList, and a paper name picks the matching PaperSize into the paper
 * field. btnSave checks a few inputs, writes every control back as text or "Y"/"N", assigns the
 * model to BaseDataSetup and shows the message returned by SetModelSetupBaseData. On the
 * connection tab, a password prompt reveals the stored connection string, and a second button then
 * sets a temporary one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;
using System.Drawing.Text;
namespace ZalleTor
{
    public partial class FrmSetupParameter : Form
    {
        /// <summary>
        /// Paper sizes of the printer named in CbxPrinterName, set by LoadPaperSizes and searched
        /// by SizeList_TextChanged. It stays null until a printer name has been set, and while it
        /// is null, changing SizeList cannot change the paper field.
        /// </summary>
        private PrinterSettings.PaperSizeCollection paperList;

        /// <summary>
        /// PaperSize that btnSave stores. It starts as an empty PaperSize, so it is not null, and
        /// is then replaced by the stored size on load or by the entry matching the SizeList text.
        /// </summary>
        private PaperSize paper = new PaperSize();

        public PrinterSettings PrinterSettings { get; set; }

        public FrmSetupParameter()
        {
            InitializeComponent();
        }
        
        #region 加载

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSetupSystem_Load(object sender, EventArgs e)
        {
            // The temporary connection string button stays hidden until button2_Click_1 accepts
            // the password. The account box is read-only because btnSave builds its text from the
            // bank name and number.
            button3.Visible = false;
            TxtAccount.ReadOnly = true;
            // Printers and fonts are listed before LoadSetupData runs. This lets setting
            // CbxPrinterName.Text load its paper sizes, and lets FamilyList.SelectedItem match an
            // existing font entry.
            LoadPrintName();

            LoadFamily();
            //加载设置资料
            LoadSetupData();
           

        }
        /// <summary>
        /// 加载设置数据
        /// </summary>
        private void LoadSetupData()
        {
            // Every flag below is stored as a string, and only an exact "Y" checks a box; "N",
            // "y", an empty string or any other value leaves it unchecked. The if-blocks only ever
            // set Checked to true, which gives the same result as the ternaries because the
            // controls start unchecked.
            ModelSetupBase modelSetup = ModelDataParameter.BaseDataSetup;
            TxtTaxName.Text = modelSetup.EnterpriseSetup.Name;
            TxtTaxNum.Text = modelSetup.EnterpriseSetup.TaxNum;
            TxtAddress.Text = modelSetup.EnterpriseSetup.Address;
            TxtTelPhone.Text = modelSetup.EnterpriseSetup.TelPhone;
            txtBankName.Text = modelSetup.EnterpriseSetup.BankName;
            txtBankNumber.Text = modelSetup.EnterpriseSetup.BankNumber;
            TxtAccount.Text = modelSetup.EnterpriseSetup.Account;
            TxtClerk.Text = modelSetup.InvoiceSetup.Clerk;
            txtFHR.Text= modelSetup.InvoiceSetup.FHR;
            txtSHR.Text= modelSetup.InvoiceSetup.SHR;
            callback.Text = modelSetup.InvoiceSetup.CallBack;
            TxtMachineCode.Text = modelSetup.InvoiceSetup.MachineCode;
            AutoGetRedHH.Checked=modelSetup.InvoiceSetup.AutoGetHH == "Y";
            sljy.Checked = modelSetup.InvoiceSetup.sljy == "Y";
            cbxzrShownum.Checked = modelSetup.InvoiceSetup.ZRShowNum == "Y";
            TxtExtensionNum.Text = modelSetup.InvoiceSetup.ExtensionNum;
            tdwhb.Checked = modelSetup.InvoiceSetup.DWDJHB == "Y" ? true : false;
            checkTax.Checked= modelSetup.InvoiceSetup.CheckTax == "Y" ? true : false;
            DLXDJBTPHHB.Checked= modelSetup.InvoiceSetup.DLXDJBTPHHB == "Y" ? true : false;
            textqd.Text= modelSetup.InvoiceSetup.Mergename;
            ckhztb.Checked = modelSetup.InvoiceSetup.ckhztb == "Y";
            // int.Parse throws on a non-numeric BS. Assigning Value also throws when the number is
            // outside the designer's 0 to 99 range, so a stored "120" stops the load here.
            numBs.Value = int.Parse(modelSetup.InvoiceSetup.BS);
            if (modelSetup.InvoiceSetup.IsMerge == "Y")
            {
                IsMerge.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsbZkhcf == "Y")
            {
                cfbzkh.Checked = true;
            }
            // Only selects a font whose name exactly equals a listed entry. An unmatched name
            // leaves no font selected, and btnSave then keeps the previously stored font.
            FamilyList.SelectedItem = modelSetup.PrintSetup.PrintFimaly;
            if (modelSetup.InvoiceSetup.IsDifferentRate == "Y")
            {
                CbxIsDifferentRate.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsDifferentRateCd == "Y")
            {
                CbxIsDifferentRateCd.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsHbRemark == "Y")
            {
                CbxIsHbRemark.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsNoTaxNumberMadeTicket == "Y")
            {
                CbxNoTaxNumber.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsOrderdoubleSelection == "Y")
            {
                CbxOrderdoubleSelection.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsShowXsfYhzh == "Y")
            {
                cbxxsfzh.Checked = true;
            }
            if (modelSetup.InvoiceSetup.SendCloud == "Y")
            {
                cbxSendCloud.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsShowGfYhzh == "Y")
            {
                cbxgfzh.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsShowXsfdz == "Y")
            {
                cbxxsfdz.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsShowGfdz == "Y")
            {
                cbxgfdz.Checked = true;
            }
            TxtServerPath.Text = modelSetup.InvoiceSetup.FileServerPath;
            if (modelSetup.InvoiceSetup.IsFileUploadServer == "Y")
            {
                CbxFileUploadServer.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsRemarkAddCode == "Y")
            {
                CbxRemarkAddCode.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsPiHaoHeBing == "Y")
            {
                PiHaoHeBing.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsZkhHb == "Y")
            {
                CbxIsZkhHb.Checked = true;
            }
            IsbZkhdx.Checked = modelSetup.InvoiceSetup.IsbZkhdx == "Y" ? true : false;
            if (modelSetup.UserData.IsLoginStatus == "Y")
            {
                LoginStauts.Checked = true;
            }
            if (modelSetup.InvoiceSetup.SendEmail == "Y")
            {
                SendEmail.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsOrderGoodsCd == "Y")
            {
                CbxIsOrderGoodsCd.Checked = true;
            }
            if (modelSetup.InvoiceSetup.ManualInvoice == "Y")
            {
                BoxManual.Checked = true;
            }
            if (modelSetup.InvoiceSetup.AutoInvoice == "Y")
            {
                BoxAuto.Checked = true;
            }
            if (modelSetup.InvoiceSetup.IsGoodsRatePolicy == "Y")
            {
                CbxGoodsRatePolicy.Checked = true;
            }
            zpxe.Text=modelSetup.InvoiceSetup.zpxe;
            if (modelSetup.InvoiceSetup.NOHB == "Y")
            {
                NOHB.Checked = true;
            }
            RedLJ.Checked= modelSetup.InvoiceSetup.RedLJ == "Y" ? true : false;
            cbSendPhone.Checked = modelSetup.InvoiceSetup.SendPhone == "Y" ? true : false;
            BYFA.Checked = modelSetup.PrintSetup.BYFA == "Y" ? true : false;
            checkBox1.Checked = modelSetup.PrintSetup.BYFA2 == "Y" ? true : false;

            //发布平台设置
            CbxApiType.Text = modelSetup.SystemSetup.ApiType;
            // ApiType and DownFlog are assigned through Text, so a stored value that is not one of
            // the listed items still appears in the box and is saved back unchanged.
            DownloadFlog.Text = modelSetup.SystemSetup.DownFlog;
            TxtRequestPath.Text = modelSetup.PubApiSetup.RequestPath;
            TxtAppKey.Text = modelSetup.PubApiSetup.AppKey;
            TxtAppSecret.Text = modelSetup.PubApiSetup.AppSecret;
            TxtToken.Text = modelSetup.PubApiSetup.Token;

            //加载打印机参数设置
            if (!string.IsNullOrWhiteSpace(modelSetup.PrintSetup.InvoicePrintName))
            {
                // Setting the text raises CbxPrinterName_TextChanged, which loads this printer's
                // paper sizes into SizeList and paperList. A blank stored name skips this and
                // leaves paperList null.
                CbxPrinterName.Text = modelSetup.PrintSetup.InvoicePrintName;
            }
            if (modelSetup.PrintSetup.PaperSize != null)
            {
                // Setting the text raises SizeList_TextChanged, which may pick a PaperSize from
                // paperList. The next line then replaces it with the stored object, so the saved
                // size wins over the printer's own entry of the same name.
                SizeList.Text = modelSetup.PrintSetup.PaperSize.PaperName;
                paper = modelSetup.PrintSetup.PaperSize;
            }
            AutoPrintZP.Checked = modelSetup.PrintSetup.AutoPrintZP == "Y" ? true : false;
            IsLandscape.Checked = modelSetup.PrintSetup.IsLandscape == "Y" ? true : false;
            PrintNum.Text = modelSetup.PrintSetup.PrintNum;
            cbxsmdy.Checked = modelSetup.PrintSetup.SMDY == "Y" ? true : false;
            if (modelSetup.PrintSetup.PrintSizeStatus == "Y")
            {
                SizeChecked.Checked = true;
            }
            PYZQY.Checked = modelSetup.PrintSetup.UserPy == "Y" ? true : false;
            // decimal.Parse throws on empty or non-numeric offsets. The designer limits these spin
            // boxes to -1000 through 1000, and assigning a Value outside that range throws.
            ToUp.Value = decimal.Parse(modelSetup.PrintSetup.ToUp);
            ToDown.Value = decimal.Parse(modelSetup.PrintSetup.ToDown);
            ToLeft.Value = decimal.Parse(modelSetup.PrintSetup.ToLeft);
            ToRight.Value = decimal.Parse(modelSetup.PrintSetup.ToRight);
            //邮箱发送设置
            Email.Text = modelSetup.EmailSetting.smtpEmail;
            EmailCode.Text = modelSetup.EmailSetting.smtpCode;
            EmailType.Text = modelSetup.EmailSetting.smtpCodeType;
            UserEmail.Checked = modelSetup.EmailSetting.UserEmail == "Y" ? true : false;
            // textSqlType is read-only, so the database type is only displayed; btnSave never
            // writes it back.
            textSqlType.Text = modelSetup.SystemSetup.DataBaseType;
        }

        #endregion


        #region 私有方法

        /// <summary>
        /// 打印机
        /// </summary>
        private List<string> FPrinters { get; set; }


        /// <summary>
        /// 加载打印机名称到下拉框中
        /// </summary>
        private void LoadPrintName()
        {
            // If enumerating printers throws, the message is shown in a box and the list keeps
            // whatever names were added before the failure.
            try
            {
                this.FPrinters = new List<string>();
                foreach (string text in PrinterSettings.InstalledPrinters)
                {
                    // FPrinters mirrors the combo items, so a printer name reported twice is added
                    // only once.
                    if (!this.FPrinters.Contains(text))
                    {
                        this.CbxPrinterName.Items.Add(text);
                        this.FPrinters.Add(text);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "信息提示");
            }
        }
        /// <summary>
        /// 加载字体名称到下拉框中
        /// </summary>
        private void LoadFamily()
        {
            try
            {
                // Adds each installed font family name in enumeration order. A failure is reported
                // in a message box instead of stopping the form load.
                InstalledFontCollection fonts = new InstalledFontCollection();
                foreach (FontFamily family in fonts.Families)
                {
                    FamilyList.Items.Add(family.Name);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "信息提示");
            }
        }
        /// <summary>
        /// 自定义方法加载纸张尺寸清单到下拉框
        /// </summary>
        private void LoadPaperSizes()
        {
            try
            {
                ModelSetupBase modelSetup = ModelDataParameter.BaseDataSetup;
                // Clearing the list and its text means a printer change always discards the old
                // paper name. SizeList stays blank until the user picks a size again, and btnSave
                // refuses to save while it is blank.
                this.SizeList.Items.Clear();
                this.SizeList.Text = "";
                PrinterSettings ps = new PrinterSettings();//而用来存取打印机资料的，便为说明器类。
                // Paper sizes are read from a new PrinterSettings for the typed or selected name,
                // so every text change in CbxPrinterName reruns this lookup.
                ps.PrinterName = this.CbxPrinterName.Text;//PrinterSettings.PrinterName - 获取或设置网络或本地打印机的名称。
                this.paperList = ps.PaperSizes;
                foreach (PaperSize paper in this.paperList)
                {
                    this.SizeList.Items.Add(paper.PaperName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "信息提示");
            }
        }

        #endregion



        #region 控件值改变事件

        /// <summary>
        /// Copies every control back into BaseDataSetup, turning check boxes into "Y"/"N" and
        /// cleaning the numeric text fields. It then passes the model to SetModelSetupBaseData and
        /// shows the Message of the result.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Exactly one of the two different-rate boxes must be checked. Both checked or both
            // unchecked is rejected before anything is written to the model.
            if (CbxIsDifferentRate.Checked == CbxIsDifferentRateCd.Checked)
            {
                MessageBox.Show("不同税率开票和不同税率拆单勾选状态不可一致");
                return;
            }
            ModelSetupBase modelSetup = ModelDataParameter.BaseDataSetup;

            modelSetup.EnterpriseSetup.Name = TxtTaxName.Text;
            modelSetup.EnterpriseSetup.TaxNum = TxtTaxNum.Text;
            modelSetup.EnterpriseSetup.Address = TxtAddress.Text;
            modelSetup.EnterpriseSetup.TelPhone = TxtTelPhone.Text;

            modelSetup.EnterpriseSetup.BankName = txtBankName.Text;
            modelSetup.EnterpriseSetup.BankNumber = txtBankNumber.Text;
            // Account is not edited directly; it is the bank name, one space and the bank number.
            // For example, name "A" and number "123" give "A 123", and two empty fields give a
            // single space.
            this.TxtAccount.Text = modelSetup.EnterpriseSetup.BankName + " " + modelSetup.EnterpriseSetup.BankNumber;
            modelSetup.EnterpriseSetup.Account= modelSetup.EnterpriseSetup.BankName + " " + modelSetup.EnterpriseSetup.BankNumber;
            modelSetup.SystemSetup.ApiType = CbxApiType.Text;
            modelSetup.SystemSetup.DownFlog = DownloadFlog.Text;
            modelSetup.PubApiSetup.RequestPath = TxtRequestPath.Text;
            modelSetup.PubApiSetup.AppKey = TxtAppKey.Text;
            modelSetup.PubApiSetup.AppSecret = TxtAppSecret.Text;
            modelSetup.PubApiSetup.Token = TxtToken.Text;
            modelSetup.EmailSetting.UserEmail = this.UserEmail.Checked ? "Y" : "N";
            modelSetup.EmailSetting.smtpEmail = this.Email.Text;
            modelSetup.EmailSetting.smtpCode = this.EmailCode.Text;
            modelSetup.EmailSetting.smtpCodeType = this.EmailType.Text;
            modelSetup.InvoiceSetup.Clerk = TxtClerk.Text;
            modelSetup.InvoiceSetup.FHR = txtFHR.Text;
            modelSetup.InvoiceSetup.SendPhone = this.cbSendPhone.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.RedLJ = this.RedLJ.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.SHR = txtSHR.Text;
            modelSetup.InvoiceSetup.MachineCode = TxtMachineCode.Text;
            modelSetup.InvoiceSetup.ZRShowNum= cbxzrShownum.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.ExtensionNum = TxtExtensionNum.Text;
            modelSetup.InvoiceSetup.DWDJHB = tdwhb.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.SendCloud = cbxSendCloud.Checked ? "Y" : "N";
            modelSetup.PrintSetup.InvoicePrintName = CbxPrinterName.Text;
            modelSetup.InvoiceSetup.CheckTax = this.checkTax.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.ckhztb = this.ckhztb.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.AutoGetHH = AutoGetRedHH.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.sljy = sljy.Checked ? "Y" : "N";
            // The copy count keeps only digits and falls back to "1" when nothing is left or the
            // number is above 10. For example, "3份" gives "3", "12" gives "1" and "abc" gives "1",
            // while "0" passes through as "0".
            string PrintName = Regex.Replace(PrintNum.Text, @"[^0-9]+", "");
            if (PrintName.Length == 0)
            {
                PrintName = "1";
            }
            else if (decimal.Parse(PrintName) > 10)
            {
                PrintName = "1";
            }
            modelSetup.PrintSetup.PrintNum = PrintName;
            // paper starts non-null and is only replaced by a stored non-null size or a collection
            // entry, so this mainly checks that SizeList has text. Returning here leaves the
            // fields assigned above already set on modelSetup, while the rest and the save call
            // are skipped.
            if (paper != null && SizeList.Text != "")
            {
                modelSetup.PrintSetup.PaperSize = paper;
            }
            else
            {
                MessageBox.Show("请选择纸张类型");
                return;
            }
            modelSetup.PrintSetup.UserPy = this.PYZQY.Checked ? "Y" : "N";
            modelSetup.PrintSetup.ToUp = ToUp.Value.ToString();
            modelSetup.PrintSetup.ToDown = ToDown.Value.ToString();
            modelSetup.PrintSetup.ToLeft = ToLeft.Value.ToString();
            modelSetup.PrintSetup.ToRight= ToRight.Value.ToString();
            modelSetup.PrintSetup.AutoPrintZP = AutoPrintZP.Checked ? "Y" : "N";
            // With no font selected, the stored PrintFimaly is left as it was.
            if (FamilyList.SelectedItem != null)
            {
                modelSetup.PrintSetup.PrintFimaly = FamilyList.SelectedItem.ToString();
            }
            modelSetup.PrintSetup.BYFA = BYFA.Checked ? "Y" : "N";
            modelSetup.PrintSetup.BYFA2 = checkBox1.Checked ? "Y" : "N";
            modelSetup.PrintSetup.IsLandscape = IsLandscape.Checked ? "Y" : "N";
            modelSetup.PrintSetup.PrintSizeStatus = SizeChecked.Checked ? "Y" : "N";
            modelSetup.PrintSetup.SMDY= cbxsmdy.Checked ? "Y" : "N"; 
            modelSetup.InvoiceSetup.Mergename = textqd.Text;
            modelSetup.InvoiceSetup.CallBack = callback.Text;
            modelSetup.InvoiceSetup.IsbZkhcf = cfbzkh.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.IsbZkhdx = IsbZkhdx.Checked ? "Y" : "N";
            modelSetup.InvoiceSetup.DLXDJBTPHHB = DLXDJBTPHHB.Checked ? "Y" : "N";
            // Each flag below is reset to "N" and set to "Y" only when its box is checked, so the
            // stored value follows the current box. IsNoTaxNumberMadeTicket uses the same logic
            // inverted, with the same result.
            modelSetup.InvoiceSetup.IsMerge = "N";
            modelSetup.InvoiceSetup.BS = numBs.Value.ToString();
            if (IsMerge.Checked)
            {
                modelSetup.InvoiceSetup.IsMerge = "Y";
            }
            modelSetup.InvoiceSetup.IsDifferentRate = "N";
            if (CbxIsDifferentRate.Checked)
            {
                modelSetup.InvoiceSetup.IsDifferentRate = "Y";
            }
            modelSetup.InvoiceSetup.IsDifferentRateCd = "N";
            if (CbxIsDifferentRateCd.Checked)
            {
                modelSetup.InvoiceSetup.IsDifferentRateCd = "Y";
            }
            modelSetup.InvoiceSetup.IsHbRemark = "N";
            if (CbxIsHbRemark.Checked)
            {
                modelSetup.InvoiceSetup.IsHbRemark = "Y";
            }
            modelSetup.InvoiceSetup.IsNoTaxNumberMadeTicket = "Y";
            if (!CbxNoTaxNumber.Checked)
            {
                modelSetup.InvoiceSetup.IsNoTaxNumberMadeTicket = "N";
            }
            modelSetup.InvoiceSetup.IsOrderdoubleSelection = "N";
            if (CbxOrderdoubleSelection.Checked)
            {
                modelSetup.InvoiceSetup.IsOrderdoubleSelection = "Y";
            }
            modelSetup.InvoiceSetup.IsShowXsfYhzh = "N";
            if (cbxxsfzh.Checked)
            {
                modelSetup.InvoiceSetup.IsShowXsfYhzh = "Y";
            }
            modelSetup.InvoiceSetup.IsShowGfYhzh = "N";
            if (cbxgfzh.Checked)
            {
                modelSetup.InvoiceSetup.IsShowGfYhzh = "Y";
            }

            modelSetup.InvoiceSetup.IsShowXsfdz = "N";
            if (cbxxsfdz.Checked)
            {
                modelSetup.InvoiceSetup.IsShowXsfdz = "Y";
            }

            modelSetup.InvoiceSetup.IsShowGfYhzh = "N";
            if (cbxgfzh.Checked)
            {
                modelSetup.InvoiceSetup.IsShowGfYhzh = "Y";
            }
            modelSetup.InvoiceSetup.IsShowGfdz = "N";
            if (cbxgfdz.Checked)
            {
                modelSetup.InvoiceSetup.IsShowGfdz = "Y";
            }
          
            modelSetup.InvoiceSetup.IsFileUploadServer = "N";
            if (CbxFileUploadServer.Checked)
            {
                modelSetup.InvoiceSetup.IsFileUploadServer = "Y";
            }

            modelSetup.InvoiceSetup.FileServerPath = TxtServerPath.Text;
            modelSetup.InvoiceSetup.IsRemarkAddCode = "N";
            if (CbxRemarkAddCode.Checked)
            {
                modelSetup.InvoiceSetup.IsRemarkAddCode = "Y";
            }
            modelSetup.InvoiceSetup.IsPiHaoHeBing = "N";
            if (PiHaoHeBing.Checked)
            {
                modelSetup.InvoiceSetup.IsPiHaoHeBing = "Y";
            }
            // IsLoginStatus belongs to UserData rather than InvoiceSetup. It is reset here and set
            // to "Y" a few lines below when LoginStauts is checked.
            modelSetup.UserData.IsLoginStatus = "N";
            modelSetup.InvoiceSetup.IsZkhHb = "N";
            if (CbxIsZkhHb.Checked)
            {
                modelSetup.InvoiceSetup.IsZkhHb = "Y";
            }
            if (LoginStauts.Checked)
            {
                modelSetup.UserData.IsLoginStatus = "Y";
            }
            modelSetup.InvoiceSetup.SendEmail = "N";
            if (SendEmail.Checked)
            {
                modelSetup.InvoiceSetup.SendEmail = "Y";
            }
            modelSetup.InvoiceSetup.NOHB = "N";
            if (NOHB.Checked)
            {
                modelSetup.InvoiceSetup.NOHB = "Y";
            }
            modelSetup.InvoiceSetup.IsOrderGoodsCd = "N";
            if (CbxIsOrderGoodsCd.Checked)
            {
                modelSetup.InvoiceSetup.IsOrderGoodsCd = "Y";
            }
            modelSetup.InvoiceSetup.ManualInvoice = "N";
            if (BoxManual.Checked)
            {
                modelSetup.InvoiceSetup.ManualInvoice = "Y";
            }
            modelSetup.InvoiceSetup.AutoInvoice = "N";
            if (BoxAuto.Checked)
            {
                modelSetup.InvoiceSetup.AutoInvoice = "Y";
            }
            modelSetup.InvoiceSetup.IsGoodsRatePolicy = "N";
            if (CbxGoodsRatePolicy.Checked)
            {
                modelSetup.InvoiceSetup.IsGoodsRatePolicy = "Y";
            }
            // The paper-ticket limit keeps only digits and never goes below 10000; empty input, or
            // "5,000" (read as 5000), becomes "10000". Stripping also drops a decimal point, so
            // "12345.6" is stored as "123456".
            string zp = Regex.Replace(zpxe.Text, @"[^0-9]+", "");
            if (zp.Length == 0)
            {
                zp = "10000";
            }
            else if (decimal.Parse(zp) < 10000)
            {
                zp = "10000";
            }
            modelSetup.InvoiceSetup.zpxe = zp;
            //提交给系统
            ModelDataParameter.BaseDataSetup = modelSetup;
            MessageBox.Show(new FunBaseData().SetModelSetupBaseData().Message);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the query parameter dialog modally; this form waits until it closes and reads
            // nothing back from it.
            FrmQueryParameterSetting frmQueryParameterSetting = new FrmQueryParameterSetting();
            frmQueryParameterSetting.StartPosition = FormStartPosition.CenterScreen;
            frmQueryParameterSetting.ShowDialog();
        }
        private void CbxPrinterName_TextChanged(object sender, EventArgs e)
        {
            // Raised on every text change, including the assignment in LoadSetupData, so the paper
            // sizes follow the printer name as it is typed or selected.
            this.LoadPaperSizes();
        }
        private void SizeList_TextChanged(object sender, EventArgs e)
        {
            // Scans the whole collection and keeps the last PaperSize whose name exactly equals
            // the text. No match, or a null paperList, leaves paper unchanged.
            if (this.paperList != null)
            {
                foreach (PaperSize paper in this.paperList)
                {
                    if (paper.PaperName == SizeList.Text)
                    {
                        this.paper = paper;
                    }
                }
            }
        }
        private void FrmSetupParameter_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        #endregion
        //显示链接字符串
        private void button2_Click_1(object sender, EventArgs e)
        {
            // The connection string is shown only when the entered text equals the fixed string
            // below; any other input does nothing. On success button2 hides and button3 appears,
            // so a temporary string can then be set.
            string password = string.Empty;
            InputDialog.Show("请输入密码:", out password);
            if (password == "YOUR_PASSWORD")
            {
                this.textSqlStr.Text = ModelDataParameter.BaseDataSetup.SystemSetup.ConnectionString;
                this.button2.Visible = false;
                this.button3.Visible = true;
            }
        }
        //保存临时链接字符串
        private void button3_Click(object sender, EventArgs e)
        {
            // Writes only ModelDataParameter.SqlConnectString.
            // BaseDataSetup.SystemSetup.ConnectionString is not changed, and the save call used by
            // btnSave is not made here.
            ModelDataParameter.SqlConnectString = this.textSqlStr.Text;
            MessageBox.Show("保存成功");
        }
    }
}
