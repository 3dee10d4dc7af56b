/*
 * Collects one goods line for an order in a modal dialog. The user types quantity and
 * tax-inclusive unit price and picks a tax rate; each change recomputes the read-only net price,
 * totals and tax. Saving validates the inputs, checks the classification code against
 * ModelDataParameter.SpflbmList, and rejects lines whose sign conflicts with the order total
 * passed to the constructor. It then stores the line in ModelGoodsData and closes with
 * DialogResult.OK. The close button returns DialogResult.No, so callers should read ModelGoodsData
 * only after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor
{
    public partial class FrmInputGoods : Form
    {
        /// <summary>
        /// 启用前订单的税额
        /// </summary>
        public decimal OrderTaxAmount = 0;

        /// <summary>
        /// Stays null until a save passes every check; it is set just before the final confirmation
        /// prompt.
        /// </summary>
        public TableOrderPretreatmentDt ModelGoodsData { get; set; }

        /// <summary>
        /// taxAmount is the existing order's total; its sign decides whether negative or positive
        /// lines are accepted, and zero allows either.
        /// </summary>
        public FrmInputGoods(decimal taxAmount)
        {
            InitializeComponent();

            this.OrderTaxAmount = taxAmount;
        }

        /// <summary>
        /// The four derived fields are read-only because CalculatedData_TextChanged overwrites
        /// them; the default rate text is trimmed before every parse.
        /// </summary>
        private void FrmInputGoods_Load(object sender, EventArgs e)
        {
            this.TxtPrice.ReadOnly = true;
            this.TxtTaxAmount.ReadOnly = true;
            this.TxtAmount.ReadOnly = true;
            this.TxtTax.ReadOnly = true;
            this.CbxRate.Text = " 0.13";
        }

        /// <summary>
        /// 保存商品
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            var kc = this.TxtNumber.Text;
            var tp = this.TxtTaxPrice.Text;
            // A lone "-" is what the sign toggle leaves in an empty box, so it counts as empty.
            if (string.IsNullOrWhiteSpace(kc) || kc == "-")
            {
                MessageBox.Show("数量不能为空");

                return;
            }
            if (string.IsNullOrWhiteSpace(tp) || tp == "-")
            {
                MessageBox.Show("含税价不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.TxtGoodsName.Text))
            {
                MessageBox.Show("商品名称不能为空");
                return;
            }

            #region 分类编码校验
            var spflbm = this.TxtSpflbm.Text.Trim();
            if (string.IsNullOrWhiteSpace(spflbm))
            {
                MessageBox.Show("分类编码不能为空");
                return;
            }
            // Short codes are right-padded with zeros before the lookup, e.g. "1010101" gains
            // twelve '0' characters to reach 19.
            if (spflbm.Length < 19)
            {
                spflbm = spflbm.PadRight(19, '0');
            }

            var zdq = ModelDataParameter.SpflbmList.FirstOrDefault(a => a.Spflbm == spflbm);
            if (zdq == null)
            {
                MessageBox.Show("分类编码错误", "拦截");
                return;
            }

            // Entries flagged "是" in IsHz are rejected even though the code exists in the list.
            if (zdq.IsHz == "是")
            {
                MessageBox.Show("不能使用一级分类编码" + spflbm, "拦截");
                return;
            }

            var rate = decimal.Parse(this.CbxRate.Text.Trim());
            var ratet = (rate * 100).ToString("0");
            // The rate as a whole percent must appear in zdq.Sl as a standalone number. For 0.13,
            // "13" matches "13" or "9,13" but not "113" or "0.13"; a zero rate skips the check.
            if (rate > 0 && !Regex.IsMatch(zdq.Sl ?? "", @"(?<![\d.])" + Regex.Escape(ratet) + @"(?![\d.])"))
            {
                MessageBox.Show("商品税率(" + ratet + ")与商品分类编码税率(" + zdq.Sl + ")不符", "拦截");
                return;
            }
            #endregion

            // The amounts are parsed back from the text boxes that CalculatedData_TextChanged
            // filled, so they reflect the last recalculation.
            var model = new TableOrderPretreatmentDt
            {
                GoodsName = this.TxtGoodsName.Text,
                GoodsSpec = this.TxtGoodsSpec.Text,
                Unit = this.TxtUnit.Text,
                Spflbm = this.TxtSpflbm.Text,
                Rate = rate,
                Num = decimal.Parse(kc),
                TaxPrice = decimal.Parse(this.TxtTaxPrice.Text),
                Price = decimal.Parse(this.TxtPrice.Text),
                TaxAmount = decimal.Parse(this.TxtTaxAmount.Text),
                Tax = decimal.Parse(this.TxtTax.Text),
                Amount = decimal.Parse(this.TxtAmount.Text),

                GoodsId = "SPx00000002",
                Fphxz = 0,
                SortId = 999,//默认999
                Pihao = "",
                ZeroRateFlag = "",
            };

            #region 数量结果赋值
            // Keeps the entered quantity and prices in the RAW fields alongside the working
            // values.
            model.RAWNUM = model.Num;
            model.RAWPRICE = model.Price;
            model.RAWTAXPRICE = model.TaxPrice;
            #endregion

            // The exemption flag is only recorded when the rate is zero; with any other rate the
            // box is ignored.
            if (this.CbxIsExemption.Checked && model.Rate == 0)
            {
                model.ZeroRateFlag = "1";
            }

            if (model.Num < 0 && model.TaxPrice < 0)
            {
                MessageBox.Show("数据格式错误，价格和数量不能同时小于0");
                return;
            }

            //订单金额
            if (this.OrderTaxAmount > 0 && model.TaxAmount < 0)
            {
                MessageBox.Show("数据格式错误，原单是正数单据，不能添加负数明细");
                return;
            }

            //订单金额
            if (this.OrderTaxAmount < 0 && model.TaxAmount > 0)
            {
                MessageBox.Show("数据格式错误，原单是负数单据，不能添加正数明细");
                return;
            }

            this.ModelGoodsData = model;
            if (DialogResult.OK == MessageBox.Show("是否保存商品 ", "提示", MessageBoxButtons.OKCancel))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show("是否关闭当前页面 ", "提示", MessageBoxButtons.OKCancel))
            {
                this.DialogResult = DialogResult.No;
                this.Close();
            }
        }

        /// <summary>
        /// 只能输入数字 小数点 删除符，负号键切换正负
        /// </summary>
        private void BtnTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by the quantity and tax-inclusive price boxes; any other sender has every key
            // swallowed.
            var list = sender as TextBox;
            if (list == null)
            {
                e.Handled = true;
            }
            else
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || //数字
                e.KeyChar == 8 || //是否为删除鍵
                e.KeyChar == 46)  //小数点
                {
                    var textVal = list.Text;
                    if (e.KeyChar != 8)
                    {
                        // Builds the text as it would look after the key, replacing any selection,
                        // and accepts the key only if that text parses as a number. The selection
                        // is removed from the box at once, even if the key is later rejected.
                        var SelectionStart = list.SelectionStart;
                        var SelectionLength = list.SelectionLength;
                        if (SelectionLength > 0)
                        {
                            textVal = textVal.Remove(SelectionStart, SelectionLength);
                            list.Text = textVal;
                            list.SelectionLength = 0;
                            list.SelectionStart = SelectionStart;
                        }
                        textVal = textVal.Insert(SelectionStart, e.KeyChar.ToString());
                        try
                        {
                            double.Parse(textVal);
                            e.Handled = false;
                        }
                        catch (Exception)
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Backspace is always allowed, even when the remaining text would not
                        // parse.
                        e.Handled = false;
                    }
                }
                else if (e.KeyChar == 45)
                {
                    // Pressing '-' toggles the sign instead of typing it: it strips every '-' or
                    // prefixes one, then moves the caret to the end. The key itself is swallowed.
                    list.Text = list.Text.Contains("-") ?
                        list.Text.Replace("-", "") : list.Text.Insert(0, "-");
                    list.Select(list.Text.Length, 0);//光标定位到最后
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 计算录入的数据
        /// </summary>
        private void CalculatedData_TextChanged(object sender, EventArgs e)
        {
            // Runs on text changes in quantity and tax-inclusive price and on rate selection. It
            // stays silent until both boxes hold a usable value.
            try
            {
                if (string.IsNullOrWhiteSpace(this.TxtNumber.Text) || string.IsNullOrWhiteSpace(this.TxtTaxPrice.Text))
                {
                    return;
                }
                if (this.TxtNumber.Text == "-" || this.TxtTaxPrice.Text == "-")
                {
                    return;
                }
                var num = decimal.Parse(this.TxtNumber.Text);
                var taxPrice = decimal.Parse(this.TxtTaxPrice.Text);
                var rate = decimal.Parse(this.CbxRate.Text.Trim());
                // Example: quantity 2, tax price 113, rate 0.13 gives price 100, tax-inclusive
                // total 226.00, net 200.00 and tax 26.00. Tax is the difference of the two rounded
                // totals, so it always reconciles them.
                var price = Math.Round(taxPrice / (1 + rate), 8);
                var taxAmount = Math.Round(num * taxPrice, 2);
                var amount = Math.Round(num * price, 2);
                var tax = taxAmount - amount;

                this.TxtPrice.Text = price.ToString();
                this.TxtTaxAmount.Text = taxAmount.ToString();
                this.TxtTax.Text = tax.ToString();
                this.TxtAmount.Text = amount.ToString();
            }
            catch (Exception ex)
            {
                // Parse failures, such as a lone ".", are reported here rather than stopping the
                // form.
                MessageBox.Show(ex.Message, "系统错误");
            }
        }

        private void FrmInputGoods_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
