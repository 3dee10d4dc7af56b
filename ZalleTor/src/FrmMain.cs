/*
 * Builds the main menu from group and item pairs, each bound to a factory that creates a fresh
 * form on click. Forms open modelessly, so repeated clicks open more windows. Two factories run
 * queries first: one loads this month's issued invoices, the other looks up the rate policy for a
 * goods code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor
{
    /// <summary>
    /// 主窗体：菜单打开各个顶层页面（非模态）
    /// </summary>
    public class FrmMain : Form
    {
        public FrmMain()
        {
            Text = "发票管理 - " + ModelDataParameter.RegName;
            WindowState = FormWindowState.Maximized;
            // Assigning MainMenuStrip alone does not show the strip; it must also be added to
            // Controls.
            MainMenuStrip = new MenuStrip();
            Controls.Add(MainMenuStrip);
            AddMenu("开票", "未开发票", () => new FrmOrderUninvoiced());
            AddMenu("开票", "待处理单据", () => new FrmOrderPretreatment());
            AddMenu("开票", "已开发票下载", () => new FrmDownloadFalse(GetInvoiceList()));
            AddMenu("进项", "进项发票查询", () => new FrmOrderJXInvoiced());
            AddMenu("进项", "自动获取进项", () => new FrmAutoJXInvoice());
            AddMenu("自动开票", "自动开票", () => new FrmAutomaticInvoice());
            AddMenu("自动开票", "自动开票失败", () => new FrmAutomaticFailed());
            AddMenu("自动开票", "自动开票设置", () => new FrmAutomaticSetup());
            AddMenu("商品", "商品列表", () => new FrmUpGoodsList());
            AddMenu("商品", "商品优惠政策", GetGoodsRatePolicy);
            AddMenu("系统", "身份认证", () => new FrmApiAuthentication());
            AddMenu("系统", "系统设置", () => new FrmSetupParameter());
            AddMenu("系统", "新增用户", () => new FrmUserEdit());
        }

        private void AddMenu(string group, string text, Func<Form> open)
        {
            // Groups are matched by text and created on first use, so the order of the first calls
            // fixes the order of the top menus.
            ToolStripMenuItem top = MainMenuStrip.Items.OfType<ToolStripMenuItem>().FirstOrDefault(a => a.Text == group);
            if (top == null)
            {
                top = new ToolStripMenuItem(group);
                MainMenuStrip.Items.Add(top);
            }
            // The factory runs at click time. A null result, as when the policy lookup is
            // cancelled, shows nothing.
            top.DropDownItems.Add(text, null, (s, e) => open()?.Show());
        }

        /// <summary>
        /// 本月已开发票
        /// </summary>
        private static List<ModelOrderInvoice> GetInvoiceList()
        {
            DateTime now = DateTime.Now;
            // This runs when the menu is clicked, so the range runs from the first of the current
            // month at 00:00:00 through today at 23:59:59. Page 1 with int.MaxValue rows returns
            // everything in one page.
            return new BllOrderInvoice().GetModelOrderInvoiceListBll(new DateTime(now.Year, now.Month, 1).ToString("yyyy-MM-dd") + " 00:00:00", now.ToString("yyyy-MM-dd") + " 23:59:59", new Dictionary<string, string>(), 1, int.MaxValue).DataList;
        }

        /// <summary>
        /// 输入的商品编号的优惠政策；没有时为该商品新建一条
        /// </summary>
        private static Form GetGoodsRatePolicy()
        {
            if (InputDialog.Show("请输入商品编号:", out string code, '\0') != DialogResult.OK)
            {
                return null;
            }
            code = code.Trim();
            BllGoods bll = new BllGoods();
            // An existing policy wins, and goods are read only when no policy matches. Matching is
            // exact on the trimmed code, and a null DataList counts as not found.
            ModelGoodsRatePolicy policy = bll.GetGoodsRatePolicyListBll(99, "", "", 1, int.MaxValue).DataList?.FirstOrDefault(a => a.GoodsCode == code);
            ModelGoodsDoc goods = policy == null ? bll.GetGoodsListBll("", "", 1, int.MaxValue).DataList?.FirstOrDefault(a => a.GoodsCode == code) : null;
            if (policy == null && goods == null)
            {
                MessageBox.Show("商品编号不存在:" + code, "提示");
                return null;
            }
            // Goods is non-null here, since the check above returns otherwise. The new policy
            // copies the goods fields and starts with Status 1 and the current time.
            return new FrmGoodsRatePolicyDetail(policy ?? new ModelGoodsRatePolicy
            {
                EntId = ModelDataParameter.ModelUser.EntId,
                GoodsId = goods.GoodsId,
                GoodsCode = goods.GoodsCode,
                GoodsName = goods.GoodsName,
                GoodsSpec = goods.GoodsSpec,
                Unit = goods.Unit,
                Manufacturer = goods.Manufacturer,
                Rate = goods.Rate,
                Status = 1,
                AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            });
        }
    }
}
