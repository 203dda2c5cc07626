using System;
using System.Threading;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;
using ZXing;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// This view can be used to scan barcodes. 
    /// </summary>
    public class ScanBarcodeView : ContentView, IView, IDisposable
    {
        private readonly SemaphoreSlim _semaphoreSlim;
        private bool _disposedValue;

        /// <summary>
        /// Identifies the IsScanning bindable property
        /// </summary>
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create("IsScanning", typeof(bool), typeof(ScanBarcodeView), false, BindingMode.OneWay, propertyChanging: (b, o, n) =>
        {
            ((ScanBarcodeView) b).OnIsScanningPropertyChanging();
        });

        /// <summary>
        /// Identifies the IsAnalyzing bindable property
        /// </summary>
        public static readonly BindableProperty IsAnalyzingProperty = BindableProperty.Create("IsAnalyzing", typeof(bool), typeof(ScanBarcodeView), false, BindingMode.OneWay);

        /// <summary>
        /// Identifies the ScanResult bindable property
        /// </summary>
        public static readonly BindableProperty ScanResultProperty = BindableProperty.Create("ScanResult", typeof(Result), typeof(ScanBarcodeView), null, BindingMode.TwoWay, propertyChanged: OnScanResultChanged);

        /// <summary>
        /// Identifies the ScanResultText bindable property. This bindable property stores the text value of the QR code
        /// </summary>
        public static readonly BindableProperty ScanResultTextProperty = BindableProperty.Create("ScanResultText", typeof(string), typeof(ScanBarcodeView), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the ScanResultCommand bindable property.
        /// </summary>
        public static readonly BindableProperty ScanResultCommandProperty = BindableProperty.Create("ScanResultCommand", typeof(ICommand), typeof(ScanBarcodeView));

        /// <summary>
        /// Identifies the InstructionText bindable property.
        /// </summary>
        public static readonly BindableProperty InstructionTextProperty = BindableProperty.Create("InstructionText", typeof(string), typeof(ScanBarcodeView), null, BindingMode.OneWay);

        /// <summary>
        /// Creates a new <see cref="ScanBarcodeView"/>-instance.
        /// </summary>
        public ScanBarcodeView()
        {
            _semaphoreSlim = new SemaphoreSlim(1);
        }

        /// <summary>
        /// Runs before the new IsScanning value is stored. It swaps in the scanner template only
        /// when a camera is reported available, and it never switches back when scanning is turned
        /// off.
        /// </summary>
        private void OnIsScanningPropertyChanging()
        {
            _semaphoreSlim.WaitAsync();

            // Started without awaiting so the property change is not blocked by the camera check.
            // The camera lookup and check run on a thread-pool thread.
            _ = System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    ICameraService cameraService = ServiceLocator.Default.GetService<ICameraService>();
                    if (await cameraService.IsCameraAvailableAsync())
                    {
                        // Assigning ControlTemplate touches the visual tree, so it is marshalled
                        // back to the main thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Throws if the application resources have no "BarcodeScannerView"
                            // key. That exception is caught on the main thread, not by the catch
                            // below.
                            ControlTemplate = (ControlTemplate) Xamarin.Forms.Application.Current.Resources["BarcodeScannerView"];
                        });
                    }
                }
                catch (Exception ex)
                {
                    // An exception in a discarded task would otherwise go unobserved. Rethrowing
                    // it on the UI thread makes it surface there.
                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                    {
                        throw ex;
                    });
                }
            });

            // Runs as soon as the task has been queued, not when the camera check completes.
            _semaphoreSlim.Release();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ScanBarcodeView"/> is scanning.
        /// </summary>
        /// <value><c>true</c> if this instance is scanning; otherwise, <c>false</c>.</value>
        public bool IsScanning
        {
            get => (bool) GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ScanBarcodeView"/> is analyzing.
        /// </summary>
        /// <value><c>true</c> if this instance is analyzing; otherwise, <c>false</c>.</value>
        public bool IsAnalyzing
        {
            get => (bool) GetValue(IsAnalyzingProperty);
            set => SetValue(IsAnalyzingProperty, value);
        }

        /// <summary>
        /// Gets or sets the scan result.
        /// </summary>
        /// <value>The scan result.</value>
        public Result ScanResult
        {
            get => (Result) GetValue(ScanResultProperty);
            set => SetValue(ScanResultProperty, value);
        }

        /// <summary>
        /// Keeps ScanResultText in step with ScanResult. A null result gives an empty string rather
        /// than null, so bindings on the text never receive null from this path.
        /// </summary>
        private static void OnScanResultChanged(BindableObject bindableObject, object oldValue, object newValue)
        {
            if (newValue != null)
                ((ScanBarcodeView)bindableObject).ScanResultText = ((Result)newValue).Text;
            else
                ((ScanBarcodeView)bindableObject).ScanResultText = string.Empty;
        }

        /// <summary>
        /// Gets or sets the scan result text.
        /// </summary>
        /// <value>The scan result text.</value>
        public string ScanResultText
        {
            get => (string)GetValue(ScanResultTextProperty);
            set => SetValue(ScanResultTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the scan result command.
        /// </summary>
        /// <value>The scan result command.</value>
        public ICommand ScanResultCommand
        {
            get => (ICommand) GetValue(ScanResultCommandProperty);
            set => SetValue(ScanResultCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the instruction text.
        /// </summary>
        /// <value>The instruction text.</value>
        public string InstructionText
        {
            get => (string)GetValue(InstructionTextProperty);
            set => SetValue(InstructionTextProperty, value);
        }

        /// <inheritdoc />
        public void SetViewModel(IViewModel viewModel)
        {
            BindingContext = viewModel;
        }

        #region IDisposable Support
        /// <summary>
        /// Disposes all used <see cref="IDisposable">Disposables</see>.
        /// </summary>
        /// <param name="disposing"><c>True</c> when disposing this object.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls do nothing after the first.
            if (!_disposedValue)
            {
                // Only the binding context is released, usually the view model assigned in
                // SetViewModel. The view owns it from then on, so it must not be reused after this
                // view is disposed.
                if (disposing)
                {
                    (BindingContext as IDisposable)?.Dispose();
                }

                _disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose all used <see cref="IDisposable">Disposables</see>
        /// </summary>
        public void Dispose()
        {
            // No finalizer is declared, so the disposing == false path is never taken from this
            // class.
            Dispose(true);
        }
        #endregion
    }
}
