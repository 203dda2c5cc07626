// Stand-in for Android.Bluetooth and Android.Bluetooth.LE of Mono.Android. The device has no bluetooth radio: the
// manager has no adapter, so no device, GATT connection or scan is ever made; the types exist for the callbacks
// the app declares.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Java.Util;

namespace Android.Bluetooth
{
    /// <summary>Kinds of bluetooth devices.</summary>
    public enum BluetoothDeviceType
    {
        Unknown = 0,
        Classic = 1,
        Le = 2,
        Dual = 3,
    }

    /// <summary>Bonding states.</summary>
    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12,
    }

    /// <summary>Transports for a GATT connection.</summary>
    public enum BluetoothTransports
    {
        Auto = 0,
        Bredr = 1,
        Le = 2,
    }

    /// <summary>GATT operation results.</summary>
    public enum GattStatus
    {
        Success = 0,
        Failure = 257,
    }

    /// <summary>Connection states.</summary>
    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3,
    }

    /// <summary>Characteristic properties.</summary>
    [System.Flags]
    public enum GattProperty
    {
        Read = 2,
        Write = 8,
        Notify = 16,
        Indicate = 32,
    }

    /// <summary>Characteristic value formats.</summary>
    public enum GattFormat
    {
        Uint8 = 17,
    }

    /// <summary>
    /// The bluetooth service: this device has no radio, so no adapter.
    /// </summary>
    public sealed class BluetoothManager : Java.Lang.Object
    {
        internal BluetoothManager()
        {
        }

        /// <summary>The adapter, or null when the device has no bluetooth.</summary>
        public BluetoothAdapter Adapter => null;
    }

    /// <summary>
    /// A bluetooth radio.
    /// </summary>
    public abstract class BluetoothAdapter : Java.Lang.Object
    {
        /// <summary>Whether it is on.</summary>
        public abstract bool IsEnabled { get; }

        /// <summary>The paired devices.</summary>
        public abstract ICollection<BluetoothDevice> BondedDevices { get; }

        /// <summary>The LE scanner, or null while off.</summary>
        public abstract LE.BluetoothLeScanner BluetoothLeScanner { get; }

        /// <summary>Stops device discovery.</summary>
        public abstract bool CancelDiscovery();
    }

    /// <summary>
    /// A remote bluetooth device.
    /// </summary>
    public abstract class BluetoothDevice : Java.Lang.Object
    {
        /// <summary>The name, or null.</summary>
        public abstract string Name { get; }

        /// <summary>The hardware address.</summary>
        public abstract string Address { get; }

        /// <summary>The kind of device.</summary>
        public abstract BluetoothDeviceType Type { get; }

        /// <summary>The bonding state.</summary>
        public abstract Bond BondState { get; }

        /// <summary>Connects to its GATT server.</summary>
        public abstract BluetoothGatt ConnectGatt(Context context, bool autoConnect, BluetoothGattCallback callback, BluetoothTransports transport);
    }

    /// <summary>
    /// A GATT connection.
    /// </summary>
    public abstract class BluetoothGatt : Java.Lang.Object
    {
        /// <summary>The remote device.</summary>
        public abstract BluetoothDevice Device { get; }

        /// <summary>The services discovered.</summary>
        public abstract IList<BluetoothGattService> Services { get; }

        /// <summary>Closes the connection.</summary>
        public abstract void Close();

        /// <summary>Starts service discovery.</summary>
        public abstract bool DiscoverServices();

        /// <summary>A discovered service, or null.</summary>
        public abstract BluetoothGattService GetService(UUID uuid);

        /// <summary>Turns notifications of a characteristic on or off.</summary>
        public abstract bool SetCharacteristicNotification(BluetoothGattCharacteristic characteristic, bool enable);

        /// <summary>Reads a characteristic.</summary>
        public abstract bool ReadCharacteristic(BluetoothGattCharacteristic characteristic);

        /// <summary>Writes a characteristic.</summary>
        public abstract bool WriteCharacteristic(BluetoothGattCharacteristic characteristic);

        /// <summary>Writes a descriptor.</summary>
        public abstract bool WriteDescriptor(BluetoothGattDescriptor descriptor);

        /// <summary>Asks for a larger MTU.</summary>
        public abstract bool RequestMtu(int mtu);
    }

    /// <summary>
    /// The outcomes of GATT operations.
    /// </summary>
    public abstract class BluetoothGattCallback : Java.Lang.Object
    {
        /// <summary>The connection state changed.</summary>
        public virtual void OnConnectionStateChange(BluetoothGatt gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState)
        {
        }

        /// <summary>Services were discovered.</summary>
        public virtual void OnServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] GattStatus status)
        {
        }

        /// <summary>A characteristic was read.</summary>
        public virtual void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
        }

        /// <summary>A characteristic was written.</summary>
        public virtual void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
        }

        /// <summary>A characteristic notified a change.</summary>
        public virtual void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
        }

        /// <summary>A descriptor was written.</summary>
        public virtual void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
        {
        }

        /// <summary>The MTU changed.</summary>
        public virtual void OnMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
        {
        }
    }

    /// <summary>
    /// A GATT service.
    /// </summary>
    public abstract class BluetoothGattService : Java.Lang.Object
    {
        /// <summary>The service's UUID.</summary>
        public abstract UUID Uuid { get; }

        /// <summary>The characteristics.</summary>
        public abstract IList<BluetoothGattCharacteristic> Characteristics { get; }

        /// <summary>A characteristic, or null.</summary>
        public abstract BluetoothGattCharacteristic GetCharacteristic(UUID uuid);
    }

    /// <summary>
    /// A GATT characteristic.
    /// </summary>
    public abstract class BluetoothGattCharacteristic : Java.Lang.Object
    {
        /// <summary>The characteristic's UUID.</summary>
        public abstract UUID Uuid { get; }

        /// <summary>What it supports.</summary>
        public abstract GattProperty Properties { get; }

        /// <summary>A descriptor, or null.</summary>
        public abstract BluetoothGattDescriptor GetDescriptor(UUID uuid);

        /// <summary>The value.</summary>
        public abstract byte[] GetValue();

        /// <summary>The value read as an integer of a format at an offset.</summary>
        public abstract int GetIntValue(GattFormat formatType, int offset);

        /// <summary>Sets the value to write.</summary>
        public abstract bool SetValue(byte[] value);
    }

    /// <summary>
    /// A GATT descriptor.
    /// </summary>
    public abstract class BluetoothGattDescriptor : Java.Lang.Object
    {
        /// <summary>The value that turns notifications on.</summary>
        public static IList<byte> EnableNotificationValue { get; } = new byte[] { 0x01, 0x00 };

        /// <summary>The value that turns indications on.</summary>
        public static IList<byte> EnableIndicationValue { get; } = new byte[] { 0x02, 0x00 };

        /// <summary>Sets the value to write.</summary>
        public abstract bool SetValue(byte[] value);
    }
}

namespace Android.Bluetooth.LE
{
    /// <summary>Why a scan failed.</summary>
    public enum ScanFailure
    {
        AlreadyStarted = 1,
        InternalError = 3,
    }

    /// <summary>Why a scan result came.</summary>
    public enum ScanCallbackType
    {
        AllMatches = 1,
    }

    /// <summary>
    /// Scans for LE devices.
    /// </summary>
    public abstract class BluetoothLeScanner : Java.Lang.Object
    {
        /// <summary>Starts a scan.</summary>
        public abstract void StartScan(ScanCallback callback);

        /// <summary>Stops a scan.</summary>
        public abstract void StopScan(ScanCallback callback);
    }

    /// <summary>
    /// The results of a scan.
    /// </summary>
    public abstract class ScanCallback : Java.Lang.Object
    {
        /// <summary>Results came in a batch.</summary>
        public virtual void OnBatchScanResults(IList<ScanResult> results)
        {
        }

        /// <summary>The scan failed.</summary>
        public virtual void OnScanFailed([GeneratedEnum] ScanFailure errorCode)
        {
        }

        /// <summary>A device was found.</summary>
        public virtual void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult result)
        {
        }
    }

    /// <summary>
    /// A device found by a scan.
    /// </summary>
    public abstract class ScanResult : Java.Lang.Object
    {
        /// <summary>The device.</summary>
        public abstract BluetoothDevice Device { get; }

        /// <summary>Its advertisement.</summary>
        public abstract ScanRecord ScanRecord { get; }
    }

    /// <summary>
    /// A device's advertisement.
    /// </summary>
    public abstract class ScanRecord : Java.Lang.Object
    {
        /// <summary>The advertised name.</summary>
        public abstract string DeviceName { get; }
    }
}
