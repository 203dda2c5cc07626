namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// The Bluetooth different device types.
    /// </summary>
    public enum BluetoothDeviceType
    {
        // Check here for more info: https://en.wikipedia.org/wiki/Bluetooth#Uses

        /// <summary>
        /// Device type is unknown and was not connected yet.
        /// </summary>
        Unknown,

        /// <summary>
        /// Classic <see cref="BluetoothDeviceType"/> used in headphones and loudspeakers.
        /// </summary>
        Classic,

        /// <summary>
        /// Older dual mode <see cref="BluetoothDeviceType"/>, used in mobile phones.
        /// </summary>
        Dual,

        /// <summary>
        /// Low energy <see cref="BluetoothDeviceType"/>, commonly used in Fitness Bands and Beacons.
        /// </summary>
        LowEnergy,

        /// <summary>
        /// The device reported no known <see cref="BluetoothDeviceType"/>.
        /// </summary>
        None
    }
}
