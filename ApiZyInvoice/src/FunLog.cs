/*
 * Appends timestamped lines to one log file per day in a log folder under the application base
 * directory. Debug, Info and Error differ only in the level word written. None filters output, and
 * file errors propagate to the caller, so a failed write inside ApiRequest's try becomes a failed
 * result.
 */
using System;
using System.IO;
using System.Text;

namespace ApiZyInvoice
{
    public class FunLog
    {
        /// <summary>
        /// 日志路径
        /// </summary>
        public static string path = AppDomain.CurrentDomain.BaseDirectory + "log";

        /// <summary>
        /// Debug
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Debug(string className, string content)
        {
            WriteLog("Debug", className, content);
        }

        /// <summary>
        /// Info
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Info(string className, string content)
        {
            WriteLog("Info", className, content);
        }

        /// <summary>
        /// Error
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Error(string className, string content)
        {
            WriteLog("Error", className, content);
        }

        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="content"></param>
        protected static void WriteLog(string type, string className, string content)
        {
            // Checked on every write, so the folder is recreated if removed while running.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string leftTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string filePath = path + "/" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            // A line reads: time with milliseconds, level, className, a colon, then content,
            // ending with a newline.
            string allcontent = leftTime + " " + type + " " + className + ": " + content + Environment.NewLine;
            // Encoding.Default depends on the runtime and machine, so the file's encoding is not
            // fixed.
            byte[] bt = Encoding.Default.GetBytes(allcontent);
            // OpenOrCreate plus a seek to the end appends to an existing file without truncating
            // it.
            using (FileStream fsWrite = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write))
            {
                fsWrite.Seek(0, SeekOrigin.End);
                fsWrite.Write(bt, 0, bt.Length);
            }
        }
    }
}
