// Stand-in for Spire.Pdf.Graphics (not served): images drawn on pages with PDFsharp's XGraphics.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Spire.Pdf.Graphics
{
    /// <summary>
    /// Images are held as PDFsharp XImage objects, and each DrawImage call draws through its own
    /// XGraphics on the page. The image type enum has only Bitmap here, while Spire.Pdf also offers
    /// Metafile.
    /// </summary>
    public enum PdfImageType { Bitmap }

    public class PdfImage
    {
        internal XImage Image;
        internal double PointWidth;
        internal double PointHeight;

        public int Width => Image.PixelWidth;

        public static PdfImage FromFile(string path)
        {
            XImage image = XImage.FromFile(path);
            return new PdfImage { Image = image, PointWidth = image.PointWidth, PointHeight = image.PointHeight };
        }

        public static PdfImage FromImage(Image image)
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return new PdfImage { Image = XImage.FromStream(stream), PointWidth = image.Width * 72.0 / image.HorizontalResolution, PointHeight = image.Height * 72.0 / image.VerticalResolution };
        }
    }

    public class PdfCanvas
    {
        private readonly PdfPage page;
        private readonly float margin;

        internal PdfCanvas(PdfPage page, float margin)
        {
            this.page = page;
            this.margin = margin;
        }

        public void DrawImage(PdfImage image, float x, float y)
        {
            DrawImage(image, x, y, (float)image.PointWidth, (float)image.PointHeight);
        }

        public void DrawImage(PdfImage image, float x, float y, float width, float height)
        {
            using (XGraphics g = XGraphics.FromPdfPage(page))
            {
                g.DrawImage(image.Image, x + margin, y + margin, width, height);
            }
        }
    }
}
