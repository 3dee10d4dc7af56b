// Makes the invoice files the stand-in serves: a PDF (PDFsharp), an OFD (zip of OFD.xml + one page) and the invoice XML (zipped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using static StandIn.Host;

namespace StandIn
{
    public static class Docs
    {
        static Docs()
        {
            GlobalFontSettings.FontResolver = new Fonts();
        }

        // 版面: (x, 基线 y, 字号, 文字), 单位毫米; rules 为横线位置
        private static List<(double X, double Y, double S, string T)> Layout(Inv v, out List<double> rules)
        {
            Func<string, string> f = k => V(v.F, k);
            Dictionary<string, string> titles = new Dictionary<string, string> { ["81"] = "电子发票（增值税专用发票）", ["82"] = "电子发票（普通发票）", ["85"] = "增值税专用发票", ["86"] = "增值税普通发票" };
            var t = new List<(double X, double Y, double S, string T)>
            {
                (68, 13, 6, (titles.TryGetValue(f("fplxdm"), out string title) ? title : "电子发票") + (v.Red ? "（红字）" : "")),
                (160, 8, 3.2, "发票号码：" + v.Fphm),
                (160, 13, 3.2, "开票日期：" + v.Time.ToString("yyyy年MM月dd日"))
            };
            if (f("zzfphm") != "")
            {
                t.Add((8, 8, 3.2, "发票代码：" + f("zzfpdm") + "  发票号码：" + f("zzfphm")));
            }
            for (int i = 0; i < 2; i++)
            {
                string p = i == 0 ? "gh" : "xh";
                double x = 8 + i * 116;
                t.Add((x, 24, 3.2, (i == 0 ? "购买方" : "销售方") + "  名称：" + f(p + "dwmc")));
                t.Add((x, 30, 3, "统一社会信用代码/纳税人识别号：" + f(p + "dwsbh")));
                t.Add((x, 36, 3, "地址、电话：" + Cut(f(p + "dwdzdh"), 34)));
                t.Add((x, 42, 3, "开户行及账号：" + Cut(f(p + "dwyhzh"), 34)));
            }
            double[] cx = { 8, 62, 90, 104, 122, 148, 176, 200 };
            string[] head = { "项目名称", "规格型号", "单位", "数量", "单价", "金额", "税率/征收率", "税额" }, keys = { "spmc", "ggxh", "dw", "spsl", "dj", "je", "sl", "se" };
            double y = 52;
            for (int c = 0; c < 8; c++)
            {
                t.Add((cx[c], y, 3, head[c]));
            }
            foreach (Dictionary<string, string> line in v.L)
            {
                y += 5;
                for (int c = 0; c < 8; c++)
                {
                    string s = V(line, keys[c]);
                    s = s == "" ? s : c == 6 ? (D(s) * 100).ToString("0.##", CultureInfo.InvariantCulture) + "%" : c == 5 || c == 7 ? M(D(s)) : Cut(s, c == 0 ? 18 : 9);
                    t.Add((cx[c], y, 3, s));
                }
            }
            rules = new List<double> { 17, 46, y + 3 };
            y += 8;
            t.Add((8, y, 3.2, "合    计"));
            t.Add((148, y, 3.2, "¥" + M(D(f("hjje")))));
            t.Add((200, y, 3.2, "¥" + M(D(f("hjse")))));
            y += 7;
            t.Add((8, y, 3.2, "价税合计（小写）  ¥" + M(D(f("jshj")))));
            rules.Add(y + 3);
            y += 8;
            t.Add((8, y, 3, "备注：" + Cut(f("bz"), 75)));
            rules.Add(y + 4);
            y += 10;
            t.Add((8, y, 3.2, "开票人：" + f("kpr")));
            t.Add((80, y, 3.2, "收款人：" + f("skr") + "    复核人：" + f("fhr")));
            rules.Add(y + 8);
            return t;
        }

        private static string Cut(string s, int n)
        {
            return s.Length > n ? s.Substring(0, n) + "…" : s;
        }

        public static byte[] Pdf(Inv v)
        {
            var items = Layout(v, out List<double> rules);
            double pt = 72 / 25.4;
            using (PdfDocument doc = new PdfDocument())
            {
                doc.Info.Title = "发票 " + v.Fphm;
                PdfPage page = doc.AddPage();
                page.Width = XUnit.FromMillimeter(240);
                page.Height = XUnit.FromMillimeter(rules.Last());
                // Only text and ruled lines are drawn here, so this page lacks the QR code that a
                // real issued electronic invoice carries, even though Issue builds that code's
                // text into Ewm.
                using (XGraphics g = XGraphics.FromPdfPage(page))
                {
                    XPen pen = new XPen(v.Red ? XColors.DarkRed : XColors.SaddleBrown, 0.8);
                    g.DrawLine(pen, 5 * pt, rules[0] * pt, 5 * pt, rules[rules.Count - 2] * pt);
                    g.DrawLine(pen, 235 * pt, rules[0] * pt, 235 * pt, rules[rules.Count - 2] * pt);
                    foreach (double y in rules.Take(rules.Count - 1))
                    {
                        g.DrawLine(pen, 5 * pt, y * pt, 235 * pt, y * pt);
                    }
                    Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();
                    foreach (var item in items)
                    {
                        double x = item.X * pt;
                        foreach (Match run in Regex.Matches(item.T, @"[\u0000-\u1FFF]+|[^\u0000-\u1FFF]+"))
                        {
                            string face = run.Value[0] < 0x2000 ? "latin" : "cjk", key = face + item.S;
                            if (!fonts.ContainsKey(key))
                            {
                                fonts[key] = new XFont(face, item.S * pt, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                            }
                            g.DrawString(run.Value, fonts[key], XBrushes.Black, x, item.Y * pt);
                            x += g.MeasureString(run.Value, fonts[key]).Width;
                        }
                    }
                }
                MemoryStream ms = new MemoryStream();
                doc.Save(ms, false);
                return ms.ToArray();
            }
        }

        public static byte[] Ofd(Inv v)
        {
            XNamespace o = "http://www.ofdspec.org/2016";
            XAttribute ns = new XAttribute(XNamespace.Xmlns + "ofd", o);
            var items = Layout(v, out List<double> rules);
            Func<double, string> n = d => d.ToString("0.##", CultureInfo.InvariantCulture);
            int id = 10;
            XElement content = new XElement(o + "Page", ns, new XElement(o + "Content", new XElement(o + "Layer", new XAttribute("ID", 3),
                items.Where(a => a.T != "").Select(a => new XElement(o + "TextObject", new XAttribute("ID", id++), new XAttribute("Boundary", n(a.X) + " " + n(a.Y - a.S) + " " + n(235 - a.X) + " " + n(a.S * 1.4)),
                    new XAttribute("Font", 2), new XAttribute("Size", n(a.S)), new XElement(o + "TextCode", new XAttribute("X", 0), new XAttribute("Y", n(a.S)), a.T))))));
            XElement document = new XElement(o + "Document", ns,
                new XElement(o + "CommonData", new XElement(o + "MaxUnitID", id), new XElement(o + "PageArea", new XElement(o + "PhysicalBox", "0 0 240 " + n(rules.Last()))), new XElement(o + "PublicRes", "PublicRes.xml")),
                new XElement(o + "Pages", new XElement(o + "Page", new XAttribute("ID", 1), new XAttribute("BaseLoc", "Pages/Page_0/Content.xml"))));
            XElement res = new XElement(o + "Res", ns, new XAttribute("BaseLoc", "Res"), new XElement(o + "Fonts", new XElement(o + "Font", new XAttribute("ID", 2), new XAttribute("FontName", "宋体"), new XAttribute("FamilyName", "宋体"))));
            XElement ofd = new XElement(o + "OFD", ns, new XAttribute("Version", "1.0"), new XAttribute("DocType", "OFD"), new XElement(o + "DocBody",
                new XElement(o + "DocInfo", new XElement(o + "DocID", Guid.NewGuid().ToString("N")), new XElement(o + "Title", "发票 " + v.Fphm), new XElement(o + "CreationDate", v.Time.ToString("yyyy-MM-dd"))),
                new XElement(o + "DocRoot", "Doc_0/Document.xml")));
            return Zip(("OFD.xml", ofd), ("Doc_0/Document.xml", document), ("Doc_0/PublicRes.xml", res), ("Doc_0/Pages/Page_0/Content.xml", content));
        }

        public static XElement Xml(Inv v)
        {
            Func<Dictionary<string, string>, IEnumerable<XElement>> fields = d => d.Where(a => Regex.IsMatch(a.Key, @"^[A-Za-z_]\w*$")).OrderBy(a => a.Key).Select(a => new XElement(a.Key, a.Value));
            return new XElement("EInvoice", new XElement("fphm", v.Fphm), new XElement("kprq", v.Time.ToString("yyyy-MM-dd HH:mm:ss")), new XElement("hzbz", v.Red ? "Y" : "N"),
                new XElement("yfphm", v.Yfphm ?? ""), fields(v.F), new XElement("mx", v.L.Select(l => new XElement("item", fields(l)))));
        }

        public static byte[] XmlZip(Inv v)
        {
            return Zip((v.Fphm + ".xml", Xml(v)));
        }

        private static byte[] Zip(params (string Name, XElement Xml)[] entries)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (var entry in entries)
                {
                    using (Stream stream = zip.CreateEntry(entry.Name).Open())
                    {
                        new XDocument(new XDeclaration("1.0", "UTF-8", null), entry.Xml).Save(stream);
                    }
                }
            }
            return ms.ToArray();
        }

        // 拉丁字符用 DejaVu Sans, 中文用 Droid Sans Fallback(Debian fonts-droid-fallback); 缺少时退回任一 TTF
        private class Fonts : IFontResolver
        {
            private static readonly string Latin = Pick("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", "C:/Windows/Fonts/arial.ttf");
            private static readonly string Cjk = Pick("/usr/share/fonts/truetype/droid/DroidSansFallbackFull.ttf", "C:/Windows/Fonts/simhei.ttf") ?? Latin;

            private static string Pick(params string[] paths)
            {
                return paths.FirstOrDefault(File.Exists) ?? (Directory.Exists("/usr/share/fonts") ? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).OrderBy(a => a).FirstOrDefault() : null);
            }

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(familyName == "cjk" ? "cjk" : "latin");
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(faceName == "cjk" ? Cjk : Latin);
            }
        }
    }
}
