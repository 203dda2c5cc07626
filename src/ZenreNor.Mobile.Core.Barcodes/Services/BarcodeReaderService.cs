using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Barcodes.Services
{
    /// <summary>
    /// Reads barcodes from the active barcode device of the <see cref="IBarcodeDeviceFactory"/>: while listening, each read
    /// goes (after the optional delay and service call) to the handlers given to <see cref="OnReadResult"/>.
    /// Also keeps the input options (camera, manual input) the user allowed.
    /// </summary>
    internal sealed class BarcodeReaderService : IBarcodeReaderService, IBarcodeReaderExecutor, IBarcodeReadResult
    {
        /// <summary>
        /// The devices whose barcodes come to <see cref="OnBarcodeScanned"/> and that were started.
        /// </summary>
        private readonly HashSet<IScanWithBarcodeDevice> _startedDevices = new HashSet<IScanWithBarcodeDevice>();

        /// <summary>
        /// Both input options are allowed until the user changes them.
        /// </summary>
        private readonly Dictionary<InputOption, bool> _inputOptions = new Dictionary<InputOption, bool>
        {
            { InputOption.Camera, true },
            { InputOption.Manual, true },
        };

        private IScanWithBarcodeDevice _listeningDevice;
        private EventHandler<BarcodeReadEventArgs> _readResultHandlers;
        private EventHandler<BarcodeReaderExceptionEventArgs> _exceptionHandler;
        private Func<IEnumerable<ScannedBarcode>, IServiceCaller> _serviceCallerFunc;
        private uint _delayInMs;
        private int _maxMtu = 150;

        private static IBarcodeDeviceFactory DeviceFactory => ServiceLocator.Default.GetService<IBarcodeDeviceFactory>();

        /// <inheritdoc />
        public event EventHandler OnCanUseManualInputChanged;

        /// <inheritdoc />
        public event EventHandler OnCanUseCameraChanged;

        /// <inheritdoc />
        public bool CanScanWithCamera => _inputOptions[InputOption.Camera];

        /// <inheritdoc />
        public bool CanUseManualInput => _inputOptions[InputOption.Manual];

        #region IBarcodeReaderService

        /// <inheritdoc />
        public IBarcodeReaderService WithDelayBeforeServiceCall(uint delayInMs = 10000)
        {
            _delayInMs = delayInMs;
            return this;
        }

        /// <inheritdoc />
        public IBarcodeReaderService WithExceptionHandler(EventHandler<BarcodeReaderExceptionEventArgs> exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            return this;
        }

        /// <inheritdoc />
        public IBarcodeReadResult WithServiceCall(Func<IEnumerable<ScannedBarcode>, IServiceCaller> serviceCallerFunc)
        {
            _serviceCallerFunc = serviceCallerFunc;
            return this;
        }

        /// <inheritdoc />
        public IBarcodeReadResult WithNoServiceCall()
        {
            _serviceCallerFunc = null;
            return this;
        }

        /// <summary>
        /// Stops passing on the barcodes of the active device and forgets the read result handlers.
        /// </summary>
        /// <returns>The Reading Service to chain more commands.</returns>
        public IBarcodeReaderService StopListeningToScan()
        {
            _listeningDevice?.DeactivateScanDevice();
            _listeningDevice = null;
            _readResultHandlers = null;
            return this;
        }

        /// <inheritdoc />
        public IBarcodeReaderService SetMaxTransferableBytes(int maxMtu = 150)
        {
            _maxMtu = maxMtu;
            return this;
        }

        #endregion

        #region IBarcodeReadResult

        /// <inheritdoc />
        public IBarcodeReaderExecutor OnReadResult(EventHandler<BarcodeReadEventArgs> readResultHandler)
        {
            _readResultHandlers += readResultHandler;
            return this;
        }

        #endregion

        #region IBarcodeReaderExecutor

        /// <summary>
        /// Starts passing on the barcodes of the active device. A device is started (its <see cref="IScanWithBarcodeDevice.ScanAsync"/>)
        /// the first time it is listened to.
        /// </summary>
        /// <returns>The executor.</returns>
        public IBarcodeReaderExecutor ListenToScan()
        {
            if (!(GetActiveDevice() is IScanWithBarcodeDevice device))
            {
                return this;
            }

            if (_listeningDevice != device)
            {
                _listeningDevice?.DeactivateScanDevice();
                device.ActivateScanDevice();
                _listeningDevice = device;
            }

            if (_startedDevices.Add(device))
            {
                AttachOnBarcodeScanned(device);
                StartScanAsync(device);
            }

            return this;
        }

        /// <inheritdoc />
        public Task<IBarcodeDevice> GetDeviceAsync()
        {
            return DeviceFactory.GetBarcodeDeviceAsync(_maxMtu);
        }

        /// <inheritdoc />
        public IBarcodeDevice GetActiveDevice()
        {
            return DeviceFactory.GetActiveBarcodeDevice();
        }

        /// <inheritdoc />
        public ObservableCollection<IBarcodeDevice> GetAllDevices()
        {
            return DeviceFactory.AvailableDevices;
        }

        /// <summary>
        /// Lets the user choose a bluetooth scanner and adds it to the devices; being connected already, it counts as started.
        /// </summary>
        /// <param name="maxMtu">The max MTU should rarely be changed, as iOS will change this if required.</param>
        /// <returns>task</returns>
        public async Task ConnectNewBluetoothDevice(int maxMtu = 150)
        {
            var knownDevices = GetAllDevices().ToList();

            await DeviceFactory.ConnectNewBluetoothDevice(maxMtu);

            foreach (var device in GetAllDevices().Except(knownDevices).OfType<IScanWithBarcodeDevice>())
            {
                if (_startedDevices.Add(device))
                {
                    AttachOnBarcodeScanned(device);
                }
            }
        }

        /// <inheritdoc />
        public void AddIntentDevice(IBarcodeDevice intentDevice)
        {
            DeviceFactory.AddIntentScanner(intentDevice);
        }

        /// <inheritdoc />
        public void SwapActiveDevice(IBarcodeDevice device)
        {
            if (device != null)
            {
                DeviceFactory.SwapActiveDevice(device.Name);
            }
        }

        /// <inheritdoc />
        public void AttachOnBarcodeScanned(IScanWithBarcodeDevice barcodeScanner)
        {
            barcodeScanner.AttachOnBarcodeScanned(OnBarcodeScanned);
        }

        /// <inheritdoc />
        public Dictionary<InputOption, bool> GetInputOptions()
        {
            return new Dictionary<InputOption, bool>(_inputOptions);
        }

        /// <inheritdoc />
        public void UpdateInputOption(InputOption inputOption, bool value)
        {
            if (_inputOptions.TryGetValue(inputOption, out var current) && current == value)
            {
                return;
            }

            _inputOptions[inputOption] = value;

            if (inputOption == InputOption.Camera)
            {
                OnCanUseCameraChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnCanUseManualInputChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        private async void StartScanAsync(IScanWithBarcodeDevice device)
        {
            try
            {
                await device.ScanAsync();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Passes a read of the device listened to on to the read result handlers: after the delay and the service call, when set.
        /// </summary>
        private async void OnBarcodeScanned(object sender, BarcodeReadEventArgs e)
        {
            if (_listeningDevice == null || !ReferenceEquals(sender, _listeningDevice))
            {
                return;
            }

            try
            {
                if (_serviceCallerFunc != null && e.ScannedBarcodesResult.IsSucceeded)
                {
                    if (_delayInMs > 0)
                    {
                        await Task.Delay(TimeSpan.FromMilliseconds(_delayInMs));
                    }

                    await _serviceCallerFunc(e.ScannedBarcodesResult.ResultList).ExecuteAsync();
                }

                _readResultHandlers?.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        private void HandleException(Exception exception)
        {
            if (_exceptionHandler != null)
            {
                _exceptionHandler(this, new BarcodeReaderExceptionEventArgs(exception));
            }
            else
            {
                ServiceLocator.Default.GetService<ILogService>().LogException(exception);
            }
        }
    }
}
