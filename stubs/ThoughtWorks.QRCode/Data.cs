// Stand-in for ThoughtWorks.QRCode.Codec.Data (not served): the program only imports this namespace.
namespace ThoughtWorks.QRCode.Codec.Data
{
    public class QRCodeContent
    {
    }
}
