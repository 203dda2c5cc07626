/*
 * Backs a barcode scanner settings screen where the user picks the active scanner device and which
 * input options, camera or manual, are enabled. The constructor builds the option list.
 * InitializeDataAsync then loads the active device, ticks the options the reader executor reports
 * as enabled, and loads the device list. Every selection change is written back to the executor,
 * and while no physical scanner is available the change handler re-selects the camera option if
 * the user clears it. Pairing a Bluetooth device refreshes the device list and rewrites the input
 * settings, and an intent information screen is offered on Android.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;
using PlatformType = ZenreNor.Mobile.Core.PlatformType;
using Command = ZenreNor.Mobile.Core.Commands.Command;
using ZenreNor.Mobile.Core.XF.Application.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    //Note: ViewModel naming convention for navigation to work
    public class BarcodeScannerViewModel : ViewModel
    {
        #region MenuItemCommands
        public Command BarcodeOptionsChangedCommand { set; get; }
        public Command ActiveBarcodeDeviceChangedCommand { get; set; }

        public Command PairBluetoothDeviceCommand { set; get; }

        public Command IntentInformationCommand { get; set; }
        #endregion

        #region Overrides of ViewModel

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // Order matters here. The device is resolved first, then options are selected against
            // the list created in the constructor, and NoAvailableScanners is derived from the
            // freshly loaded device list.
            await base.InitializeDataAsync();
            await RetrievePrimaryBarcodeDeviceAsync();

            SelectBarcodeInputOptions();

            BarcodeDevices = _barcodeReaderExecutor.GetAllDevices();
            NoAvailableScanners = BarcodeDevices.Count == 0;
        }
        #endregion Overrides of ViewModel
        private async Task RetrievePrimaryBarcodeDeviceAsync()
        {
            IBarcodeDevice barcodeDevice = _barcodeReaderExecutor.GetActiveDevice();
            // An empty placeholder device means there is no active device yet, so one is requested
            // from the executor on the main thread and awaited. An existing device is assigned on
            // the main thread without waiting.
            if (barcodeDevice is EmptyBarcodeDevice)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    IBarcodeDevice barcodeReader = await _barcodeReaderExecutor.GetDeviceAsync();
                    return SelectedBarcodeDevice = barcodeReader;
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => { SelectedBarcodeDevice = barcodeDevice; });
            }
        }

        /// <summary>
        /// Selected item in the barcode device list.
        /// </summary>
        public IBarcodeDevice SelectedBarcodeDevice
        {
            get => _selectedBarcodeDevice;
            set
            {
                _selectedBarcodeDevice = value;
                RaisePropertyChanged(nameof(SelectedBarcodeDevice));
            }
        }

        /// <summary>
        /// The available types of barcode inputs.
        /// </summary>
        public IList<object> BarcodeInputOptions { get; set; }

        /// <summary>
        /// Initialization for the various barcode options
        /// </summary>
        private void CreateBarcodeInputOptions()
        {
            // SelectedBarcodeOptions is created empty here so that SelectBarcodeInputOptions can
            // add to it later.
            SelectedBarcodeOptions = new List<object>();
            BarcodeInputOptions = new List<object>
            {
                new BarcodeInputOption
                (
                    ResourceService.GetResource("Options", "CameraInputTitle"),
                    ResourceService.GetResource("Options", "CameraInputDescription"),
                    InputOption.Camera
                ),

                new BarcodeInputOption
                (
                    ResourceService.GetResource("Options", "ManualInputTitle"),
                    ResourceService.GetResource("Options", "ManualInputDescription"),
                    InputOption.Manual
                )
            };
        }

        /// <summary>
        /// Selects the entries of <see cref="BarcodeInputOptions"/> which represent the currently selected
        /// input options.
        /// </summary>
        private void SelectBarcodeInputOptions()
        {
            // The settings map each input option to whether it is enabled, and only enabled
            // options are added to the selection.
            var currentInputSettings = _barcodeReaderExecutor.GetInputOptions();

            foreach (BarcodeInputOption barcodeInputOption in BarcodeInputOptions)
            {
                if (!currentInputSettings[barcodeInputOption.InputOption])
                {
                    continue;
                }

                SelectedBarcodeOptions.Add(barcodeInputOption);
            }
            // The list itself does not notify, so the change is announced explicitly for the bound
            // selection.
            RaisePropertyChanged(nameof(SelectedBarcodeOptions));
        }

        /// <summary>
        /// Saves the selected barcode input options and prevents deselecting the camera option
        /// while there are no physical scanners.
        /// </summary>
        public void BarcodeOptionsChanged(object sender)
        {
            // Every option's state is written back, selected or not, based on whether it is in
            // SelectedBarcodeOptions.
            foreach (var option in BarcodeInputOptions)
            {
                if (option is BarcodeInputOption barcodeInputOption)
                {
                    bool isSelected = SelectedBarcodeOptions.Contains(option);
                    _barcodeReaderExecutor.UpdateInputOption(barcodeInputOption.InputOption, isSelected);
                }
            }

            // Check if deselect is tried while there are no physical scanners.
            if (NoAvailableScanners && sender is SelectionChangedEventArgs args)
            {
                // Example: with no scanners, a previous selection of Camera and Manual, and a
                // current selection of Manual, Camera is re-added, saved as enabled, and a toast
                // is shown for 4000 ms. A Manual entry, or a Camera entry that is still selected,
                // is skipped.
                foreach (var previousOption in args.PreviousSelection)
                {
                    if (((BarcodeInputOption)previousOption).InputOption != InputOption.Camera ||
                        SelectedBarcodeOptions.Contains(previousOption)) continue;
                    SelectedBarcodeOptions.Add(previousOption);
                    _barcodeReaderExecutor.UpdateInputOption(InputOption.Camera, true);
                    RaisePropertyChanged(nameof(SelectedBarcodeOptions));
                    NavigationService.ShowToastAsync(ResourceService.GetResource("CoreApplication", "CannotDisableOption"), toastDuration: 4000);
                }
            }
        }

        private void ActiveBarcodeDeviceChanged()
        {
            // The executor swaps first, and then other listeners are told through a device changed
            // message sent with this view model as the sender.
            _barcodeReaderExecutor.SwapActiveDevice(SelectedBarcodeDevice);
            _messagingService.Send(new BarcodeDeviceChangedMessage(), this);
        }

        /// <summary>
        /// The intent for which information is shown.
        /// </summary>
        public string Intent { set; get; }
        private Task IntentInformation()
        {
            // The current Intent is stored for the current user under the "Intent" key before the
            // intent screen opens.
            _persistencyService.PersistForCurrentUser(new PersistedWrapper(Intent, "Intent"));
            RaisePropertyChanged(nameof(Intent));
            return ActionLink.ExecuteAsync("App/ShowIntentBarcodeViewmodel");
        }

        private async Task ConnectBluetoothDeviceAsync()
        {
            await _barcodeReaderExecutor.ConnectNewBluetoothDevice(150);

            // After pairing, the device list is reloaded, and a single device is selected
            // automatically.
            BarcodeDevices = _barcodeReaderExecutor.GetAllDevices();
            NoAvailableScanners = BarcodeDevices.Count == 0;
            if (BarcodeDevices.Count == 1)
            {
                SelectedBarcodeDevice = BarcodeDevices[0];
            }

            if (!NoAvailableScanners)
            {
                // Once a scanner exists, the selection is cleared and passed through
                // BarcodeOptionsChanged with this view model as the sender. Every option is
                // therefore saved as disabled, and the camera guard does not run because it needs
                // selection changed arguments.
                SelectedBarcodeOptions.Clear();
                RaisePropertyChanged(nameof(SelectedBarcodeOptions));
                BarcodeOptionsChanged(this);
            }
        }

        /// <summary>
        /// Collection containing all available barcode devices.
        /// </summary>
        public ObservableCollection<IBarcodeDevice> BarcodeDevices
        {
            get
            {
                // Created lazily so that bindings read an empty collection before the devices are
                // loaded.
                if (_barcodeDevices == null)
                {
                    _barcodeDevices = new ObservableCollection<IBarcodeDevice>();
                }

                return _barcodeDevices;
            }
            private set
            {
                _barcodeDevices = value;
                RaisePropertyChanged(nameof(BarcodeDevices));
            }
        }

        public bool NoAvailableScanners
        {
            get => _noAvailableScanners;
            set
            {
                _noAvailableScanners = value;
                RaisePropertyChanged(nameof(NoAvailableScanners));
            }
        }

        /// <summary>
        /// Whether the application has to show information about the Intent
        /// </summary>
        public bool HasIntentUsage
        {
            get => _hasIntentUsage;
            private set
            {
                _hasIntentUsage = value;
                RaisePropertyChanged(nameof(HasIntentUsage));
            }
        }

        /// <summary>
        /// Default constructor to declare several handlers.
        /// </summary>
        public BarcodeScannerViewModel()
        {
            // The option list must exist before InitializeDataAsync runs, because
            // SelectBarcodeInputOptions iterates it.
            CreateBarcodeInputOptions();

            BarcodeOptionsChangedCommand = new Command(obj => BarcodeOptionsChanged(obj));
            ActiveBarcodeDeviceChangedCommand = new Command(obj => ActiveBarcodeDeviceChanged());

            PairBluetoothDeviceCommand = new AsyncCommand(async obj => await ConnectBluetoothDeviceAsync());
            IntentInformationCommand = new Command(obj => IntentInformation());

            // Intent information is offered only on Android.
            if (ServiceLocator.Default.GetService<IDeviceInfo>().DevicePlatform == PlatformType.Android)
            {
                HasIntentUsage = true;
            }
        }

        private IBarcodeDevice _selectedBarcodeDevice;

        /// <summary>
        /// The reader service is cast to the executor interface, which this screen uses for device
        /// and option management.
        /// </summary>
        private readonly IBarcodeReaderExecutor _barcodeReaderExecutor = (IBarcodeReaderExecutor) ServiceLocator.Default.GetService<IBarcodeReaderService>();
        private readonly IMessagingService _messagingService = ServiceLocator.Default.GetService<IMessagingService>();

        private ObservableCollection<IBarcodeDevice> _barcodeDevices;
        private bool _noAvailableScanners;
        private bool _hasIntentUsage;

        public IList<object> SelectedBarcodeOptions { set; get; }

        private IPersistencyService _persistencyService = ServiceLocator.Default.GetService<IPersistencyService>();
    }
}
