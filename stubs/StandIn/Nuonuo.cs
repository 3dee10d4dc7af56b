// Stand-in for the Nuonuo open platform (/open/v1/services, method in header "method"): signed requests, invoicing, red confirmations, delivery, paper numbers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using static StandIn.Host;

namespace StandIn
{
    public static class Nuonuo
    {
        private const string LineKeys = "spmc=goodsName,ggxh=specType,dw=unit,spsl=num,dj=price,je=taxExcludedAmount,sl=taxRate,se=tax,spbm=goodsCode";
        private static readonly Dictionary<string, string> Types = new Dictionary<string, string> { ["bs"] = "81", ["pc"] = "82", ["es"] = "85", ["ec"] = "86" };

        public static Reply Handle(Req q)
        {
            string key = q.Q("appkey") ?? "";
            if (!Apps.TryGetValue(key, out string secret))
            {
                return Result("E1003", "appKey无效:" + key);
            }
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secret)))
            {
                string text = "a=services&l=v1&p=open&k=" + key + "&i=" + q.Q("senid") + "&n=" + q.Q("nonce") + "&t=" + q.Q("timestamp") + "&f=" + q.Body;
                if (q.H("X-Nuonuo-Sign") != Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text))))
                {
                    return Result("E1007", "签名验证失败");
                }
            }
            JObject b = Parse(q.Body);
            switch (q.H("method"))
            {
                case "nuonuo.OpeMplatform.requestBillingNew": return Billing(q, b["order"] as JObject);
                case "nuonuo.OpeMplatform.queryInvoiceResult": return Result("E0000", "调用成功", new JArray((b["orderNos"] ?? new JArray()).Select(a => Find(i => i.Api == "Nst" && (i.Serial == (string)a || i.Fpqqlsh == (string)a))).Where(a => a != null).Select(a => Row(q, a))));
                case "nuonuo.OpeMplatform.saveInvoiceRedConfirm": return SaveRed(b);
                case "nuonuo.OpeMplatform.queryInvoiceRedConfirm":
                    Red red = S.Reds.LastOrDefault(a => a.Api == "Nst" && a.Serial == (string)b["billId"]);
                    return Result("E0000", "调用成功", new JObject { ["total"] = red == null ? 0 : 1, ["list"] = red == null ? new JArray() : new JArray(RedRow(red)) });
                case "nuonuo.OpeMplatform.fastInvoiceRed": return FastRed(b);
                case "nuonuo.OpeMplatform.deliveryInvoice":
                    Inv inv = Find(a => a.Api == "Nst" && (a.Fphm == (string)b["invoiceNum"] || V(a.F, "zzfphm") == (string)b["invoiceNum"]));
                    if (inv == null) return Result("E9999", "发票不存在:" + b["invoiceNum"]);
                    Deliver(q, inv, "nuonuo", ((string)b["mail"] + " " + (string)b["phone"]).Trim());
                    return Result("E0000", "交付成功", "");
                case "nuonuo.OpeMplatform.getNextInvoiceCodeAndNum":
                    string[] next = NextPaper((string)b["data"]?["invoiceLine"] == "s" ? "1130" : "04");
                    // In this stub remainNum is always the fixed string "100", while the platform
                    // reports how many paper invoices are actually left in stock.
                    return Result("E0000", "调用成功", new JObject { ["nextInvoiceCode"] = next[0], ["nextInvoiceNum"] = next[1], ["remainNum"] = "100" });
            }
            return Result("E9999", "不支持的方法:" + q.H("method"));
        }

        private static Reply Result(string code, string describe, JToken result = null)
        {
            return Reply.Json(new JObject { ["code"] = code, ["describe"] = describe, ["result"] = result }, code + " " + describe);
        }

        private static Reply Billing(Req q, JObject o)
        {
            string orderNo = (string)o?["orderNo"];
            Inv old = Find(a => a.Api == "Nst" && !a.Red && a.Fpqqlsh == orderNo);
            if (old != null)
            {
                return Result("E0000", "调用成功", new JObject { ["invoiceSerialNum"] = old.Serial });
            }
            JArray detail = o?["invoiceDetail"] as JArray;
            if (string.IsNullOrWhiteSpace(orderNo) || string.IsNullOrWhiteSpace((string)o["buyerName"]) || string.IsNullOrWhiteSpace((string)o["salerTaxNum"]) || detail == null || detail.Count == 0)
            {
                return Result("E9999", "订单号、购方名称、销方税号和明细不能为空");
            }
            Inv inv = new Inv { Api = "Nst", Fpqqlsh = orderNo, Serial = NewSerial(), L = detail.Select(a => Map(a, LineKeys)).ToList() };
            inv.F = Map(o, "xhdwsbh=salerTaxNum,xhdwmc=salerName,xhdwdzdh=salerAddress+salerTel,xhdwyhzh=salerAccount,ghdwmc=buyerName,ghdwsbh=buyerTaxNum,ghdwdzdh=buyerAddress+buyerTel,ghdwyhzh=buyerAccount,bz=remark,kpr=clerk,skr=payee,fhr=checker,invoiceLine=invoiceLine,paperInvoiceType=paperInvoiceType");
            inv.F["fplxdm"] = Types.TryGetValue(inv.F["invoiceLine"], out string type) ? type : inv.F["invoiceLine"];
            if (inv.F["paperInvoiceType"] != "")
            {
                string[] paper = NextPaper(inv.F["paperInvoiceType"]);
                inv.F["zzfpdm"] = paper[0];
                inv.F["zzfphm"] = paper[1];
                UsePaper(inv.F["paperInvoiceType"], paper[1]);
            }
            Issue(inv);
            return Result("E0000", "调用成功", new JObject { ["invoiceSerialNum"] = inv.Serial });
        }

        private static string NewSerial()
        {
            return DateTime.Now.ToString("yyMMddHHmmss") + (S.Seq + 1).ToString("D8");
        }

        private static JObject Row(Req q, Inv inv)
        {
            JObject urls = Urls(q, inv.Fphm);
            bool paper = V(inv.F, "zzfphm") != "";
            // In this stub every invoice that is found comes back with status "2", final
            // completion and an empty failCause, so a caller never sees the in-progress or failed
            // states that the platform's result query can report.
            return new JObject
            {
                ["serialNo"] = inv.Serial, ["orderNo"] = inv.Fpqqlsh, ["status"] = "2", ["statusMsg"] = "开票完成（最终状态）", ["failCause"] = "",
                ["invoiceCode"] = V(inv.F, "zzfpdm"), ["invoiceNo"] = paper ? V(inv.F, "zzfphm") : inv.Fphm, ["allElectronicInvoiceNumber"] = inv.Fphm,
                ["invoiceTime"] = new DateTimeOffset(inv.Time).ToUnixTimeMilliseconds().ToString(), ["invoiceLine"] = V(inv.F, "invoiceLine"),
                ["pdfUrl"] = urls["pdfUrl"], ["ofdUrl"] = urls["ofdUrl"], ["taxExcludedAmount"] = V(inv.F, "hjje"), ["taxAmount"] = V(inv.F, "hjse"), ["buyerName"] = V(inv.F, "ghdwmc")
            };
        }

        private static Reply SaveRed(JObject b)
        {
            string billId = (string)b["billId"];
            Red red = S.Reds.LastOrDefault(a => a.Api == "Nst" && a.Serial == billId);
            Inv blue = Find(a => a.Api == "Nst" && !a.Red && a.Fphm == (string)b["blueElecInvoiceNumber"] && V(a.F, "xhdwsbh") == (string)b["sellerTaxNo"]);
            if (red == null && (string.IsNullOrWhiteSpace(billId) || blue == null))
            {
                return Result("E9999", "蓝字发票不存在或缺少billId:" + b["blueElecInvoiceNumber"]);
            }
            if (red == null)
            {
                red = new Red { Api = "Nst", Serial = billId, No = NextRedNo(), Uuid = Guid.NewGuid().ToString("N"), Yfphm = blue.Fphm, Time = DateTime.Now, Code = "20", Text = "已销方确认" };
                red.F = Map(b, "orderNo=orderNo,sellerTaxNo=sellerTaxNo,sellerName=sellerName,buyerTaxNo=buyerTaxNo,buyerName=buyerName,redReason=redReason,blueInvoiceLine=blueInvoiceLine");
                red.L = (b["detail"] as JArray ?? new JArray()).Select(a => Map(a, LineKeys.Replace("dj=price", "dj=taxExcludedPrice").Replace("se=tax", "se=taxAmount") + ",xh=blueDetailIndex")).ToList();
                if (red.L.Sum(a => Math.Abs(D(V(a, "je")))) < D(V(blue.F, "hjje")))
                {
                    red.Code = "10";
                }
                S.Reds.Add(red);
            }
            return Result("E0000", "调用成功", new JObject { ["billId"] = red.Serial, ["billNo"] = red.No, ["billUuid"] = red.Uuid });
        }

        private static JObject RedRow(Red red)
        {
            return new JObject
            {
                ["billNo"] = red.No, ["billUuid"] = red.Uuid, ["billStatus"] = red.Code, ["requestStatus"] = "01", ["openStatus"] = red.RedFphm == null ? "00" : "01", ["applySource"] = "0",
                ["billMessage"] = red.Text, ["blueInvoiceLine"] = V(red.F, "blueInvoiceLine"), ["blueInvoiceNumber"] = red.Yfphm, ["billTime"] = red.Time.ToString("yyyy-MM-dd HH:mm:ss"),
                ["confirmTime"] = red.Time.ToString("yyyy-MM-dd HH:mm:ss"), ["sellerTaxNo"] = V(red.F, "sellerTaxNo"), ["sellerName"] = V(red.F, "sellerName"),
                ["buyerTaxNo"] = V(red.F, "buyerTaxNo"), ["buyerName"] = V(red.F, "buyerName"), ["redReason"] = V(red.F, "redReason")
            };
        }

        private static Reply FastRed(JObject b)
        {
            Red red = S.Reds.LastOrDefault(a => a.Api == "Nst" && a.No == (string)b["billNo"] && a.Uuid == (string)b["billUuid"]);
            if (red == null)
            {
                return Result("E9999", "红字确认单不存在:" + b["billNo"]);
            }
            Inv inv = Find(a => a.Fphm == red.RedFphm);
            if (inv == null)
            {
                Inv blue = Find(a => a.Fphm == red.Yfphm);
                inv = new Inv { Api = "Nst", Red = true, Fpqqlsh = (string)b["orderNo"] ?? blue.Fpqqlsh, Serial = NewSerial(), Yfphm = blue.Fphm, L = RedLines(blue, red.L) };
                inv.F = blue.F.Where(a => a.Key != "hjje" && a.Key != "hjse" && a.Key != "jshj" && a.Key != "zzfphm" && a.Key != "zzfpdm").ToDictionary(a => a.Key, a => a.Value);
                inv.F["bz"] = "被红冲蓝字数电发票号码:" + blue.Fphm + " 红字发票信息确认单编号:" + red.No;
                red.RedFphm = Issue(inv).Fphm;
            }
            return Result("E0000", "调用成功", new JObject { ["invoiceSerialNum"] = inv.Serial });
        }
    }
}
