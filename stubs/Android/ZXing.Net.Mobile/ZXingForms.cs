// Stand-in for ZXing.Net.Mobile's Xamarin.Forms views (camera barcode scanner), which no registry serves here: only
// the members the app calls. There is no camera behind it: the scanner view reads a barcode only when handed one (Read).
using System.Windows.Input;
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

        /// <summary>Bindable <see cref="ScanResultCommand"/>.</summary>
        public static readonly BindableProperty ScanResultCommandProperty = BindableProperty.Create(nameof(ScanResultCommand), typeof(ICommand), typeof(ZXingScannerView));

        /// <summary>The last barcode read.</summary>
        public Result Result { get => (Result)GetValue(ResultProperty); set => SetValue(ResultProperty, value); }

        /// <summary>Run with the <see cref="Result"/> when a barcode is read.</summary>
        public ICommand ScanResultCommand { get => (ICommand)GetValue(ScanResultCommandProperty); set => SetValue(ScanResultCommandProperty, value); }

        /// <summary>
        /// A barcode is read (on a device the camera's decoder; here the launcher's typed code): it becomes the
        /// <see cref="Result"/>, then <see cref="ScanResultCommand"/> runs with it.
        /// </summary>
        public void Read(Result result)
        {
            Result = result;
            if (ScanResultCommand?.CanExecute(result) == true)
            {
                ScanResultCommand.Execute(result);
            }
        }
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
