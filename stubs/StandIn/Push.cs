// Stand-in for the Zy platform's push of input invoices into the customer's database: the invoices the platform lists for a
// taxpayer are written, with their lines, into SKFP_OrderPretreatmentJxMt/Dt (file links left to the program's 自动获取进项 task).
using System;
using System.Collections.Generic;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using static StandIn.Host;

namespace StandIn
{
    public static class Push
    {
        /// <summary>客户数据库连接串(启动参数 --db), 为空时不推送</summary>
        public static string Db;

        // 已在库中的发票不再写入, 以免覆盖程序取得的文件地址与打印状态
        public static void Input(JArray listed)
        {
            if (string.IsNullOrEmpty(Db) || listed.Count == 0) return;
            int pushed = 0;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Db))
                {
                    conn.Open();
                    using (MySqlTransaction tran = conn.BeginTransaction())
                    {
                        foreach (JObject a in listed)
                        {
                            Inv inv = Find(i => i.Api == "Jx" && i.Fphm == (string)a["fphm"]);
                            MySqlCommand mt = new MySqlCommand("INSERT IGNORE INTO SKFP_OrderPretreatmentJxMt(Fphm, FpType, fplxdm, KpType, Status, AddTime, xhdwdm, xhdwmc, Ghdwmch, Amount, Tax, TaxAmount, KPY, YFpqqlsh, PrintStatus) "
                                + "VALUES(@Fphm, @FpType, @fplxdm, @KpType, 0, @AddTime, @xhdwdm, @xhdwmc, @Ghdwmch, @Amount, @Tax, @TaxAmount, @KPY, @YFpqqlsh, '未打印')", conn, tran);
                            mt.Parameters.AddWithValue("@Fphm", inv.Fphm);
                            mt.Parameters.AddWithValue("@FpType", (string)a["FpType"]);
                            mt.Parameters.AddWithValue("@fplxdm", (string)a["fplxdm"]);
                            mt.Parameters.AddWithValue("@KpType", inv.Red ? 1 : 0);
                            mt.Parameters.AddWithValue("@AddTime", (string)a["kprq"]);
                            mt.Parameters.AddWithValue("@xhdwdm", (string)a["xfsbh"]);
                            mt.Parameters.AddWithValue("@xhdwmc", (string)a["xfmc"]);
                            mt.Parameters.AddWithValue("@Ghdwmch", (string)a["gfkpmc"]);
                            mt.Parameters.AddWithValue("@Amount", D((string)a["hjje"]));
                            mt.Parameters.AddWithValue("@Tax", D((string)a["hjse"]));
                            mt.Parameters.AddWithValue("@TaxAmount", D((string)a["jshj"]));
                            mt.Parameters.AddWithValue("@KPY", (string)a["kpr"]);
                            mt.Parameters.AddWithValue("@YFpqqlsh", (string)a["yfphm"]);
                            if (mt.ExecuteNonQuery() == 0) continue;
                            for (int i = 0; i < inv.L.Count; i++)
                            {
                                Dictionary<string, string> l = inv.L[i];
                                MySqlCommand dt = new MySqlCommand("INSERT INTO SKFP_OrderPretreatmentJxDt(Fphm, xh, fphxz, spbm, spmc, ggxh, dw, spsl, spdj, je, sl, se) "
                                    + "VALUES(@Fphm, @xh, 0, @spbm, @spmc, @ggxh, @dw, @spsl, @spdj, @je, @sl, @se)", conn, tran);
                                dt.Parameters.AddWithValue("@Fphm", inv.Fphm);
                                dt.Parameters.AddWithValue("@xh", i + 1);
                                dt.Parameters.AddWithValue("@spbm", V(l, "spbm"));
                                dt.Parameters.AddWithValue("@spmc", V(l, "spmc"));
                                dt.Parameters.AddWithValue("@ggxh", V(l, "ggxh"));
                                dt.Parameters.AddWithValue("@dw", V(l, "dw"));
                                dt.Parameters.AddWithValue("@spsl", D(V(l, "spsl")));
                                dt.Parameters.AddWithValue("@spdj", D(V(l, "dj")));
                                dt.Parameters.AddWithValue("@je", D(V(l, "je")));
                                dt.Parameters.AddWithValue("@sl", D(V(l, "sl")));
                                dt.Parameters.AddWithValue("@se", D(V(l, "se")));
                                dt.ExecuteNonQuery();
                            }
                            pushed++;
                        }
                        tran.Commit();
                    }
                }
                Log(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} push: {1} input invoice(s) written, {2} already there", DateTime.Now, pushed, listed.Count - pushed));
            }
            catch (Exception ex)
            {
                Log(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} push failed: {1}", DateTime.Now, ex.Message));
            }
        }
    }
}
