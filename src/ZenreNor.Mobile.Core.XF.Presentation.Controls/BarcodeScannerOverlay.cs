using ZXing.Net.Mobile.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// <see cref="ZXingDefaultOverlay"/> extension for additional formatting etc.
    /// </summary>
    public class BarcodeScannerOverlay : ZXingDefaultOverlay
    {

    }

}
