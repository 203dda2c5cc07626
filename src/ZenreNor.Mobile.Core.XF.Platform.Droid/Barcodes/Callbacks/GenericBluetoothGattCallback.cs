#region Imports

using static ZenreNor.Mobile.Core.Barcodes.BluetoothUUIDNumbers;

using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Messages;

using Android.Bluetooth;
using Android.Runtime;

using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Xamarin.Forms;

#endregion Imports

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Callbacks
{
    /// <summary>
    /// A generic bluetooth callback.
    /// </summary>
    class GenericBluetoothGattCallback : BluetoothGattCallback
    {
        #region Private/Protected Fields

        private readonly IBluetoothBarcodeDevice _bluetoothDevice;
        private readonly int _maxMtu;

        private readonly CommandQueue _barcodeCommandQueue;

        /// <summary>
        /// Resolved on every access, so it uses whatever messaging service the locator holds at the
        /// time.
        /// </summary>
        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
        private INavigationService _navigationService = ServiceLocator.Default.GetService<INavigationService>();
        private IResourceService _resourceService = ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Set only once the device is connected and bonded or unbonded; until then GetBatteryLevel
        /// reports "geen gatt" and does nothing else.
        /// </summary>
        private BluetoothGatt _bluetoothGatt  = null;

        #endregion Private/Protected Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets whether the connection should be closed when it is lost.
        /// </summary>
        public bool ShouldCloseConnection { get; set; } = false;

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="GenericBluetoothGattCallback"/>.
        /// </summary>
        /// <param name="bluetoothDevice">The bluetooh device.</param>
        /// <param name="maxMtu">The maximum MTU.</param>
        /// <param name="barcodeCommandQueue">The queue of bluetooth commands.</param>
        public GenericBluetoothGattCallback(IBluetoothBarcodeDevice bluetoothDevice, int maxMtu, CommandQueue barcodeCommandQueue)
        {
            _bluetoothDevice = bluetoothDevice;

            _maxMtu = maxMtu;
            _barcodeCommandQueue = barcodeCommandQueue;
        }

        #endregion Constructor

        #region Overriden Public Methods

        /// <summary>
        /// Called when the state of the connection with a bluetooth device changes.
        /// </summary>
        /// <param name="gatt">The gatt object that is related to this <see cref="BluetoothGatt"/> callback.</param>
        /// <param name="status">The status of the connection.</param>
        /// <param name="newState">The new state of the connection.</param>
        public override void OnConnectionStateChange(BluetoothGatt gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState)
        {
            // A connection that drops normally still reports Success with a Disconnected state, so
            // a plain loss takes the first branch.
            if (status == GattStatus.Success)
            {
                if (newState == ProfileState.Connected)
                {
                    // A device still bonding is skipped, so services are not discovered and
                    // _bluetoothGatt stays unset for that callback.
                    if (gatt.Device.BondState == Bond.Bonded || gatt.Device.BondState == Bond.None)
                    {
                        _bluetoothGatt = gatt;
                        // Marks the connect command as done before queueing discovery, so the
                        // queue can run the next command.
                        _barcodeCommandQueue.CompletedCommand();
                        _barcodeCommandQueue.Enqueue(() => _bluetoothGatt.DiscoverServices());
                    }
                }
                else if (newState == ProfileState.Disconnected)
                {
                    // Connection has been lost, close connection if requested.
                    _barcodeCommandQueue.CompletedCommand();
                    if (ShouldCloseConnection)
                    {
                        // The flag is reset after the close is queued, so one request closes the
                        // connection only once.
                        _barcodeCommandQueue.Enqueue(() => gatt.Close());
                        ShouldCloseConnection = false;
                    }
                }
            }
            else
            {
                ServiceLocator.Default.GetService<ILogService>().LogError("Connection to bluetooth device " + gatt.Device.Name + " was not successfull with state " + Enum.GetName(typeof(GattStatus), status));
                _barcodeCommandQueue.CompletedCommand();
                // A failed disconnect with no close request ends here and also skips the base
                // call.
                if (newState == ProfileState.Disconnected && ShouldCloseConnection == false)
                {
                    return;
                }

                if (ShouldCloseConnection)
                {
                    _barcodeCommandQueue.Enqueue(() =>  gatt.Close());
                }
            }

            base.OnConnectionStateChange(gatt, status, newState);
        }
        
        /// <summary>
        /// Called when the connected bluetooth device has discovered it's services.
        /// </summary>
        /// <param name="gatt">The gatt object that is related to this <see cref="BluetoothGatt"/> callback.</param>
        /// <param name="status">The status of the discovering.</param>
        public override void OnServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] GattStatus status)
        {
            // Marks the discovery command as done before the handlers queue or start their own
            // GATT operations.
            base.OnServicesDiscovered(gatt, status);

            _barcodeCommandQueue.CompletedCommand();

            // Based on the name of the connected device, call the correct service discovered handler.
            if (gatt.Device.Name.StartsWith("OPN2006"))
            {
                OPN2006ServicesDiscoveredHandler(gatt);
            }
            else
            {
                GenericServiceDiscoveredHandler(gatt);
            }

            // Runs after either handler has been called, so the battery read waits in the queue
            // behind the operations they queued.
            GetBatteryLevel();
        }

        /// <summary>
        /// Enables notifications or indications for the characteristic if possible and requests the maximum MTU.
        /// </summary>
        /// <param name="gatt">The gatt object that is related to this <see cref="BluetoothGatt" /> callback.</param>
        /// <param name="characteristic">The characteristic.</param>
        private void SetNotify(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            // Only characteristics that support notify or indicate get the client configuration
            // descriptor written.
            if (characteristic.Properties.HasFlag(GattProperty.Notify) || characteristic.Properties.HasFlag(GattProperty.Indicate))
            {
                gatt.SetCharacteristicNotification(characteristic, true);

                // 0x2902 is the standard Client Characteristic Configuration descriptor.
                var descriptor = characteristic.GetDescriptor(BluetoothUtils.GetUUIDWithBase("0x2902"));

                if (descriptor == null)
                {
                    // Without the descriptor no write is made, and the MTU request at the end is
                    // also skipped.
                    return;
                }

                if (characteristic.Properties.HasFlag(GattProperty.Indicate))
                {
                    descriptor.SetValue(BluetoothGattDescriptor.EnableIndicationValue.ToArray());
                }

                // When both flags are set this runs second, so notification overwrites indication.
                if (characteristic.Properties.HasFlag(GattProperty.Notify))
                {
                    descriptor.SetValue(BluetoothGattDescriptor.EnableNotificationValue.ToArray());
                }

                _barcodeCommandQueue.Enqueue(() =>
                {
                    if (!gatt.WriteDescriptor(descriptor))
                    {
                        ServiceLocator.Default.GetService<ILogService>().LogVerbose("WriteDescriptor failed " + characteristic.Uuid);
                    }
                });
            }

            // The MTU is requested for every characteristic that reaches this line, not once per
            // connection.
            _barcodeCommandQueue.Enqueue(() => gatt.RequestMtu(_maxMtu));
        }

        public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            _barcodeCommandQueue.CompletedCommand();
            base.OnCharacteristicWrite(gatt, characteristic, status);
        }

        public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
        {
            _barcodeCommandQueue.CompletedCommand();

            // The toast is shown on the main thread. Any fault from it is thrown again from the
            // continuation rather than being ignored.
            Device.BeginInvokeOnMainThread(() =>
            {
                _navigationService.ShowToastAsync(string.Format(_resourceService.GetResource("Device", "BluetoothScannerConnected"), _bluetoothDevice.Name))
                                  .ContinueWith((task) =>
                                                {
                                                    if (task.Exception is AggregateException a) a.Handle((ex) => { throw a; });
                                                    else throw task.Exception;
                                                }, TaskContinuationOptions.OnlyOnFaulted);
            });

            // Every descriptor write shows the connected toast, but only OPN2006 devices go on to
            // get the start command.
            if (gatt.Device.Name.StartsWith("OPN2006") == false) { return; }

            // Write characteristic, so that we can start scanning barcodes.
            var barcodeCharacteristic = gatt.GetService(BluetoothUtils.ToUUID(OPN2006.BarcodeServiceGuid)).GetCharacteristic(BluetoothUtils.ToUUID(OPN2006.BarcodeCharacteristicWriteGuid));

            if (barcodeCharacteristic.Properties.HasFlag(GattProperty.Write))
            {
                // The two-byte value is written to the device's barcode write characteristic
                // before barcodes can be scanned.
                barcodeCharacteristic.SetValue(new byte[] { 0x01, 0x01 });
                _barcodeCommandQueue.Enqueue(() => gatt.WriteCharacteristic(barcodeCharacteristic));
            }
            
            base.OnDescriptorWrite(gatt, descriptor, status);
        }

        public override void OnMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
        {
            _barcodeCommandQueue.CompletedCommand();
            ServiceLocator.Default.GetService<ILogService>().LogVerbose($"[{_bluetoothDevice.Name}] Mtu changed to {mtu}");

            base.OnMtuChanged(gatt, mtu, status);
        }

        public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            _barcodeCommandQueue.CompletedCommand();
            // The command is marked done even when the read fails, so the queue does not stall.
            if (status != GattStatus.Success) { return; }

            // 0x2a19 is the standard Battery Level characteristic. Its first byte is the charge in
            // percent, so a value of 80 is sent as "80 %".
            if (characteristic.Uuid.ToString().Equals(BluetoothUtils.GetUUIDWithBase("0x2a19").ToString()))
            {
                int batteryValue = characteristic.GetIntValue(GattFormat.Uint8, 0);
                MessagingService.Send(new BatteryLevelMessage(batteryValue.ToString() + " %"), this);
            }
            else
            {
                if (gatt.Device.Name.StartsWith("OPN2006"))
                {
                    // The barcode characteristic is read first, and notifications are enabled only
                    // once that read comes back.
                    SetNotify(gatt, characteristic);
                }

                base.OnCharacteristicRead(gatt, characteristic, status);
            }
        }

        /// <summary>
        /// Called when a characteristic of the device has changed.
        /// </summary>
        /// <param name="gatt">The gatt object that is related to this <see cref="BluetoothGatt"/> callback.</param>
        /// <param name="characteristic">The changed characteristic.</param>
        public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            // Notifications are not queued commands, so no command is marked as done here.

            if (characteristic.Uuid.ToString().Equals(BluetoothUtils.GetUUIDWithBase("0x2a19").ToString()))
            {
                int batteryValue = characteristic.GetIntValue(GattFormat.Uint8, 0);
                MessagingService.Send(new BatteryLevelMessage(batteryValue.ToString() + " %"), this);
            }
            else
            {
                // The characteristics contains the barcode scanned, if a barcode is scanned.
                string barcode = Encoding.UTF8.GetString(characteristic.GetValue());
                // Any characteristic that is not the battery level is decoded as UTF-8 and passed
                // on as a barcode.
                ServiceLocator.Default.GetService<IMessagingService>().Send(new BarcodeUpdatedMessage(barcode), this);

                base.OnCharacteristicChanged(gatt, characteristic);
            }
        }

        #endregion Overriden Public Methods

        #region Public Methods

        /// <summary>
        /// Each missing step sends its reason as the battery level text, so the rest of the app can
        /// show why no value came.
        /// </summary>
        public void GetBatteryLevel()
        {
            if (_bluetoothGatt == null)
            {
                MessagingService.Send(new BatteryLevelMessage("geen gatt"), this);
                return;
            }
            if (_barcodeCommandQueue == null)
            {
                MessagingService.Send(new BatteryLevelMessage("geen queue"), this);
                return;
            }

            // UUIDs are compared as strings ignoring case, which depends on both sides using the
            // same full 128-bit format.
            BluetoothGattService batteryLevelService = _bluetoothGatt.Services.FirstOrDefault(service =>
                service.Uuid.ToString().Equals(BluetoothUtils.GetUUIDWithBase("0x180f").ToString(), StringComparison.OrdinalIgnoreCase));

            if (batteryLevelService == null)
            {
                MessagingService.Send(new BatteryLevelMessage("geen batteryLevelService"), this);
                return;
            }

            // SingleOrDefault throws if the service lists the battery level characteristic more
            // than once.
            BluetoothGattCharacteristic batteryLevelCharacteristic  = batteryLevelService.Characteristics.SingleOrDefault(chara =>
                chara.Uuid.ToString().Equals(BluetoothUtils.GetUUIDWithBase("0x2a19").ToString(), StringComparison.OrdinalIgnoreCase));
            
            if (batteryLevelCharacteristic == null)
            {
                MessagingService.Send(new BatteryLevelMessage("geen batteryLevelCharacteristic"), this);
                return;
            }

            _barcodeCommandQueue.Enqueue(() => _bluetoothGatt.ReadCharacteristic(batteryLevelCharacteristic));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gets all characteristics off all services and tries to enable notifications if possible.
        /// </summary>
        /// <param name="gatt">The gatt object that is related to this <see cref="BluetoothGatt"/> callback.</param>
        private void GenericServiceDiscoveredHandler(BluetoothGatt gatt)
        {
            // The loop runs directly, while every SetNotify inside it queues its own GATT
            // operations.
            foreach (var characteristic in gatt.Services.SelectMany(gattService => gattService.Characteristics))
            {
                SetNotify(gatt, characteristic);
            }
        }

        /// <summary>
        /// Gets all characteristics off all services and tries to get the barcode scanner characteristic that indicates which barcodes are scanned. 
        /// </summary>
        /// <param name="gatt">The gatt object that is related to this <see cref="BluetoothGatt"/> callback.</param>
        private void OPN2006ServicesDiscoveredHandler(BluetoothGatt gatt)
        {
            var gattService = gatt.GetService(BluetoothUtils.ToUUID(OPN2006.BarcodeServiceGuid));

            if (gattService == null)
            {
                ServiceLocator.Default.GetService<ILogService>().LogVerbose("OPN device service discovery failed");
                return;
            }

            // Get the barcode characteristic
            var barcodeCharacteristic = gattService.Characteristics.Where(characteristic => characteristic.Uuid.ToString().Equals(OPN2006.BarcodeCharacteristicReadNotifyGuid.ToString(), StringComparison.OrdinalIgnoreCase))
                                                                   .FirstOrDefault();
            if (barcodeCharacteristic == null)
            {
                ServiceLocator.Default.GetService<ILogService>().LogVerbose("No OPN device");
            }
            else if (barcodeCharacteristic.Properties.HasFlag(GattProperty.Read))
            {
                // This read is started through the queue, which is told when it completes.
                _barcodeCommandQueue.Enqueue(() =>
                {
                    if (!gatt.ReadCharacteristic(barcodeCharacteristic))
                    {
                        ServiceLocator.Default.GetService<ILogService>().LogVerbose("read failed " + barcodeCharacteristic.Uuid);
                    }
                });
            }
        }

        #endregion Private Methods
    }
}
