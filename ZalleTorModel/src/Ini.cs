/*
 * Reads and rewrites the whole file on every call; a missing file counts as empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalleTorModel
{
    /// <summary>
    /// 表格位置记忆，程序目录下DgvIndex.ini，每行“表格名=值”
    /// </summary>
    public class Ini
    {
        private readonly string path = AppDomain.CurrentDomain.BaseDirectory + "DgvIndex.ini";

        public void SetDgvIndex(string dgvName, string indexValue)
        {
            // Matching includes the "=", so "dgv1" never drops "dgv10". The updated entry moves to
            // the end of the file.
            var lines = File.Exists(path) ? File.ReadAllLines(path).Where(a => !a.StartsWith(dgvName + "=")).ToList() : new List<string>();
            lines.Add(dgvName + "=" + indexValue);
            File.WriteAllLines(path, lines);
        }

        public string GetDgvIndex(string dgvName)
        {
            string line = File.Exists(path) ? File.ReadAllLines(path).FirstOrDefault(a => a.StartsWith(dgvName + "=")) : null;
            // Returns everything after the first "=", or an empty string when the file or the
            // entry is absent.
            return line == null ? "" : line.Substring(dgvName.Length + 1);
        }
    }
}
