// Stand-in for the update server's token endpoint, the invoice file hosts and the upload server (/UpLoadApi/UpLoadPdf.ashx).
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    public static class Serve
    {
        // POST /ApiToken/ApiGetVersion: 智云令牌
        public static Reply Version(Req q)
        {
            var token = Host.NewToken();
            return Reply.Json(new JObject { ["Success"] = true, ["Message"] = "", ["DataModel"] = token.Key, ["DataTime"] = token.Value.ToString("yyyy-MM-ddTHH:mm:ss") }, "token");
        }

        // GET /files/{发票号码}.pdf|.ofd|.zip|.xml
        public static Reply File(Req q)
        {
            string name = q.Path.Substring("/files/".Length);
            Inv inv = Host.Find(a => a.Fphm == Path.GetFileNameWithoutExtension(name));
            if (inv == null)
            {
                return Reply.Bytes(Encoding.UTF8.GetBytes("发票不存在"), "text/plain;charset=utf-8", 404);
            }
            switch (Path.GetExtension(name).ToLowerInvariant())
            {
                case ".pdf": return Reply.Bytes(Docs.Pdf(inv), "application/pdf");
                case ".ofd": return Reply.Bytes(Docs.Ofd(inv), "application/ofd");
                case ".zip": return Reply.Bytes(Docs.XmlZip(inv), "application/zip");
                case ".xml": return Reply.Bytes(Encoding.UTF8.GetBytes(Docs.Xml(inv).ToString()), "text/xml;charset=utf-8");
            }
            return Reply.Bytes(Encoding.UTF8.GetBytes("不支持的文件类型"), "text/plain;charset=utf-8", 404);
        }

        // POST /UpLoadApi/UpLoadPdf.ashx?SavefilePath=/UpLoadFpPdf/yyyyMMdd, multipart 字段 file
        public static Reply Upload(Req q)
        {
            string boundary = Regex.Match(q.R.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            string folder = Regex.Match(q.Q("SavefilePath") ?? "", @"(\d{6,8})/?$").Groups[1].Value;
            int head = IndexOf(q.Raw, Encoding.ASCII.GetBytes("\r\n\r\n"), 0);
            if (boundary == "" || folder == "" || head < 0)
            {
                return Reply.Json(new JObject { ["flag"] = "N", ["msg"] = "缺少 boundary/SavefilePath/文件" }, "upload refused");
            }
            string header = Encoding.UTF8.GetString(q.Raw, 0, head);
            string file = Path.GetFileName(Regex.Match(header, "name=\"file\"; filename=\"([^\"]+)\"").Groups[1].Value);
            int end = IndexOf(q.Raw, Encoding.ASCII.GetBytes("\r\n--" + boundary), head + 4);
            if (file == "" || end < 0)
            {
                return Reply.Json(new JObject { ["flag"] = "N", ["msg"] = "缺少 file 字段" }, "upload refused");
            }
            string dir = Path.Combine(Host.DataDir, "upload", folder);
            Directory.CreateDirectory(dir);
            System.IO.File.WriteAllBytes(Path.Combine(dir, file), q.Raw.Skip(head + 4).Take(end - head - 4).ToArray());
            string path = "/UpLoadFpPdf/" + folder + "/" + file;
            return new Reply { Data = Encoding.UTF8.GetBytes("{\"flag\":\"Y\",\"path\":\"" + path + "\"}\r\n"), Note = "saved " + path };
        }

        // GET /UpLoadFpPdf/yyyyMMdd/{name} 或 /UpLoadFpPdf/yyyyMM/{name}
        public static Reply Uploaded(Req q)
        {
            string[] part = q.Path.Split('/');
            string root = Path.Combine(Host.DataDir, "upload");
            string file = part.Length == 4 && Directory.Exists(root) ? Directory.GetDirectories(root, part[2] + "*").OrderByDescending(a => a)
                .Select(a => Path.Combine(a, Path.GetFileName(Uri.UnescapeDataString(part[3])))).FirstOrDefault(System.IO.File.Exists) : null;
            if (file == null)
            {
                return Reply.Bytes(Encoding.UTF8.GetBytes("文件不存在"), "text/plain;charset=utf-8", 404);
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            return Reply.Bytes(System.IO.File.ReadAllBytes(file), ext == ".pdf" ? "application/pdf" : ext == ".zip" ? "application/zip" : "application/octet-stream");
        }

        private static int IndexOf(byte[] data, byte[] find, int start)
        {
            for (int i = start; i <= data.Length - find.Length; i++)
            {
                int j = 0;
                while (j < find.Length && data[i + j] == find[j]) j++;
                if (j == find.Length) return i;
            }
            return -1;
        }
    }
}
