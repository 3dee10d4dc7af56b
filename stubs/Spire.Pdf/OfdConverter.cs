// Stand-in for Spire.Pdf.Conversion.OfdConverter (not served): one blank PDF page per OFD page, at the page's PhysicalBox size.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Spire.Pdf.Conversion
{
    public class OfdConverter
    {
        private readonly string ofdPath;

        public OfdConverter(string filePath)
        {
            ofdPath = filePath;
        }

        // 只转换页面尺寸，不绘制页面内容
        public void ToPdf(string filePath)
        {
            using (ZipArchive zip = new ZipArchive(File.OpenRead(ofdPath)))
            using (PdfSharp.Pdf.PdfDocument pdf = new PdfSharp.Pdf.PdfDocument())
            {
                string root = Value(Load(zip, "OFD.xml"), "DocRoot").TrimStart('/');
                XDocument document = Load(zip, root);
                string folder = root.Substring(0, root.LastIndexOf('/') + 1);
                string box = Value(document, "PhysicalBox");
                foreach (XElement item in document.Descendants().Where(e => e.Name.LocalName == "Page"))
                {
                    string loc = (string)item.Attribute("BaseLoc");
                    string[] v = (Value(Load(zip, loc.StartsWith("/") ? loc.Substring(1) : folder + loc), "PhysicalBox") ?? box)
                        .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    PdfPage page = pdf.AddPage();
                    page.Width = XUnit.FromMillimeter(double.Parse(v[2], CultureInfo.InvariantCulture));
                    page.Height = XUnit.FromMillimeter(double.Parse(v[3], CultureInfo.InvariantCulture));
                }
                // Spire.Pdf's own converter renders each OFD page's text, images and seals into
                // the PDF, but the file saved here holds only empty pages, so no invoice details
                // appear in it.
                pdf.Save(filePath);
            }
        }

        private static XDocument Load(ZipArchive zip, string path)
        {
            using (Stream stream = zip.GetEntry(path).Open())
            {
                return XDocument.Load(stream);
            }
        }

        private static string Value(XDocument xml, string name)
        {
            return xml.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value.Trim();
        }
    }
}
