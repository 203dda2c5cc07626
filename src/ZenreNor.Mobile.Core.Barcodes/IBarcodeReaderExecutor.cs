using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Barcodes
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using ZenreNor.Mobile.Core.Barcodes.Devices;

    /// <summary>
    /// Interface which contains methods which enable us to attach the availible barcode events.
    /// </summary>
    /// <remarks>The Executor enables us to Attach readInputResults when wan putting the reader into usage.</remarks>
    public interface IBarcodeReaderExecutor
    {
        /// <summary>
        /// Start listening to scan event. This is required when you want to use a bluetooth scanner or clipboard, in those cases you want to schedule an onReading moment.
        /// </summary>
        /// <returns>IBarcodeReaderExecutor</returns>
        IBarcodeReaderExecutor ListenToScan();

        /// <summary>
        /// This is the default barcode device factory. It will always return a active barcode device.
        /// </summary>
        /// <returns>task</returns>
        Task<IBarcodeDevice> GetDeviceAsync();

        /// <summary>
        /// This is the default barcode device factory. It will always return a active barcode device.
        /// </summary>
        IBarcodeDevice GetActiveDevice();

        /// <summary>
        /// This methods returns all the availible barcode devices. These could be bluetooth and non bluetooth devices. 
        /// </summary>
        /// <returns>An observable collection with all barcode devices.</returns>
        ObservableCollection<IBarcodeDevice> GetAllDevices();

        /// <summary>
        /// This method connects a new bluetooth device based on the maxMtu argument.
        /// </summary>
        /// <param name="maxMtu">The max MTU should rarely be changed, as iOS will change this if required.</param>
        /// <returns>task</returns>
        Task ConnectNewBluetoothDevice(int maxMtu = 150);

        /// <summary>
        /// Adds an intent device when the app is RE/Started. This method should be called in the App.xaml.cs OnStart.
        /// </summary>
        /// <param name="intentDevice">The device to add.</param>
        void AddIntentDevice(IBarcodeDevice intentDevice);

        /// <summary>
        /// Makes the device the actively used device.
        /// </summary>
        /// <param name="device">The barcode device that should be made active.</param>
        void SwapActiveDevice(IBarcodeDevice device);

        /// <summary>
        /// Attaches the scanner to the onReadResult event. Defaults to the executors AttachOnBarcodeScanned event.
        /// </summary>
        /// <param name="barcodeScanner">The barcode scanner.</param>
        void AttachOnBarcodeScanned(IScanWithBarcodeDevice barcodeScanner);

        /// <summary>
        /// Returns the current scan input options.
        /// </summary>
        /// <returns>The input options with their values.</returns>
        Dictionary<InputOption, bool> GetInputOptions();

        /// <summary>
        /// Value determining if the camera can be used to read in barcodes.
        /// </summary>
        bool CanScanWithCamera { get; }
        
        /// <summary>
        /// Value determining if manual input can be used to read in barcodes.
        /// </summary>
        bool CanUseManualInput { get; }

        /// <summary>
        /// Update an input option value
        /// </summary>
        /// <param name="inputOption">The input option to update.</param>
        /// <param name="value">The new value.</param>
        void UpdateInputOption(InputOption inputOption, bool value);

        /// <summary>
        /// Event raised when the can use manual input option changed.
        /// </summary>
        event EventHandler OnCanUseManualInputChanged;

        /// <summary>
        /// Event raised when the can use camera option changed.
        /// </summary>
        event EventHandler OnCanUseCameraChanged;
    }
}
