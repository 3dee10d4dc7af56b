// Stand-in for Spire.Pdf.Actions (not served): the program only imports this namespace.
namespace Spire.Pdf.Actions
{
    public class PdfAction
    {
    }
}
