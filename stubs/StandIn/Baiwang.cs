// Stand-in for the Baiwang open platform (/open/v1/services?method&appKey&timestamp&requestId&sign): invoicing, red confirmations, invoice files.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using static StandIn.Host;

namespace StandIn
{
    public static class Baiwang
    {
        private const string LineKeys = "spmc=goodsName,ggxh=goodsSpecification,dw=goodsUnit,spsl=goodsQuantity,dj=goodsPrice,je=goodsTotalPrice,sl=goodsTaxRate,se=goodsTotalTax,spbm=goodsCode";

        public static Reply Handle(Req q)
        {
            string method = q.Q("method"), key = q.Q("appKey") ?? "", rid = q.Q("requestId");
            if (!Apps.TryGetValue(key, out string secret) || !string.Equals(q.Q("sign"), Md5(secret + "appKey" + key + "method" + method + "requestId" + rid + "timestamp" + q.Q("timestamp") + q.Body + secret), StringComparison.OrdinalIgnoreCase))
            {
                return Fail(q, "100002", "签名错误或appKey无效");
            }
            JObject b = Parse(q.Body);
            JObject d = b["data"] as JObject;
            switch (method)
            {
                case "baiwang.output.invoice.issue": return Issue(q, b, d);
                case "baiwang.output.redinvoice.add": return AddRed(q, b);
                case "baiwang.output.redinvoice.redforminfo":
                    Red red = S.Reds.LastOrDefault(a => a.Api == "Bw" && a.Uuid == (string)b["redConfirmUuid"]);
                    return red == null ? Fail(q, "70003", "红字确认单不存在:" + b["redConfirmUuid"]) : Ok(q, new JArray(RedRow(red)));
                case "baiwang.output.format.create":
                    Inv inv = Find(a => a.Api == "Bw" && a.Fphm == (string)d?["einvoiceNo"]);
                    if (inv == null) return Fail(q, "70004", "发票不存在:" + d?["einvoiceNo"]);
                    Deliver(q, inv, "baiwang", ((string)d["email"] + " " + (string)d["phone"]).Trim());
                    return Ok(q, new JObject { ["serialNo"] = inv.Fpqqlsh, ["einvoiceNo"] = inv.Fphm, ["pushState"] = "Y" });
                case "baiwang.output.format.queryQdInvoice":
                    Inv file = Find(a => a.Api == "Bw" && a.Fphm == (string)d?["invoiceNo"]);
                    return file == null ? Fail(q, "70004", "发票不存在:" + d?["invoiceNo"]) : Ok(q, Urls(q, file.Fphm));
            }
            return Fail(q, "100001", "不支持的方法:" + method);
        }

        private static Reply Ok(Req q, JToken response)
        {
            return Reply.Json(new JObject { ["method"] = q.Q("method"), ["success"] = true, ["requestId"] = q.Q("requestId"), ["response"] = response }, "success");
        }

        private static Reply Fail(Req q, string code, string message)
        {
            return Reply.Json(new JObject { ["method"] = q.Q("method"), ["success"] = false, ["requestId"] = q.Q("requestId"), ["errorResponse"] = new JObject { ["code"] = code, ["message"] = message } }, code + " " + message);
        }

        private static JObject Result(Req q, Inv inv)
        {
            JObject item = new JObject
            {
                ["serialNo"] = inv.Fpqqlsh, ["invoiceNo"] = inv.Fphm, ["invoiceDate"] = inv.Time.ToString("yyyy-MM-dd HH:mm:ss"), ["invoiceQrCode"] = inv.Ewm,
                ["eInvoiceUrl"] = Urls(q, inv.Fphm)["pdfUrl"], ["paperInvoiceCode"] = V(inv.F, "zzfpdm"), ["paperInvoiceNo"] = V(inv.F, "zzfphm")
            };
            return new JObject { ["requestId"] = q.Q("requestId"), ["success"] = new JArray(item) };
        }

        private static Reply Issue(Req q, JObject b, JObject d)
        {
            string serial = (string)d?["serialNo"];
            Inv old = Find(a => a.Api == "Bw" && !a.Red && a.Fpqqlsh == serial);
            if (old != null)
            {
                return Ok(q, Result(q, old));
            }
            JArray detail = d?["invoiceDetailsList"] as JArray;
            if (string.IsNullOrWhiteSpace(serial) || string.IsNullOrWhiteSpace((string)d["buyerName"]) || string.IsNullOrWhiteSpace((string)b["taxNo"]) || detail == null || detail.Count == 0)
            {
                return Fail(q, "70001", "serialNo、buyerName、taxNo 和明细不能为空");
            }
            Inv inv = new Inv { Api = "Bw", Fpqqlsh = serial, Serial = (string)d["orderNo"], L = detail.Select(a => Map(a, LineKeys)).ToList() };
            inv.F = Map(d, "xhdwdzdh=sellerAddressPhone,xhdwyhzh=sellerBankName+sellerBankNumber,ghdwmc=buyerName,ghdwsbh=buyerTaxNo,ghdwdzdh=buyerAddressPhone,ghdwyhzh=buyerBankName+buyerBankNumber,bz=remarks,kpr=drawer,skr=payee,fhr=checker,paperInvoiceTypeCode=paperInvoiceTypeCode,hjje=invoiceTotalPrice,hjse=invoiceTotalTax,jshj=invoiceTotalPriceTax");
            inv.F["xhdwsbh"] = (string)b["taxNo"];
            bool paper = (string)d["paperInvoiceFlag"] == "Y";
            inv.F["fplxdm"] = ((string)d["invoiceTypeCode"] == "01" ? 1 : 2) + (paper ? 84 : 80) + "";
            if (paper)
            {
                string type = inv.F["paperInvoiceTypeCode"] == "" ? "04" : inv.F["paperInvoiceTypeCode"];
                string[] next = NextPaper(type);
                inv.F["zzfpdm"] = next[0];
                inv.F["zzfphm"] = next[1];
                UsePaper(type, next[1]);
            }
            if (!SumOk(inv.L, inv.F["hjje"], inv.F["hjse"]))
            {
                return Fail(q, "70001", "合计金额、税额与明细不符");
            }
            return Ok(q, Result(q, Host.Issue(inv)));
        }

        private static Reply AddRed(Req q, JObject b)
        {
            string serial = (string)b["redConfirmSerialNo"];
            Red red = S.Reds.LastOrDefault(a => a.Api == "Bw" && a.Serial == serial);
            Inv blue = Find(a => a.Api == "Bw" && !a.Red && a.Fphm == (string)b["originalInvoiceNo"] && V(a.F, "xhdwsbh") == (string)b["sellerTaxNo"]);
            if (red == null && (string.IsNullOrWhiteSpace(serial) || blue == null))
            {
                return Fail(q, "70002", "原发票不存在或缺少redConfirmSerialNo:" + b["originalInvoiceNo"]);
            }
            if (red == null)
            {
                red = new Red { Api = "Bw", Serial = serial, No = NextRedNo(), Uuid = Guid.NewGuid().ToString("N"), Yfphm = blue.Fphm, Time = DateTime.Now };
                red.F = Map(b, "entryIdentity=entryIdentity,sellerTaxNo=sellerTaxNo,sellerName=sellerTaxName,buyerTaxNo=buyerTaxNo,buyerName=buyerTaxName,originInvoiceIsPaper=originInvoiceIsPaper,originInvoiceDate=originInvoiceDate,originInvoiceType=originInvoiceType,redInvoiceLabel=redInvoiceLabel,invoiceTotalPrice=invoiceTotalPrice,invoiceTotalTax=invoiceTotalTax,originInvoiceTotalPrice=originInvoiceTotalPrice,originInvoiceTotalTax=originInvoiceTotalTax");
                red.L = (b["redConfirmDetailReqEntityList"] as JArray ?? new JArray()).Select(a => Map(a, LineKeys + ",xh=originalInvoiceDetailNo")).ToList();
                S.Reds.Add(red);
                if ((string)b["autoIssueSwitch"] == "Y")
                {
                    Inv inv = new Inv { Api = "Bw", Red = true, Fpqqlsh = serial, Yfphm = blue.Fphm, L = RedLines(blue, red.L) };
                    inv.F = blue.F.Where(a => a.Key != "hjje" && a.Key != "hjse" && a.Key != "jshj" && a.Key != "zzfphm" && a.Key != "zzfpdm").ToDictionary(a => a.Key, a => a.Value);
                    inv.F["bz"] = "被红冲蓝字数电发票号码:" + blue.Fphm + " 红字发票信息确认单编号:" + red.No;
                    red.RedFphm = Host.Issue(inv).Fphm;
                }
                else
                {
                    red.Code = "02";
                    red.Text = "销方录入待购方确认";
                }
            }
            return Ok(q, new JArray(new JObject { ["redConfirmUuid"] = red.Uuid, ["redConfirmNo"] = red.No, ["redConfirmSerialNo"] = red.Serial }));
        }

        private static JObject RedRow(Red red)
        {
            Inv inv = Find(a => a.Fphm == red.RedFphm);
            JObject row = new JObject
            {
                ["redConfirmUuid"] = red.Uuid, ["redConfirmNo"] = red.No, ["redConfirmSerialNo"] = red.Serial, ["confirmState"] = red.Code, ["confirmDate"] = red.Time.ToString("yyyy-MM-dd HH:mm:ss"),
                ["originalInvoiceNo"] = red.Yfphm, ["alreadyRedInvoiceFlag"] = inv == null ? "N" : "Y", ["redInvoiceNo"] = inv?.Fphm ?? "", ["redInvoiceDate"] = inv?.Time.ToString("yyyy-MM-dd HH:mm:ss") ?? "",
                ["entryDate"] = red.Time.ToString("yyyy-MM-dd HH:mm:ss"), ["modifyDate"] = (inv?.Time ?? red.Time).ToString("yyyy-MM-dd HH:mm:ss"), ["validFlag"] = "0"
            };
            foreach (var item in red.F)
            {
                row[item.Key] = item.Key.Contains("Total") ? (JToken)D(item.Value) : item.Value;
            }
            return row;
        }
    }
}
