// Stand-in for ZXing.Net.Mobile's Xamarin.Forms views (camera barcode scanner), which no registry serves here: only
// the members the app calls. There is no camera behind it: the scanner view never produces a result by itself.
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    /// <summary>
    /// A camera view that scans barcodes while <see cref="IsScanning"/> and <see cref="IsAnalyzing"/> are set.
    /// </summary>
    public class ZXingScannerView : View
    {
        /// <summary>Bindable <see cref="IsScanning"/>.</summary>
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        /// <summary>Bindable <see cref="IsAnalyzing"/>.</summary>
        public static readonly BindableProperty IsAnalyzingProperty = BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), false);

        /// <summary>Bindable <see cref="Result"/>.</summary>
        public static readonly BindableProperty ResultProperty = BindableProperty.Create(nameof(Result), typeof(Result), typeof(ZXingScannerView));

        /// <summary>Whether the camera runs.</summary>
        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }

        /// <summary>Whether frames are decoded.</summary>
        public bool IsAnalyzing { get => (bool)GetValue(IsAnalyzingProperty); set => SetValue(IsAnalyzingProperty, value); }

        /// <summary>The last barcode read.</summary>
        public Result Result { get => (Result)GetValue(ResultProperty); set => SetValue(ResultProperty, value); }
    }

    /// <summary>
    /// The overlay drawn over the scanner, with a text at its top.
    /// </summary>
    public class ZXingDefaultOverlay : Grid
    {
        /// <summary>Bindable <see cref="TopText"/>.</summary>
        public static readonly BindableProperty TopTextProperty = BindableProperty.Create(nameof(TopText), typeof(string), typeof(ZXingDefaultOverlay));

        /// <summary>The text at the top.</summary>
        public string TopText { get => (string)GetValue(TopTextProperty); set => SetValue(TopTextProperty, value); }
    }
}
