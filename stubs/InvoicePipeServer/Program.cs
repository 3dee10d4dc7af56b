// Stand-in for the outside program InvoicePipeServer.exe: serves the pipe "InvoicePipeServer", reads the invoice named in each request from the given database and records it as the customer's own platform would receive it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using MySqlConnector;
using Newtonsoft.Json;

namespace InvoicePipeServer
{
    public class DbModel
    {
        public string Fpqqlsh { get; set; }
        public string DbType { get; set; }
        public string DbStr { get; set; }
    }

    public static class Program
    {
        // args: folder for the forwarded invoices ({BaseDir}/PlatformInbox)
        public static void Main(string[] args)
        {
            string inbox = Directory.CreateDirectory(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlatformInbox")).FullName;
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream("InvoicePipeServer", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances))
                {
                    pipe.WaitForConnection();
                    try
                    {
                        StreamReader reader = new StreamReader(pipe);
                        StreamWriter writer = new StreamWriter(pipe);
                        string line = reader.ReadLine();
                        if (line == null) continue;
                        writer.WriteLine(JsonConvert.SerializeObject(Forward(line, inbox)));
                        writer.Flush();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        static object Forward(string line, string inbox)
        {
            try
            {
                DbModel model = JsonConvert.DeserializeObject<DbModel>(line);
                Dictionary<string, object> invoice = new Dictionary<string, object>();
                using (MySqlConnection conn = new MySqlConnection(model.DbStr))
                {
                    conn.Open();
                    MySqlCommand cmd = new MySqlCommand("SELECT m.*, i.* FROM SKFP_OrderInvoice i JOIN SKFP_OrderPretreatmentMt m ON m.Fpqqlsh = i.Fpqqlsh WHERE i.Fpqqlsh = @f", conn);
                    cmd.Parameters.AddWithValue("@f", model.Fpqqlsh);
                    using (MySqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (!dr.Read())
                            return new { Success = false, Message = $"未找到发票,流水号:{model.Fpqqlsh}" };
                        for (int i = 0; i < dr.FieldCount; i++)
                            invoice[dr.GetName(i)] = dr.IsDBNull(i) ? null : dr.GetValue(i);
                    }
                }
                File.WriteAllText(Path.Combine(inbox, model.Fpqqlsh + ".json"), JsonConvert.SerializeObject(invoice, Formatting.Indented));
                return new { Success = true, Message = $"发票{invoice["Fphm"]}已上传自建平台" };
            }
            catch (Exception ex)
            {
                return new { Success = false, Message = ex.Message };
            }
        }
    }
}
