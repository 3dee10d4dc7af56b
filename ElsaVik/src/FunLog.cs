/*
 * Appends timestamped log lines to daily files in a "log" folder next to the application, and
 * splits each day's output into numbered files of about 1 MiB. Debug, Info and Error differ only
 * in the level text. Each one first turns any object waiting in TData into JSON, adds it to the
 * message, clears TData, and then calls WriteLog. WriteLog keeps the current day and file index in
 * ZalleTorModel.ModelDataParameter.BaseDataSetup. It calls FunBaseData().SetModelSetupBaseData()
 * whenever it changes either value. All state here (path, TData and that setup object) is static
 * and shared by every caller.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace ElsaVik
{
    public class FunLog
    {
       /// <summary>
       /// The folder name is appended directly to BaseDirectory, so the logs sit beside the
       /// executable; WriteLog creates the folder on first use.
       /// </summary>
       public static string path = AppDomain.CurrentDomain.BaseDirectory + "log";
        /// <summary>
        /// A one-shot payload. Set it just before a Debug, Info or Error call, and that call
        /// serializes it with Json.NET, adds it after ";数据源:", and sets it back to null so it is
        /// not attached to later entries.
        /// </summary>
        public static    object TData { get; set; }
        /// <summary>
        ///Debug日志记录 
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        public static void Debug(string className, string content)
        {
            if (TData != null)
            {
                string szr = JsonConvert.SerializeObject(TData);
                content = content + ";数据源:" + szr;
                TData = null;
            }

            WriteLog("Debug", className, content);
        }

        /// <summary>
        /// Info日志记录
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Info(string className, string content)
        {
            if (TData != null)
            {
                string szr = JsonConvert.SerializeObject(TData);
                content = content + ";数据源:" + szr;
                TData = null;
            }
            WriteLog("Info", className, content);
        }

        /// <summary>
        /// Error日志记录
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Error(string className, string content)
        {
            if (TData != null)
            {
                string szr = JsonConvert.SerializeObject(TData);
                content = content + ";数据源:" + szr;
                TData = null;
            }
            WriteLog("Error", className, content);
        }
        /// <summary>
        /// 写入日志1M为分界线
        /// </summary>
        /// <param name="type">日志类型：Debug，Info，Error</param>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        protected static void WriteLog(string type, string className, string content)
        {
            //如果文件夹不存在，则创建
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // The timestamp is taken once per entry, with milliseconds, before any file is opened.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // On the first entry of a new day, the stored date is replaced and the index restarts
            // at "1", and the setup is saved. If BaseDataSetup is null, this step and the size
            // rollover are skipped, and every entry goes to index 1.
            if (ZalleTorModel.ModelDataParameter.BaseDataSetup != null && DateTime.Now.ToString("yyyy-MM-dd") != ZalleTorModel.ModelDataParameter.BaseDataSetup.LogTime)
            {
                ZalleTorModel.ModelDataParameter.BaseDataSetup.LogTime = DateTime.Now.ToString("yyyy-MM-dd");
                ZalleTorModel.ModelDataParameter.BaseDataSetup.LogIndex = "1";
                new FunBaseData().SetModelSetupBaseData();
            }
            // The name has the form <yyyy-MM-dd>_<index>.log. For example, index "3" gives a name
            // ending in "_3.log".
            string fileName = path + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + (ZalleTorModel.ModelDataParameter.BaseDataSetup == null ? "1" : ZalleTorModel.ModelDataParameter.BaseDataSetup.LogIndex) + ".log";

            // This first open only measures the current file. Because of OpenOrCreate, it also
            // creates an empty file if none exists yet.
            using (FileStream file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write))
            {
                // Rollover: once the file is over 1048576 bytes, the index goes up by one, for
                // example from "3" to "4". The check runs before writing, so a file can pass 1 MiB
                // by one entry. int.Parse throws if LogIndex is not numeric.
                if (file.Length > 1048576 && ZalleTorModel.ModelDataParameter.BaseDataSetup != null)//1024*1024
                {
                    ZalleTorModel.ModelDataParameter.BaseDataSetup.LogIndex = (int.Parse(ZalleTorModel.ModelDataParameter.BaseDataSetup.LogIndex) + 1).ToString();
                    new FunBaseData().SetModelSetupBaseData();
                }
            }
            // The name is built again because the index may have just changed, so this entry goes
            // into the new file.
            fileName = path + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + (ZalleTorModel.ModelDataParameter.BaseDataSetup == null ? "1" : ZalleTorModel.ModelDataParameter.BaseDataSetup.LogIndex) + ".log";
            // Line layout: time, level, className, ": ", the content, then the platform newline.
            string msg = time + " " + type + " " + className + ": " + content + Environment.NewLine;
            // The text is encoded with the system default encoding, not a fixed one such as UTF-8.
            byte[] data = System.Text.Encoding.Default.GetBytes(msg);
            // Seeking to End makes each write an append. FileShare.Write lets other writers keep
            // the same file open at the same time.
            using (FileStream file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write))
            {
                //设置写入文件的位置为文件末尾（即把写入的内容添加在原文件后）  
                file.Seek(0, SeekOrigin.End);
                file.Write(data, 0, data.Length);
            }
        }

    }
}
