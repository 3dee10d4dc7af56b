/*
 * Lets the user view and edit the automatic task settings held in
 * ModelDataParameter.BaseDataSetup.InvoiceSetup. On load, the stored day count, refresh interval
 * and "Y"/"N" flags are copied into the text boxes and check boxes. Saving validates the input,
 * writes the values back onto that same setup object as numbers and "Y"/"N" strings, then calls
 * SetAutomaticSetup and shows the Message it returns.
 */
using ElsaVik;
using ZalleTorModel;
using System;
using System.Windows.Forms;
using WebRegisterNewSDQD;

namespace ZalleTor
{
    /// <summary>
    /// 自动开票设置
    /// </summary>
    public partial class FrmAutomaticSetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// 自动开票设置
        /// </summary>
        public FrmAutomaticSetup() => InitializeComponent();

        /// <summary>
        /// 保存设置
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ModelSetupInvoice Setup = ModelDataParameter.BaseDataSetup.InvoiceSetup;
            // Both text boxes must hold whole numbers; otherwise saving stops here with a
            // message.
            int orderDay, taskInterval;
            if (!int.TryParse(this.TxtOrderDay.Text, out orderDay) || !int.TryParse(this.TxtTaskInterval.Text, out taskInterval))
            {
                MessageBox.Show("请输入有效的整数");
                return;
            }
            Setup.AutomaticTaskDay = orderDay;
            Setup.AutomaticTaskInterval = taskInterval;
            // The print flag is reset to "N" here and only set to "Y" further down, once the
            // conflict check has passed.
            Setup.AutomaticPrintInvoice = "N";

            Setup.FirstAuto = this.checkBox1.Checked ? "Y" : "N";
            // Auto print and per-process print cannot both be on. When both are checked, the
            // method returns before AutoProcPrint, AutoMinShow and SetAutomaticSetup are reached.
            if (this.cbxProcGetPrint.Checked && this.CbxPrint.Checked)
            {
                MessageBox.Show("自动打印和过程读取是否打印不能同时开启");
                return;
            }
            Setup.AutoProcPrint = this.cbxProcGetPrint.Checked ? "Y" : "N";

            if (this.CbxPrint.Checked)
            {
                Setup.AutomaticPrintInvoice = "Y";
            }

            Setup.AutoMinShow = "N";
            if (this.MinShow.Checked)
            {
                Setup.AutoMinShow = "Y";
            }

            // SetAutomaticSetup is called with no arguments, and its result's Message is shown in
            // a box titled 提示.
            MessageBox.Show(new FunBaseData().SetAutomaticSetup().Message, "提示");
        }

        /// <summary>
        /// 加载并初始化界面内容
        /// </summary>
        private void FrmAutomaticSetup_Load(object sender, EventArgs e)
        {
            ModelSetupInvoice Setup = ModelDataParameter.BaseDataSetup.InvoiceSetup;
            this.TxtOrderDay.Text = Setup.AutomaticTaskDay.ToString();
            this.TxtTaskInterval.Text = Setup.AutomaticTaskInterval.ToString();

            // Each box is only ever set to checked here; any value other than "Y" leaves the box
            // at its designer default, which is unchecked.
            if (Setup.AutomaticPrintInvoice == "Y")//自动打印
            {
                this.CbxPrint.Checked = true;
            }

            if (Setup.AutoProcPrint == "Y")//过程获取单据是否打印
            {
                this.cbxProcGetPrint.Checked = true;
            }

            if (Setup.AutoMinShow == "Y")//静默执行
            {
                this.MinShow.Checked = true;
            }
            if (Setup.FirstAuto == "Y")
            {
                this.checkBox1.Checked = true;
            }
        }

        /// <summary>
        /// The closing handler is wired up in the designer but has an empty body.
        /// </summary>
        private void FrmAutomaticSetup_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
