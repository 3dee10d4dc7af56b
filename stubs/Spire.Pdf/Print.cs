// Stand-in for Spire.Pdf.Print (not served): the print settings the program sets, kept for the spool record.
using System.Drawing.Printing;

namespace Spire.Pdf.Print
{
    public enum PdfSinglePageScalingMode { ShrinkOversized }

    public class PdfPrintSettings
    {
        internal int[] Margins = new int[4];
        internal PdfSinglePageScalingMode? ScalingMode;
        internal bool CustomScaling;
        internal float Percentage;

        /// <summary>
        /// Kept but never used, and not written to the spool record; in Spire.Pdf, printing goes
        /// through this controller.
        /// </summary>
        public PrintController PrintController { get; set; }

        public string PrinterName { get; set; }

        public PaperSize PaperSize { get; set; } = new PaperSize("A4", 827, 1169);

        public bool Landscape { get; set; }

        public void SetPaperMargins(int top, int bottom, int left, int right)
        {
            Margins = new[] { top, bottom, left, right };
        }

        public void SelectSinglePageLayout(PdfSinglePageScalingMode pageScalingMode, bool customScaling, float percentage)
        {
            ScalingMode = pageScalingMode;
            CustomScaling = customScaling;
            Percentage = percentage;
        }
    }
}
