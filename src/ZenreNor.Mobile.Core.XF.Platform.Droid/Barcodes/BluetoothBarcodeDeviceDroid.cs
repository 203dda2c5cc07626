/*
 * Wraps one Android Bluetooth device as a barcode scanner. ScanAsync queues an LE GATT connection,
 * and a shared callback drives that link using the MTU limit and the same command queue. Battery
 * levels and barcodes come back as messenger messages, which the constructor subscribes to and
 * forwards to the base device. Cancel removes those subscriptions, tells the callback to close the
 * connection, and closes the GATT handle.
 */
using Android.Bluetooth;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Callbacks;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Messages;
using System;
using System.Threading.Tasks;
using BluetoothDeviceType = ZenreNor.Mobile.Core.Barcodes.Devices.BluetoothDeviceType;
using Context = Android.Content.Context;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes
{
    internal class BluetoothBarcodeDeviceDroid : BluetoothBarcodeDevice
    {
        private readonly Context _context;
        private readonly int _maxMtu;

        private readonly BluetoothDevice _bluetoothDevice;
        private readonly BluetoothGattCallback _genericBluetoothGattCallback;
        private readonly CommandQueue _barcodeCommandQueue;

        /// <summary>
        /// This stays null until the queued connect command runs, so Cancel must tolerate null.
        /// </summary>
        private BluetoothGatt? _bluetoothGatt;

        public BluetoothBarcodeDeviceDroid(Context context, BluetoothDevice bluetoothDevice, string name, string address, BluetoothDeviceType bluetoothDeviceType, int maxMtu)
            : base(name, address, bluetoothDeviceType)
        {
            _context = context;
            _maxMtu = maxMtu;

            _barcodeCommandQueue = new CommandQueue();
            
            _bluetoothDevice = bluetoothDevice ?? throw new ArgumentNullException(nameof(bluetoothDevice));
            // The callback receives this device, the MTU limit and the same queue the connect
            // command goes through.
            _genericBluetoothGattCallback = new GenericBluetoothGattCallback(this, _maxMtu, _barcodeCommandQueue);
            
            // Both subscriptions use this instance as the subscriber key, which is what Cancel
            // passes to unsubscribe.
            ServiceLocator.Default.GetService<IMessagingService>()
                .Subscribe<BatteryLevelMessage>(this, (_, message) => SetBatteryLevel(message.BatteryLevel));
            ServiceLocator.Default.GetService<IMessagingService>()
                .Subscribe<BarcodeUpdatedMessage>(this, (_, message) => SetBarcode(message.Barcode));
        }

        public override void Cancel()
        {
            ServiceLocator.Default.GetService<IMessagingService>()
                .Unsubscribe<BatteryLevelMessage>(this);
            ServiceLocator.Default.GetService<IMessagingService>()
                .Unsubscribe<BarcodeUpdatedMessage>(this);
            
            if (_genericBluetoothGattCallback is GenericBluetoothGattCallback genericGattCallback)
            {
                // The close flag is set before Close so that callback events arriving during
                // shutdown see it.
                genericGattCallback.ShouldCloseConnection = true;
            }

            _bluetoothGatt?.Close();
        }

        public override Task ScanAsync()
        {
            // The connect is only enqueued. It uses autoConnect true over the LE transport, and
            // the returned task completes at once without waiting for a connection.
            _barcodeCommandQueue.Enqueue(() => _bluetoothGatt = _bluetoothDevice.ConnectGatt(_context, true, _genericBluetoothGattCallback, BluetoothTransports.Le));

            return Task.FromResult(0);
        }

        private void SetBarcode(string barcode)
        {
            CreateAndSendBarcode(barcode);
        }

        private void SetBatteryLevel(string batteryLevel)
        {
            BatteryLevel = batteryLevel;
        }
    }
}
