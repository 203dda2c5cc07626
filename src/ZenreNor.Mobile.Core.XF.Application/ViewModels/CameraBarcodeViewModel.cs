using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZXing;
using ZXing.Common;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    ///     ViewModel to use for barcode scanning through a device camera.
    /// </summary>
    internal class CameraBarcodeViewModel : ViewModel, IBarcodeDevice
    {
        /// <summary>
        ///     The service that provides access to the device's clipboard.
        /// </summary>
        private IClipboardService ClipboardService => ServiceLocator.Default.GetOptionalService<IClipboardService>();

        /// <summary>
        ///     The service that provices access to barcode functionality.
        /// </summary>
        private IBarcodeReaderService BarcodeService => DeviceHandler.BarcodeService;

        /// <summary>
        /// The authentication service to check authentication data.
        /// </summary>
        private readonly IAuthenticationService _authenticationService = ServiceLocator.Default.GetService<IAuthenticationService>();

        /// <summary>
        /// The barcode reader executor to retrieve the manual input setting
        /// </summary>
        private readonly IBarcodeReaderExecutor _barcodeReaderExecutor =
            (IBarcodeReaderExecutor) ServiceLocator.Default.GetService<IBarcodeReaderService>();

        /// <summary>
        /// Handles the barcode devices used for scanning.
        /// </summary>
        public BarcodeDeviceHandler DeviceHandler { get; } = new BarcodeDeviceHandler();

        /// <summary>
        /// Clipboard text which will be used when pasting
        /// </summary>
        private string _clipboardText;

        /// <summary>
        /// The text that was read from the barcode
        /// </summary>
        private string _scanResultText;
        public string ScanResultText
        {
            get => _scanResultText;
            set
            {
                _scanResultText = value;
                RaisePropertyChanged(nameof(ScanResultText));
            }
        }

        /// <summary>
        /// Determines whether the barcode scanning is active.
        /// </summary>
        private bool _isScanning;
        public bool IsScanning
        {
            get => _isScanning;
            set
            {
                _isScanning = value;
                RaisePropertyChanged(nameof(IsScanning));
            }
        }

        /// <summary>
        /// Determines whether the camera is focused on the barcode.
        /// I.e. the camera has completed analyzing the barcode.
        /// </summary>
        private bool _isAnalyzing;
        public bool IsAnalyzing
        {
            get => _isAnalyzing;
            set
            {
                _isAnalyzing = value;
                RaisePropertyChanged(nameof(IsAnalyzing));
            }
        }

        /// <summary>
        /// Determines whether pasting is an option.
        /// Every time the clipboard contents are retrieved and they can be pasted,
        /// it will set <see cref="_clipboardText"/> to that value.
        /// </summary>
        private bool _canPasteFromClipboard;
        public bool CanPasteFromClipboard
        {
            get => _canPasteFromClipboard;
            private set
            {
                _canPasteFromClipboard = value;
                RaisePropertyChanged(nameof(CanPasteFromClipboard));
            }
        }

        /// <summary>
        /// Determines whether loading form a file is an option.
        /// </summary>
        private bool _canLoadFromFile;
        public bool CanLoadFromFile
        {
            get => _canLoadFromFile;
            private set
            {
                _canLoadFromFile = value;
                RaisePropertyChanged(nameof(CanLoadFromFile));
            }
        }

        /// <summary>
        /// Command to handle a scanned barcode result
        /// </summary>
        public ICommand ScanResultCommand { get; private set; }

        /// <summary>
        /// Command to paste a code from the clipboard
        /// </summary>
        public ICommand PasteFromClipboardCommand { get; private set; }

        /// <summary>
        /// Command to load a code from the provided loaded file
        /// </summary>
        public ICommand LoadFromFileCommand { get; private set; }

        /// <summary>
        /// The instruction text to show to the user for barcode scanning 
        /// </summary>
        public string InstructionText { get; }

        /// <summary>
        /// The title of the barcode scanning view.
        /// </summary>
        public string PageTitle { get; }

        /// <inheritdoc />
        public string Name => "Camera";

        /// <summary>
        /// Clipboard and file-picker availability are settled before the device handler starts, so
        /// the paste and file options are already known when scanning begins.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            CanPasteFromClipboard = await CanPasteCodeFromClipboardAsync();
            CanLoadFromFile = CheckCanLoadFromFile();

            await DeviceHandler.InitializeDeviceHandler();

            // The read handler is registered only after the device handler is initialized, because
            // BarcodeService comes from DeviceHandler and is null until then.
            SetReadResultForBarcodeDevice();

            // Scanning and analyzing are switched on last, so CanCommit stays false until the
            // camera is live.
            IsScanning = true;
            IsAnalyzing = true;
        }

        /// <summary>
        /// Constructs an instance of <see cref="CameraBarcodeViewModel"/>.
        /// </summary>
        /// <param name="pageTitle">The title of the barcode scanning page.</param>
        /// <param name="instructionText">The instruction to show to the user for barcode scanning.</param>
        public CameraBarcodeViewModel(string pageTitle, string instructionText)
        {
            // install listener for manual input changes
            _barcodeReaderExecutor.OnCanUseManualInputChanged += OnCanUseManualInputChanged;

            // The camera page is reachable without a logged-in user.
            IsUserAuthenticationRequired = false; // Ingelogde monteurs hebben toch geen camera nodig (de camera is voor de patiënt)

            PasteFromClipboardCommand = new AsyncCommand(PasteCodeFromClipboard);

            LoadFromFileCommand = new AsyncCommand(LoadFromFile);

            ScanResultCommand = new Command(
                scanResult =>
                {
                    // The camera is stopped before the result is set, so CanCommit is already true
                    // when the commit runs.
                    StopCamera();
                    ScanResultText = scanResult.ToString();

                    // The commit is sent to the UI thread because the scan callback may arrive on
                    // another thread.
                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
                        {
                            await CommitAndCloseAsync();
                        }
                    );
                });

            PageTitle = pageTitle;

            InstructionText = instructionText;
        }

        /// <summary>
        /// Registers the handler for barcodes read by the barcode device
        /// </summary>
        public void SetReadResultForBarcodeDevice()
        {
            // Without a barcode service no handler is registered, and only the camera, paste and
            // file paths deliver results.
            if (BarcodeService == null) return;

            (BarcodeService as IBarcodeReadResult).OnReadResult( async (s, e) =>
            {
                // Failed reads, and reads that arrive while this view model is not active, are
                // ignored so that a background page never commits.
                if (!e.ScannedBarcodesResult.IsSucceeded || !IsActive)
                {
                    return;
                }

                // FirstOrDefault returns null on an empty result list, so reading Data would throw
                // when a successful result holds no barcodes.
                ScanResultText = e.ScannedBarcodesResult.ResultList.FirstOrDefault().Data;

                // A null value keeps the camera running, so a read without data does not close the
                // page.
                if (ScanResultText != null)
                {
                    StopCamera();
                    await CommitAndCloseAsync();
                }
            });
        }

        /// <summary>
        /// Loads a barcode from a loaded file
        /// </summary>
        private async Task LoadFromFile(object arg)
        {
            try
            {
                // Load the data retrieved from the file picker as image
                var imageFileByteArray = await ServiceLocator.Default.GetService<IFilePickerService>().GetImageDataAsync();

                // Decode the loaded image
                var decodedResult = await ServiceLocator.Default
                    .GetService<IBarcodeManipulationService>()
                    .DecodeAsync(imageFileByteArray);

                // A null decode result or null text counts as a failed scan: a toast is shown and
                // the page stays open.
                ScanResultText = decodedResult?.Text;
                if (ScanResultText == null)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("CoreApplication", "ScanFailed"), true);
                    return;
                }

                // The camera has to stop before committing because CanCommit requires both flags
                // to be false.
                StopCamera();
                await CommitAndCloseAsync();
            }
            catch (Exception e)
            {
                // Picker and decode failures are logged and reported with a toast, and the page stays open.
                LogService.LogWarning($"Failed to load image: {e.Message}");
                await NavigationService.ShowToastAsync(ResourceService.GetResource("CoreApplication", "ScanFailed"), true);
            }
            finally
            {
                // The camera is stopped on every path, including failure and the toast path, so a
                // file attempt always ends scanning.
                StopCamera();
            }
        }

        /// <summary>
        /// Pastes a barcode value from the device's clipboard.
        /// </summary>
        private async Task PasteCodeFromClipboard(object arg)
        {
            // The text cached by CanPasteCodeFromClipboardAsync is reused, and the clipboard is
            // only read again when that cache is null or empty.
            if (string.IsNullOrEmpty(_clipboardText))
            {
                var clipboardText = await (ClipboardService?.GetClipboardTextAsync() ?? Task.FromResult<string>(null));
                // A null clipboard value becomes an empty string, so an empty result can still be
                // committed.
                _clipboardText = clipboardText ?? string.Empty;
            }

            ScanResultText = _clipboardText;

            StopCamera();

            await CommitAndCloseAsync();
        }

        /// <summary>
        /// Checks whether a barcode value can be pasted from the clipboard.
        /// Sets <see cref="_clipboardText"/> if one is present.
        /// </summary>
        private async Task<bool> CanPasteCodeFromClipboardAsync()
        {
            // A missing clipboard service counts the same as an empty clipboard.
            if (!(ClipboardService?.ClipboardHasText ?? false)) return false;

            var clipboardText = await (ClipboardService?.GetClipboardTextAsync() ?? Task.FromResult<string>(null));
            // This cache is what PasteCodeFromClipboard later commits, so it is refreshed on every
            // check.
            _clipboardText = clipboardText ?? string.Empty;

            if (string.IsNullOrEmpty(_clipboardText)) return false;

            // if we are not logged in, require a Base64 string
            if (!_authenticationService.IsAuthenticated)
            {
                // Without authentication, only Base64 clipboard content enables pasting.
                return _clipboardText.IsBase64String();
            }

            // Authenticated users may paste any non-empty text, but only while the executor allows
            // manual input.
            return _barcodeReaderExecutor.CanUseManualInput;
        }

        /// <summary>
        /// Check if the copy paste option should be visible
        /// </summary>
        private void OnCanUseManualInputChanged(object sender, EventArgs eventArgs)
        {
            // The check runs on the UI thread because the event may fire off the UI thread and
            // the result updates a bound property.
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
            {
                try
                {
                    CanPasteFromClipboard = await CanPasteCodeFromClipboardAsync();
                }
                catch (Exception e)
                {
                    LogService.LogWarning($"Failed to check clipboard: {e.Message}");
                }
            });
        }

        /// <summary>
        /// Checks whether loading from a file is available
        /// </summary>
        private bool CheckCanLoadFromFile()
        {
            try
            {
                // A missing picker is reported either as null or as ServiceNotFoundException, and
                // both disable file loading.
                return ServiceLocator.Default.GetService<IFilePickerService>() != null;
            }
            catch (ServiceNotFoundException _)
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override bool CanCommit()
        {
            // Cannot commit when actively doing scanning/analysis.
            return !IsScanning && !IsAnalyzing;
        }

        /// <inheritdoc />
        public override bool CanDiscard()
        {
            // Discarding forces both flags off first, so the check below always passes and a
            // discard is never blocked.
            if (IsScanning) IsScanning = false;
            if (IsAnalyzing) IsAnalyzing = false;

            // Can only discard when the camera has been stopped.
            return !IsScanning && !IsAnalyzing;
        }

        /// <summary>
        /// Stops the camera.
        /// </summary>
        private void StopCamera()
        {
            IsScanning = false;
            IsAnalyzing = false;
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // A commit reports success together with the scanned text, stamped with the current
            // UTC time and this device as the source.
            return new ScannedBarcodeResult(
                true, new ScannedBarcode(
                    DateTime.UtcNow, this,
                    ScanResultText
                )
            );
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            // A discard reports failure with an empty value, so callers can tell it apart from a
            // committed result.
            return new ScannedBarcodeResult(
                false, new ScannedBarcode(
                    DateTime.UtcNow, this,
                    string.Empty
                )
            );
        }
        
        /// <inheritdoc />
        protected override void Dispose()
        {
            // The handler is unsubscribed because the executor comes from the service locator and
            // would otherwise keep this view model alive.
            _barcodeReaderExecutor.OnCanUseManualInputChanged -= OnCanUseManualInputChanged;
            DeviceHandler.Dispose();
            
            base.Dispose();
        }
    }
}
