// Stand-in for the Zy (智云) tax gateway: token, sign-in steps (SMS codes readable in the state folder), invoicing, red-letter (with the buyer's confirmation), queries, files, input invoices, goods and mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ApiZyInvoice;
using Newtonsoft.Json.Linq;
using QRCoder;
using ZalleTorModel;
using static StandIn.Host;

namespace StandIn
{
    public static class Zy
    {
        private static readonly RequestZyApiParmt Parmt = new RequestZyApiParmt();
        private static readonly Random Dice = new Random();

        public static Reply Handle(Req q)
        {
            if (q.Path == "/gateway/genToken/obtainToken")
            {
                if (q.Q("key") != Parmt.AppKey || q.Q("sign") != FunSign.GetTokenSign(q.Q("timestamp"), Parmt.AppKey, Parmt.AppSecret))
                {
                    return Env("401", "签名错误");
                }
                return Env("200", "成功", new JObject { ["token"] = NewToken().Key });
            }
            string token = q.H("token");
            if (!TokenOk(token))
            {
                return Env("401", "签名错误:token无效或已过期");
            }
            if (q.H("sign") != FunSign.GetApiSign(q.H("timestamp"), token, q.Path))
            {
                return Env("401", "签名错误");
            }
            Dictionary<string, string> f = q.R.HttpMethod == "GET" ? q.R.QueryString.AllKeys.Where(a => a != null).ToDictionary(a => a, a => q.Q(a)) : Form(q.Body);
            switch (q.Path.Substring(q.Path.LastIndexOf('/') + 1))
            {
                case "queryFaceAuthState": return Env("200", "成功", Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"Sfsl\":\"" + (S.Authed.Contains(V(f, "nsrsbh")) ? "N" : "Y") + "\"}")));
                case "getFaceImg": return FaceImg(f);
                case "loginDppt": return Login(f);
                case "resetSms": return ResetSms(f);
                case "newNoLoginAuthToken": return V(f, "sms") == "" ? SendSms(f) : SmsLogin(f);
                case "blueTicket": return BlueTicket(f);
                case "retInviceMsg": return RetInviceMsg(f);
                case "invoiceQueryMx": return InvoiceQueryMx(f);
                case "getInvoicePdfOfd": return FilePath(q, f, false);
                case "getJxFile": return FilePath(q, f, true);
                case "hzxxbsq": return Hzxxbsq(f);
                case "hzfpkj": return Hzfpkj(f);
                case "queryHzxxb": return QueryHzxxb(f);
                case "hzxxbcx": return Hzxxbcx(f);
                case "hzxxbtb": return Hzxxbtb(f);
                case "invoiceQuery": return InvoiceQuery(f);
                case "invoiceRepair": return InvoiceRepair(q);
                case "obtainNoticNumber": return Paper(f);
                case "commoditySearch": return CommoditySearch(f);
                case "addShoping": return AddShoping(f);
                case "sendPdfEmailCommon": return SendEmail(q, f);
            }
            return Env("404", "接口不存在:" + q.Path);
        }

        private static Reply Env(string code, string msg, JToken data = null, int? total = null)
        {
            return Reply.Json(new JObject { ["code"] = code, ["msg"] = msg, ["data"] = data, ["total"] = total }, code + " " + msg);
        }

        #region 登录认证
        private static Reply FaceImg(Dictionary<string, string> f)
        {
            string rzid = Guid.NewGuid().ToString("N");
            S.Authed.Add(V(f, "nsrsbh"));   // 扫码视为完成认证
            return Env("200", "成功", new JObject { ["rzid"] = rzid, ["nsrsbh"] = V(f, "nsrsbh"), ["ewm"] = "https://127.0.0.1/face?rzid=" + rzid, ["slzt"] = "1", ["ewmly"] = "swj" });
        }

        private static Reply Login(Dictionary<string, string> f)
        {
            string ewmid = V(f, "ewmid");
            if (ewmid == "" && V(f, "ewmlx") != "")
            {
                ewmid = Guid.NewGuid().ToString("N");
                S.Pending[ewmid] = V(f, "nsrsbh");
                byte[] png = new PngByteQRCode(new QRCodeGenerator().CreateQrCode("login:" + ewmid, QRCodeGenerator.ECCLevel.M)).GetGraphic(4);
                return Env("10009", "请扫码登录", new JObject { ["ewmid"] = ewmid, ["qrcode"] = Convert.ToBase64String(png) });
            }
            if (ewmid != "" && !S.Pending.Remove(ewmid))
            {
                return Env("500", "二维码已失效,请刷新");
            }
            if (ewmid == "")
            {
                if (V(f, "sms") != "")
                {
                    return SmsLogin(f);
                }
                // 不带 isflush 为短信登录的发码; 免登录(带 isflush)时 1 重新发码, 0 沿用已有的登录, 没有则须短信验证
                if (V(f, "isflush") != "0")
                {
                    return SendSms(f);
                }
                if (!S.Authed.Contains(V(f, "nsrsbh")))
                {
                    return Env("3103", "免登录已失效,请短信验证");
                }
            }
            S.Authed.Add(V(f, "nsrsbh"));
            return Env("200", "登录成功");
        }

        // 发往账号(username)手机的短信验证码: 本机从状态目录的 sms/{username}.txt 读取
        private static Reply SendSms(Dictionary<string, string> f, JObject data = null)
        {
            string code = Dice.Next(1000000).ToString("D6");
            S.Pending["sms:" + V(f, "username")] = code;
            string dir = Path.Combine(DataDir, "sms");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, V(f, "username") + ".txt"), code + Environment.NewLine);
            return Env("200", "验证码已发送", data);
        }

        // 只接受最近发给该账号的验证码, 用过即失效
        private static Reply SmsLogin(Dictionary<string, string> f)
        {
            if (!S.Pending.TryGetValue("sms:" + V(f, "username"), out string code) || code != V(f, "sms"))
            {
                return Env("500", "验证码错误或已失效");
            }
            S.Pending.Remove("sms:" + V(f, "username"));
            S.Authed.Add(V(f, "nsrsbh"));
            return Env("200", "登录成功");
        }

        private static Reply ResetSms(Dictionary<string, string> f)
        {
            string uid = V(f, "uid");
            if (uid == "")
            {
                uid = Guid.NewGuid().ToString("N");
                string code = Guid.NewGuid().ToString("N");
                S.Pending[uid] = code;
                return SendSms(f, new JObject { ["uid"] = uid, ["mobileId"] = V(f, "username"), ["smscode_id"] = code });
            }
            if (!S.Pending.TryGetValue(uid, out string id) || id != V(f, "smscode_id") || !S.Pending.TryGetValue("sms:" + V(f, "username"), out string sms) || sms != V(f, "sms"))
            {
                return Env("500", "验证码错误或已失效");
            }
            S.Pending.Remove(uid);
            return SmsLogin(f);
        }
        #endregion

        #region 开票
        private static Reply BlueTicket(Dictionary<string, string> f)
        {
            string lsh = V(f, "fpqqlsh");
            Inv old = Find(a => a.Api == "Zy" && !a.Red && a.Fpqqlsh == lsh);
            if (old != null)
            {
                return Env("200", "该流水号已经开具过发票请确认!", BlueData(old));
            }
            List<Dictionary<string, string>> lines = Rows(f, "fyxm");
            if (lsh == "" || V(f, "xhdwsbh") == "" || V(f, "ghdwmc") == "" || lines.Count == 0)
            {
                return Env("500", "缺少必填项: fpqqlsh、xhdwsbh、ghdwmc 或 fyxm");
            }
            if (!SumOk(lines, V(f, "hjje"), V(f, "hjse")))
            {
                return Env("500", "合计金额、税额与明细不符");
            }
            Inv inv = new Inv { Api = "Zy", Fpqqlsh = lsh, F = f.Where(a => !a.Key.Contains("[")).ToDictionary(a => a.Key, a => a.Value), L = lines };
            if (V(f, "zzfphm") != "")
            {
                UsePaper(V(f, "zpFppzDm"), V(f, "zzfphm"));
            }
            return Env("200", "开票成功", BlueData(Issue(inv)));
        }

        private static JObject BlueData(Inv inv)
        {
            JObject data = new JObject { ["Fphm"] = inv.Fphm, ["Kprq"] = inv.Time.ToString("yyyy-MM-dd HH:mm:ss") };
            if (V(inv.F, "zzfphm") != "")
            {
                data["ewm"] = inv.Ewm;
                data["zzfphm"] = V(inv.F, "zzfphm");
                data["zzfpdm"] = V(inv.F, "zzfpdm");
            }
            return data;
        }

        // 本纳税人开具的发票: 按数电号码, 或纸票号码加代码
        private static Inv Own(Dictionary<string, string> f, string fphm, string fpdm = "")
        {
            string sbh = V(f, "nsrsbh") != "" ? V(f, "nsrsbh") : V(f, "xhdwsbh");
            return Find(a => a.Api == "Zy" && V(a.F, "xhdwsbh") == sbh && (a.Fphm == fphm || (fpdm != "" && V(a.F, "zzfphm") == fphm && V(a.F, "zzfpdm") == fpdm)));
        }

        private static JArray Lines(Inv inv, bool mx)
        {
            JArray list = new JArray();
            for (int i = 0; i < inv.L.Count; i++)
            {
                Dictionary<string, string> l = inv.L[i];
                JObject item = new JObject { ["xh"] = i + 1, ["spmc"] = V(l, "spmc"), ["ggxh"] = V(l, "ggxh"), ["dw"] = V(l, "dw"), ["sl"] = D(V(l, "sl")), ["je"] = D(V(l, "je")), ["se"] = D(V(l, "se")), ["spbm"] = V(l, "spbm") };
                if (V(l, "spsl") != "") item["spsl"] = D(V(l, "spsl"));
                if (V(l, "dj") != "") item["spdj"] = D(V(l, "dj"));
                if (mx)
                {
                    item["hsbz"] = V(l, "hsbz") == "" ? "0" : V(l, "hsbz");
                    item["yhzcbs"] = V(l, "yhzcbs");
                    item["zzstsgl"] = V(l, "zzstsgl");
                    item["lslbs"] = V(l, "lslbs");
                    item["sqdh"] = "";
                }
                list.Add(item);
            }
            return list;
        }

        private static Reply RetInviceMsg(Dictionary<string, string> f)
        {
            Inv inv = Own(f, V(f, "fphm"), V(f, "fpdm"));
            if (inv == null)
            {
                return Env("500", "未查询到发票:" + V(f, "fphm"));
            }
            return Env("200", "查询成功", new JObject
            {
                ["fphm"] = inv.Fphm, ["message"] = "查询成功", ["xhdwsbh"] = V(inv.F, "xhdwsbh"), ["xhdwmc"] = V(inv.F, "xhdwmc"),
                ["ghdwsbh"] = V(inv.F, "ghdwsbh"), ["ghdwmc"] = V(inv.F, "ghdwmc"), ["kprq"] = inv.Time.ToString("yyyy-MM-dd HH:mm:ss"),
                ["hjje"] = M(D(V(inv.F, "hjje"))), ["hjse"] = M(D(V(inv.F, "hjse"))), ["fplxdm"] = V(inv.F, "fplxdm"), ["tdyslxdm"] = V(inv.F, "tdyslxDm"),
                ["jbr"] = V(inv.F, "kpr"), ["mxzb"] = Lines(inv, true)
            });
        }

        private static Reply InvoiceQueryMx(Dictionary<string, string> f)
        {
            Inv inv = V(f, "fpqqlsh") != "" ? Find(a => a.Api == "Zy" && a.Fpqqlsh == V(f, "fpqqlsh") && V(a.F, "xhdwsbh") == V(f, "nsrsbh")) : Own(f, V(f, "fphm"));
            if (inv == null)
            {
                return Env("500", "未查询到发票");
            }
            JObject data = new JObject { ["fphm"] = inv.Fphm, ["fpdm"] = V(inv.F, "zzfpdm"), ["zzfphm"] = V(inv.F, "zzfphm"), ["kprq"] = inv.Time.ToString("yyyyMMddHHmmss"), ["ewm"] = inv.Ewm, ["zbmx"] = Lines(inv, false) };
            foreach (string key in "ghdwmc,ghdwdzdh,ghdwyhzh,xhdwmc,xhdwdzdh,xhdwyhzh,bz,skr,fhr,kpr,hjje,hjse,jshj,fplxdm".Split(','))
            {
                data[key] = V(inv.F, key);
            }
            data["ghdwdm"] = V(inv.F, "ghdwsbh");
            data["xhdwdm"] = V(inv.F, "xhdwsbh");
            return Env("200", "查询成功", data);
        }

        private static Reply FilePath(Req q, Dictionary<string, string> f, bool jx)
        {
            string fphm = V(f, "fphm");
            Inv inv = jx ? Find(a => a.Api == "Jx" && a.Fphm == fphm && V(a.F, "ghdwsbh") == V(f, "nsrsbh")) : Own(f, fphm);
            if (inv == null || (!jx && V(f, "kprq").Length >= 8 && V(f, "kprq").Substring(0, 8) != inv.Time.ToString("yyyyMMdd")))
            {
                return Env("500", "未查询到发票文件:" + fphm);
            }
            return Env("200", "成功", Urls(q, inv.Fphm));
        }
        #endregion

        #region 红字
        private static Red RedOf(Dictionary<string, string> f, string no)
        {
            return S.Reds.LastOrDefault(a => a.Api == "Zy" && a.No == no);
        }

        private static Reply Hzxxbsq(Dictionary<string, string> f)
        {
            Inv blue = Own(f, V(f, "yfphm"), V(f, "yfpdm"));
            if (blue == null || blue.Red)
            {
                return Env("500", "未查询到可冲红的蓝字发票:" + V(f, "yfphm"));
            }
            decimal done = S.Invoices.Where(a => a.Red && a.Yfphm == blue.Fphm).Sum(a => D(V(a.F, "jshj")));
            if (done + D(V(blue.F, "jshj")) <= 0)
            {
                return Env("500", "该发票已全额冲红");
            }
            Red red = new Red { Api = "Zy", No = NextRedNo(), Uuid = Guid.NewGuid().ToString("N"), Serial = "HZ" + DateTime.Now.ToString("yyyyMMddHHmmss") + S.RedSeq, Yfphm = blue.Fphm, Time = DateTime.Now, F = f.Where(a => !a.Key.Contains("[")).ToDictionary(a => a.Key, a => a.Value) };
            if (V(f, "bfch") == "1")
            {
                red.L = Rows(f, "fyxm");
            }
            // 部分冲红且购方有税号: 须购方确认, 确认单等待购方(POST /buyer/confirm)
            if (V(f, "bfch") == "1" && V(blue.F, "ghdwsbh") != "")
            {
                red.Code = "02";
                red.Text = "销方录入待购方确认";
            }
            S.Reds.Add(red);
            return Env("200", "申请成功", RedData(red));
        }

        private static JObject RedData(Red red)
        {
            return new JObject { ["fpqqlsh"] = red.Serial, ["xxbbh"] = red.No, ["uuid"] = red.Uuid, ["xxbztDm"] = red.Code, ["xxbzt"] = red.Text, ["sqsj"] = red.Time.ToString("yyyy-MM-dd HH:mm:ss"), ["yfphm"] = red.Yfphm, ["hzfphm"] = red.RedFphm ?? "" };
        }

        private static Reply Hzfpkj(Dictionary<string, string> f)
        {
            Red red = RedOf(f, V(f, "tzdbh"));
            if (red == null || red.Yfphm != V(f, "yfphm"))
            {
                return Env("500", "红字信息表不存在或与原发票不符:" + V(f, "tzdbh"));
            }
            if (red.Code == "08")
            {
                return Env("500", "红字信息表已撤销:" + red.No);
            }
            if (red.Code != "01" && red.Code != "04")
            {
                return Env("500", "红字信息表未确认,不能开具红字发票:" + red.No + " " + red.Text);
            }
            Inv inv = Find(a => a.Fphm == red.RedFphm);
            if (inv == null)
            {
                Inv blue = Find(a => a.Fphm == red.Yfphm);
                inv = new Inv { Api = "Zy", Red = true, Fpqqlsh = V(f, "fpqqlsh"), Yfphm = blue.Fphm, F = new Dictionary<string, string>(blue.F), L = RedLines(blue, red.L) };
                inv.F["kpr"] = V(f, "kpr") != "" ? V(f, "kpr") : V(blue.F, "kpr");
                foreach (string key in new[] { "hjje", "hjse", "jshj", "zzfphm", "zzfpdm" })
                {
                    inv.F.Remove(key);
                }
                inv.F["bz"] = (V(f, "bz") + " 被红冲蓝字数电发票号码:" + blue.Fphm + " 红字发票信息确认单编号:" + red.No).Trim();
                red.RedFphm = Issue(inv).Fphm;
            }
            return Env("200", "开票成功", new JObject { ["fphm"] = inv.Fphm, ["kprq"] = inv.Time.ToString("yyyy-MM-dd HH:mm:ss") });
        }

        private static Reply QueryHzxxb(Dictionary<string, string> f)
        {
            Red red = RedOf(f, V(f, "xxbbh"));
            if (red == null)
            {
                return Env("500", "未查询到红字信息表:" + V(f, "xxbbh"));
            }
            JObject item = RedData(red);
            item["clbz"] = red.Code;
            item["cwxx"] = red.Text;
            return Env("200", "查询成功", new JArray(item), 1);
        }

        private static Reply Hzxxbcx(Dictionary<string, string> f)
        {
            Red red = RedOf(f, V(f, "xxbbh"));
            if (red == null || red.RedFphm != null)
            {
                return Env("500", red == null ? "未查询到红字信息表" : "已开具红字发票,不能撤销");
            }
            red.Code = "08";
            red.Text = "作废（发起方已撤销）";
            return Env("200", "撤销成功", RedData(red));
        }

        // 购方的确认(购方在其电子税务局上的操作, 不经网关): POST /buyer/confirm, 表单 xxbbh=信息表编号
        public static Reply BuyerConfirm(Req q)
        {
            Dictionary<string, string> f = Form(q.Body);
            Red red = RedOf(f, V(f, "xxbbh"));
            if (red == null || red.Code != "02")
            {
                return Env("500", red == null ? "未查询到红字信息表:" + V(f, "xxbbh") : "红字信息表不在待购方确认状态:" + red.Text);
            }
            red.Code = "04";
            red.Text = "购销双方已确认";
            return Env("200", "确认成功", RedData(red));
        }

        private static Reply Hzxxbtb(Dictionary<string, string> f)
        {
            string from = V(f, "kprqq"), to = V(f, "kprqz"), no = V(f, "xxbbh");
            JArray list = new JArray(S.Reds.Where(a => a.Api == "Zy" && V(a.F, "xhdwsbh") == V(f, "nsrsbh") && (no == "" || a.No == no)
                && string.CompareOrdinal(a.Time.ToString("yyyyMMdd"), from) >= 0 && string.CompareOrdinal(a.Time.ToString("yyyyMMdd"), to) <= 0).Select(RedData));
            return Env("200", "同步成功,共" + list.Count + "条", list, list.Count);
        }
        #endregion

        #region 进项发票
        // 首次查询某纳税人时为其准备几张近 30 天内的进项发票
        private static void Seed(string nsrsbh)
        {
            // Unlike a live gateway, which returns the invoices a buyer actually received, this
            // invents six input invoices the first time a buyer tax number is queried. They come
            // from three fixed sellers and are dated 0 to 27 days before today, so their dates
            // move with the current day.
            if (nsrsbh == "" || S.Invoices.Any(a => a.Api == "Jx" && V(a.F, "ghdwsbh") == nsrsbh)) return;
            string name = Find(a => V(a.F, "xhdwsbh") == nsrsbh && V(a.F, "xhdwmc") != "")?.F["xhdwmc"] ?? nsrsbh;
            string[] sellers = { "华东办公用品有限公司|91310000MA1K000001", "南方物流服务有限公司|91440300MA5F000002", "北方五金机电有限公司|91110105MA01000003" };
            string[] goods = { "*办公用品*打印纸|A4|箱|0.13", "*物流辅助服务*运输服务||次|0.06", "*五金*六角螺栓|M8|盒|0.13" };
            int[] days = { 0, 1, 2, 6, 13, 27 };
            for (int i = 0; i < days.Length; i++)
            {
                string[] s = sellers[i % 3].Split('|'), g = goods[i % 3].Split('|');
                decimal je = 100m * (i + 1) + 25.5m, sl = D(g[3]);
                Inv inv = new Inv { Api = "Jx", Fpqqlsh = "JX" + nsrsbh + i };
                inv.F = new Dictionary<string, string> { ["fplxdm"] = i % 2 == 0 ? "82" : "81", ["xhdwmc"] = s[0], ["xhdwsbh"] = s[1], ["ghdwmc"] = name, ["ghdwsbh"] = nsrsbh, ["kpr"] = "张三", ["bz"] = "" };
                inv.L.Add(new Dictionary<string, string> { ["spmc"] = g[0], ["ggxh"] = g[1], ["dw"] = g[2], ["spsl"] = (i + 1).ToString(), ["dj"] = M(je / (i + 1)), ["je"] = M(je), ["sl"] = g[3], ["se"] = M(Math.Round(je * sl, 2)) });
                Issue(inv, DateTime.Today.AddDays(-days[i]).AddHours(9 + i));
            }
        }

        private static Reply InvoiceQuery(Dictionary<string, string> f)
        {
            string nsrsbh = V(f, "nsrsbh"), from = V(f, "qqsj"), to = V(f, "zzsj");
            Seed(nsrsbh);
            List<Inv> all = S.Invoices.Where(a => a.Api == "Jx" && V(a.F, "ghdwsbh") == nsrsbh && (V(f, "fplxdm") == "" || V(a.F, "fplxdm") == V(f, "fplxdm")) && (V(f, "fphm") == "" || a.Fphm == V(f, "fphm"))
                && (from == "" || string.CompareOrdinal(a.Time.ToString("yyyyMMdd"), from) >= 0) && (to == "" || string.CompareOrdinal(a.Time.ToString("yyyyMMdd"), to) <= 0)).ToList();
            int page = Math.Max(1, (int)D(V(f, "page"))), size = Math.Max(1, (int)D(V(f, "size") == "" ? "100" : V(f, "size")));
            JArray group = new JArray(all.Skip((page - 1) * size).Take(size).Select(a => new JObject
            {
                ["kprq"] = a.Time.ToString("yyyy-MM-dd HH:mm:ss"), ["fplxdm"] = V(a.F, "fplxdm"), ["fphm"] = a.Fphm, ["fpdm"] = "", ["hjje"] = V(a.F, "hjje"), ["hjse"] = V(a.F, "hjse"),
                ["jshj"] = V(a.F, "jshj"), ["fpzt"] = "0", ["kpr"] = V(a.F, "kpr"), ["yfphm"] = a.Yfphm ?? "", ["gfkpmc"] = V(a.F, "ghdwmc"),
                ["FpType"] = V(a.F, "fplxdm") == "81" ? "全电发票(增值税专用发票)" : "全电发票(普通发票)", ["xfmc"] = V(a.F, "xhdwmc"), ["xfsbh"] = V(a.F, "xhdwsbh")
            }));
            Push.Input(group);
            return Env("200", "查询成功", new JObject { ["count"] = all.Count, ["total"] = all.Count, ["kpxx"] = new JObject { ["group"] = group } }, all.Count);
        }

        private static Reply InvoiceRepair(Req q)
        {
            JObject body = Parse(q.Body);
            if (string.IsNullOrWhiteSpace((string)body["nsrsbh"]))
            {
                return Env("500", "缺少 nsrsbh");
            }
            JArray group = body["group"] as JArray ?? new JArray();
            int known = group.Count(a => S.Invoices.Any(i => i.Fphm == (string)a["fphm"]));
            return Env("200", "修复任务已提交:" + (group.Count > 0 ? "按发票 " + known + "/" + group.Count + " 张" : "按时间 " + body["qqsj"] + "-" + body["zzsj"]));
        }
        #endregion

        #region 纸票号码、商品、邮件
        private static Reply Paper(Dictionary<string, string> f)
        {
            string type = V(f, "zpFppzDm");
            if (type == "")
            {
                return Env("500", "缺少 zpFppzDm");
            }
            string[] next = NextPaper(type);
            return Env("200", "成功", new JObject { ["fpdm"] = next[0], ["fphm"] = next[1] });
        }

        private static Reply CommoditySearch(Dictionary<string, string> f)
        {
            string key = V(f, "spmc"), sl = V(f, "sl");
            List<Dictionary<string, string>> found = S.Goods.Where(a => V(a, "nsrsbh") == V(f, "nsrsbh") && (key == "" || V(a, "spmc").Contains(key) || V(a, "bm") == key) && (sl == "" || D(V(a, "sl")) == D(sl))).ToList();
            if (found.Count == 0)
            {
                return Env("500", "未查询到商品信息:" + key);
            }
            return Env("200", "查询成功", JArray.FromObject(found), found.Count);
        }

        private static Reply AddShoping(Dictionary<string, string> f)
        {
            if (V(f, "spmc") == "" || V(f, "bm") == "")
            {
                return Env("500", "商品名称和税收分类编码不能为空");
            }
            Dictionary<string, string> old = S.Goods.FirstOrDefault(a => V(a, "nsrsbh") == V(f, "nsrsbh") && V(a, "spmc") == V(f, "spmc") && V(a, "bm") == V(f, "bm"));
            f["id"] = old != null ? old["id"] : Guid.NewGuid().ToString("N");
            S.Goods.Remove(old);
            S.Goods.Add(f);
            return Env("200", old != null ? "商品已更新" : "商品已添加", new JObject { ["id"] = f["id"] });
        }

        private static Reply SendEmail(Req q, Dictionary<string, string> f)
        {
            Inv inv = Find(a => a.Fphm == V(f, "fphm") && V(a.F, "xhdwsbh") == V(f, "nsrsbh"));
            if (inv == null || V(f, "email") == "")
            {
                return Env("500", inv == null ? "发票不存在:" + V(f, "fphm") : "邮箱不能为空");
            }
            Deliver(q, inv, "email", V(f, "email"));
            return Env("200", "发送成功");
        }
        #endregion
    }
}
