// Stand-in for Spire.Pdf's PdfDocument and its pages (not served): the document kept in PDFsharp; Print() writes to a spool folder.
using System;
using System.Drawing;
using System.IO;
using Newtonsoft.Json;
using PdfSharp.Pdf.IO;
using Spire.Pdf.Graphics;
using Spire.Pdf.Print;

namespace Spire.Pdf
{
    /// <summary>
    /// Only PDF and OFD are listed here, while Spire.Pdf's FileFormat has more targets, such as
    /// XPS, DOCX, HTML and SVG. The document itself lives in PDFsharp, so saving writes what
    /// PDFsharp holds.
    /// </summary>
    public enum FileFormat { PDF, OFD }

    public class PdfDocument
    {
        internal PdfSharp.Pdf.PdfDocument Document = new PdfSharp.Pdf.PdfDocument();

        public PdfDocument()
        {
            Pages = new PdfPageCollection(this);
        }

        public PdfPageCollection Pages { get; }

        public PdfPrintSettings PrintSettings { get; } = new PdfPrintSettings();

        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();

        public void LoadFromFile(string filename)
        {
            // 读入内存，不占用文件(打印后调用方删除它)
            Document = PdfReader.Open(new MemoryStream(File.ReadAllBytes(filename)), PdfDocumentOpenMode.Modify);
        }

        public void SaveToFile(string filename)
        {
            // PDFsharp只能保存一次：写出后从写出的内容重新打开，文档仍可继续使用
            MemoryStream stream = new MemoryStream();
            Document.Save(stream, false);
            File.WriteAllBytes(filename, stream.ToArray());
            stream.Position = 0;
            Document = PdfReader.Open(stream, PdfDocumentOpenMode.Modify);
        }

        public void SaveToFile(string filename, FileFormat fileFormat)
        {
            // Spire.Pdf can save a document as OFD; this stub throws instead.
            if (fileFormat == FileFormat.OFD)
            {
                throw new NotSupportedException("不支持保存为OFD格式");
            }
            SaveToFile(filename);
        }

        // 渲染替身：页面大小(每点一像素)的白色位图
        public Image SaveAsImage(int pageIndex, PdfImageType type, int dpiX, int dpiY)
        {
            // The type, dpiX and dpiY arguments are ignored and nothing is drawn. A page of
            // 595×842 points always gives a blank 595×842 bitmap at 72 dpi, while Spire.Pdf
            // renders the page content at the resolution asked for.
            SizeF size = Pages[pageIndex].Size;
            Bitmap bitmap = new Bitmap(Math.Max(1, (int)size.Width), Math.Max(1, (int)size.Height));
            bitmap.SetResolution(72, 72);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
            }
            return bitmap;
        }

        // 打印机替身：把当前PDF和打印设置写入 PrintSpool/{打印机}/
        public void Print()
        {
            string printer = string.IsNullOrEmpty(PrintSettings.PrinterName) ? "default" : string.Join("_", PrintSettings.PrinterName.Split(Path.GetInvalidFileNameChars()));
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintSpool", printer);
            Directory.CreateDirectory(folder);
            string name = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            SaveToFile(name + ".pdf");
            PdfPrintSettings s = PrintSettings;
            File.WriteAllText(name + ".json", JsonConvert.SerializeObject(new
            {
                printerName = s.PrinterName,
                paperSize = new { name = s.PaperSize.PaperName, width = s.PaperSize.Width, height = s.PaperSize.Height },
                landscape = s.Landscape,
                margins = new { top = s.Margins[0], bottom = s.Margins[1], left = s.Margins[2], right = s.Margins[3] },
                singlePageLayout = s.ScalingMode == null ? null : new { mode = s.ScalingMode.ToString(), customScaling = s.CustomScaling, percentage = s.Percentage },
                pages = Pages.Count
            }, Formatting.Indented));
        }

        public void Close()
        {
            Document.Dispose();
        }
    }

    public class PdfPageCollection
    {
        private readonly PdfDocument owner;

        internal PdfPageCollection(PdfDocument owner)
        {
            this.owner = owner;
        }

        public int Count => owner.Document.PageCount;

        public PdfPageBase this[int index] => new PdfPageBase(owner.Document.Pages[index], 0);

        public PdfPageBase Add(SizeF size)
        {
            PdfSharp.Pdf.PdfPage page = owner.Document.AddPage();
            page.Width = PdfSharp.Drawing.XUnit.FromPoint(size.Width);
            page.Height = PdfSharp.Drawing.XUnit.FromPoint(size.Height);
            return new PdfPageBase(page, owner.PageSettings.Margins);
        }

        public void RemoveAt(int index)
        {
            owner.Document.Pages.RemoveAt(index);
        }
    }

    public class PdfPageBase
    {
        private readonly PdfSharp.Pdf.PdfPage page;

        internal PdfPageBase(PdfSharp.Pdf.PdfPage page, float margin)
        {
            this.page = page;
            Canvas = new PdfCanvas(page, margin);
        }

        public SizeF Size => new SizeF((float)page.Width.Point, (float)page.Height.Point);

        public SizeF ActualSize => Size;

        public PdfCanvas Canvas { get; }
    }

    public class PdfPageSettings
    {
        internal float Margins;

        // 新增页面的边距(点)
        public void SetMargins(float margins)
        {
            Margins = margins;
        }
    }
}
