/*
 * Defines two options, percentage or custom text, for a progress bar's display.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace ElsaVik
{
    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }
}
