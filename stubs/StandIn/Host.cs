// Stand-in host for the outside servers (Zy gateway, update server, Nuonuo, Baiwang, invoice file hosts, upload server): HttpListener on 127.0.0.1, state kept as JSON.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    /// <summary>
    /// 一张已开具的发票。F 为抬头字段(按智云字段名: xhdwmc, ghdwsbh, hjje, bz…), L 为明细(spmc, ggxh, dw, spsl, dj, je, sl, se, spbm)
    /// </summary>
    public class Inv
    {
        public string Api, Fphm, Fpqqlsh, Serial, Yfphm, Ewm;
        public bool Red;
        public DateTime Time;
        public Dictionary<string, string> F = new Dictionary<string, string>();
        public List<Dictionary<string, string>> L = new List<Dictionary<string, string>>();
    }

    /// <summary>
    /// 一张红字确认单(信息表)
    /// </summary>
    public class Red
    {
        public string Api, No, Uuid, Serial, Yfphm, Code = "01", Text = "无需确认", RedFphm;
        public DateTime Time;
        public Dictionary<string, string> F = new Dictionary<string, string>();
        public List<Dictionary<string, string>> L = new List<Dictionary<string, string>>();
    }

    public class State
    {
        public long Seq, RedSeq;
        public Dictionary<string, long> Paper = new Dictionary<string, long>();
        public Dictionary<string, DateTime> Tokens = new Dictionary<string, DateTime>();
        public Dictionary<string, string> Pending = new Dictionary<string, string>();
        public HashSet<string> Authed = new HashSet<string>();
        public List<Inv> Invoices = new List<Inv>();
        public List<Red> Reds = new List<Red>();
        public List<Dictionary<string, string>> Goods = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> Sent = new List<Dictionary<string, string>>();
    }

    public class Req
    {
        public HttpListenerRequest R;
        public string Path, Body, Base;
        public byte[] Raw;
        public string Q(string key) => R.QueryString[key];
        public string H(string key) => R.Headers[key];
    }

    public class Reply
    {
        public int Status = 200;
        public string Type = "application/json;charset=utf-8", Note = "";
        public byte[] Data;

        public static Reply Json(JToken json, string note)
        {
            return new Reply { Data = Encoding.UTF8.GetBytes(json.ToString(Formatting.None)), Note = note };
        }

        public static Reply Bytes(byte[] data, string type, int status = 200)
        {
            return new Reply { Data = data, Type = type, Status = status, Note = data.Length + "B" };
        }
    }

    public static class Host
    {
        public static State S = new State();
        public static string DataDir;
        public static Dictionary<string, string> Apps = new Dictionary<string, string>();
        private static readonly object Gate = new object();

        private static void Main(string[] args)
        {
            int port = 8800;
            DataDir = "standin-data";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--db" && i + 1 < args.Length)
                {
                    Push.Db = args[++i];
                }
                else if (args[i] == "--app" && i + 1 < args.Length)
                {
                    string[] pair = args[++i].Split(new[] { ':' }, 2);
                    Apps[pair[0]] = pair.Length > 1 ? pair[1] : "";
                }
                else if (int.TryParse(args[i], out int n))
                {
                    port = n;
                }
                else
                {
                    DataDir = args[i];
                }
            }
            if (Apps.Count == 0)
            {
                Apps["standin-app"] = "standin-secret";
            }
            Directory.CreateDirectory(DataDir);
            string file = Path.Combine(DataDir, "state.json");
            if (File.Exists(file))
            {
                S = JsonConvert.DeserializeObject<State>(File.ReadAllText(file));
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Log("StandIn listening on http://127.0.0.1:" + port + "/ data " + Path.GetFullPath(DataDir));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext c)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Reply reply;
            try
            {
                MemoryStream ms = new MemoryStream();
                c.Request.InputStream.CopyTo(ms);
                Req q = new Req { R = c.Request, Path = c.Request.Url.AbsolutePath, Raw = ms.ToArray(), Base = c.Request.Url.GetLeftPart(UriPartial.Authority) };
                q.Body = Encoding.UTF8.GetString(q.Raw);
                lock (Gate)
                {
                    reply = Route(q);
                    if (c.Request.HttpMethod == "POST")
                    {
                        Save();
                    }
                }
            }
            catch (Exception ex)
            {
                reply = new Reply { Status = 500, Type = "text/plain;charset=utf-8", Data = Encoding.UTF8.GetBytes(ex.Message), Note = ex.GetType().Name + ": " + ex.Message };
            }
            try
            {
                Send(c, reply);
            }
            catch (Exception ex)
            {
                reply.Note += " (send: " + ex.Message + ")";
            }
            Log(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} -> {3} {4} {5}ms", DateTime.Now, c.Request.HttpMethod, c.Request.Url.PathAndQuery + (c.Request.Headers["method"] != null ? " [" + c.Request.Headers["method"] + "]" : ""), reply.Status, reply.Note, watch.ElapsedMilliseconds));
        }

        private static Reply Route(Req q)
        {
            string p = q.Path;
            if (p == "/ApiToken/ApiGetVersion") return Serve.Version(q);
            if (p.StartsWith("/gateway/") || p.StartsWith("/qdjk/")) return Zy.Handle(q);
            if (p == "/buyer/confirm") return Zy.BuyerConfirm(q);
            if (p == "/open/v1/services") return q.Q("senid") != null ? Nuonuo.Handle(q) : Baiwang.Handle(q);
            if (p == "/UpLoadApi/UpLoadPdf.ashx") return Serve.Upload(q);
            if (p.StartsWith("/UpLoadFpPdf/")) return Serve.Uploaded(q);
            if (p.StartsWith("/files/")) return Serve.File(q);
            return Reply.Bytes(Encoding.UTF8.GetBytes("not found"), "text/plain", 404);
        }

        // 支持 HEAD 与 "Range: bytes=N-"
        private static void Send(HttpListenerContext c, Reply reply)
        {
            HttpListenerResponse res = c.Response;
            byte[] data = reply.Data ?? new byte[0];
            int from = 0;
            Match range = Regex.Match(c.Request.Headers["Range"] ?? "", @"^bytes=(\d+)-$");
            if (reply.Status == 200 && range.Success && int.Parse(range.Groups[1].Value) < data.Length)
            {
                from = int.Parse(range.Groups[1].Value);
                reply.Status = 206;
                res.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
            }
            res.StatusCode = reply.Status;
            res.ContentType = reply.Type;
            res.AddHeader("Accept-Ranges", "bytes");
            res.ContentLength64 = data.Length - from;
            if (c.Request.HttpMethod != "HEAD")
            {
                res.OutputStream.Write(data, from, data.Length - from);
            }
            res.Close();
        }

        public static void Log(string line)
        {
            Console.WriteLine(line);
            File.AppendAllText(Path.Combine(DataDir, "standin.log"), line + Environment.NewLine);
        }

        public static void Save()
        {
            string file = Path.Combine(DataDir, "state.json");
            File.WriteAllText(file + ".tmp", JsonConvert.SerializeObject(S, Formatting.Indented));
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            File.Move(file + ".tmp", file);
        }

        #region 令牌
        // 当前令牌 12 小时内重复给出, 24 小时内的令牌都被接受
        public static KeyValuePair<string, DateTime> NewToken()
        {
            KeyValuePair<string, DateTime> last = S.Tokens.OrderBy(a => a.Value).LastOrDefault();
            if (last.Key != null && last.Value > DateTime.Now.AddHours(-12))
            {
                return last;
            }
            foreach (string old in S.Tokens.Where(a => a.Value < DateTime.Now.AddHours(-24)).Select(a => a.Key).ToList())
            {
                S.Tokens.Remove(old);
            }
            string token = Guid.NewGuid().ToString("N");
            S.Tokens[token] = DateTime.Now;
            return new KeyValuePair<string, DateTime>(token, S.Tokens[token]);
        }

        public static bool TokenOk(string token)
        {
            return token != null && S.Tokens.TryGetValue(token, out DateTime time) && time > DateTime.Now.AddHours(-24);
        }
        #endregion

        #region 发票
        public static Inv Issue(Inv v, DateTime? time = null)
        {
            v.Time = time ?? DateTime.Now;
            v.Fphm = v.Time.ToString("yy") + "442000" + (++S.Seq).ToString("D12");
            if (V(v.F, "hjje") == "")
            {
                v.F["hjje"] = M(v.L.Sum(a => D(V(a, "je"))));
                v.F["hjse"] = M(v.L.Sum(a => D(V(a, "se"))));
            }
            if (V(v.F, "jshj") == "")
            {
                v.F["jshj"] = M(D(V(v.F, "hjje")) + D(V(v.F, "hjse")));
            }
            v.Ewm = "01," + V(v.F, "fplxdm") + "," + V(v.F, "zzfpdm") + "," + v.Fphm + "," + V(v.F, "hjje") + "," + v.Time.ToString("yyyyMMdd") + ",,";
            S.Invoices.Add(v);
            return v;
        }

        public static Inv Find(Func<Inv, bool> match)
        {
            return S.Invoices.LastOrDefault(match);
        }

        // 红票明细: 确认单明细(部分冲红)按序号取蓝票明细的名称, 否则蓝票明细全部取负
        public static List<Dictionary<string, string>> RedLines(Inv blue, List<Dictionary<string, string>> given)
        {
            List<Dictionary<string, string>> lines = new List<Dictionary<string, string>>();
            for (int i = 0; i < (given.Count > 0 ? given.Count : blue.L.Count); i++)
            {
                Dictionary<string, string> src = given.Count > 0 ? given[i] : blue.L[i];
                int xh = int.TryParse(V(src, "xh"), out int n) && n >= 1 && n <= blue.L.Count ? n - 1 : Math.Min(i, blue.L.Count - 1);
                Dictionary<string, string> line = new Dictionary<string, string>(xh >= 0 ? blue.L[xh] : src);
                foreach (string key in new[] { "spmc", "ggxh", "dw", "sl", "spbm", "dj" })
                {
                    if (V(src, key) != "") line[key] = V(src, key);
                }
                foreach (string key in new[] { "spsl", "je", "se" })
                {
                    line[key] = V(src, key) == "" ? "" : (-Math.Abs(D(V(src, key)))).ToString(CultureInfo.InvariantCulture);
                }
                lines.Add(line);
            }
            return lines;
        }

        public static string NextRedNo()
        {
            return DateTime.Now.ToString("yy") + "44200" + (++S.RedSeq).ToString("D13");
        }

        // 纸质发票下一个代码号码
        public static string[] NextPaper(string type)
        {
            S.Paper.TryGetValue(type, out long n);
            return new[] { "1440" + DateTime.Now.ToString("yy") + type.PadLeft(4, '0').Substring(0, 4), (n + 1).ToString("D8") };
        }

        public static void UsePaper(string type, string no)
        {
            if (long.TryParse(no, out long n) && (!S.Paper.TryGetValue(type, out long old) || n > old))
            {
                S.Paper[type] = n;
            }
        }

        public static JObject Urls(Req q, string fphm)
        {
            string url = q.Base + "/files/" + fphm;
            return new JObject { ["pdfUrl"] = url + ".pdf", ["ofdUrl"] = url + ".ofd", ["xmlUrl"] = url + ".zip" };
        }

        // 交付记录(邮件/短信): 写入状态与 sent 目录下的一个文件
        public static void Deliver(Req q, Inv inv, string via, string to)
        {
            JObject urls = Urls(q, inv.Fphm);
            Dictionary<string, string> item = new Dictionary<string, string> { ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["via"] = via, ["to"] = to, ["fphm"] = inv.Fphm, ["pdfUrl"] = (string)urls["pdfUrl"], ["ofdUrl"] = (string)urls["ofdUrl"], ["xmlUrl"] = (string)urls["xmlUrl"] };
            S.Sent.Add(item);
            string dir = Path.Combine(DataDir, "sent");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + inv.Fphm + ".txt"),
                "To: " + to + "\r\nVia: " + via + "\r\nSubject: 电子发票 " + inv.Fphm + "\r\n\r\n购买方: " + V(inv.F, "ghdwmc") + "\r\n价税合计: " + V(inv.F, "jshj") + "\r\n" + string.Join("\r\n", urls.Properties().Select(a => a.Value)) + "\r\n");
        }
        #endregion

        #region 工具
        public static Dictionary<string, string> Form(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string part in (body ?? "").Split('&'))
            {
                if (part.Length == 0) continue;
                int i = part.IndexOf('=');
                form[Dec(i < 0 ? part : part.Substring(0, i))] = i < 0 ? "" : Dec(part.Substring(i + 1));
            }
            return form;
        }

        private static string Dec(string s)
        {
            return HttpUtility.UrlDecode(s, Encoding.UTF8);
        }

        // 取 name[i][key] 形式的明细, 按 i 排序
        public static List<Dictionary<string, string>> Rows(Dictionary<string, string> form, string name)
        {
            SortedDictionary<int, Dictionary<string, string>> rows = new SortedDictionary<int, Dictionary<string, string>>();
            foreach (KeyValuePair<string, string> item in form)
            {
                Match m = Regex.Match(item.Key, "^" + name + @"\[(\d+)\]\[(\w+)\]$");
                if (!m.Success) continue;
                int i = int.Parse(m.Groups[1].Value);
                if (!rows.ContainsKey(i)) rows[i] = new Dictionary<string, string>();
                rows[i][m.Groups[2].Value] = item.Value;
            }
            return rows.Values.ToList();
        }

        // 按 "目标=来源,…" 从 JSON 对象取字段
        public static Dictionary<string, string> Map(JToken o, string pairs)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (string pair in pairs.Split(','))
            {
                string[] kv = pair.Split('=');
                map[kv[0]] = string.Join(" ", kv[1].Split('+').Select(a => (string)o?[a]).Where(a => !string.IsNullOrWhiteSpace(a))).Trim();
            }
            return map;
        }

        public static JObject Parse(string json)
        {
            return JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { FloatParseHandling = FloatParseHandling.Decimal });
        }

        public static string V(Dictionary<string, string> f, string key)
        {
            return f != null && f.TryGetValue(key, out string v) && v != null ? v.Trim() : "";
        }

        public static decimal D(string s)
        {
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? d : 0m;
        }

        public static string M(decimal d)
        {
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }

        // 明细金额合计与抬头合计是否一致(每行允许 0.01 的舍入差)
        public static bool SumOk(List<Dictionary<string, string>> lines, string hjje, string hjse)
        {
            decimal tolerance = 0.01m * (lines.Count + 1);
            return Math.Abs(lines.Sum(a => D(V(a, "je"))) - D(hjje)) <= tolerance && Math.Abs(lines.Sum(a => D(V(a, "se"))) - D(hjse)) <= tolerance;
        }
        #endregion
    }
}
