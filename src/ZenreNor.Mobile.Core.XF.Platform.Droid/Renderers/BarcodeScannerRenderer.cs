/*
 * Android scanner renderer that adds nothing to the ZXing Forms renderer it extends.
 */
using ZXing.Net.Mobile.Forms.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    internal class BarcodeScannerRenderer : ZXingScannerViewRenderer
    {
        public BarcodeScannerRenderer()
        {
        }
    }
}
