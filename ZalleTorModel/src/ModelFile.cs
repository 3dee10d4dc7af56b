/*
 * Holds one file's current and new path, name and extension, plus the printer name and
 * System.Drawing.Printing paper size to use for it.
 */
using System.Drawing.Printing;

namespace ZalleTorModel
{
    public class ModelFile
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public string NewExtension { get; set; }
        public string NewFileName { get; set; }
        public string NewFilePath { get; set; }
        public string PrinterName { get; set; }
        public PaperSize PaperSize { get; set; }
    }
}
