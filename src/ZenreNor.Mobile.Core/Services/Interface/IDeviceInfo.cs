namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Interface to gather device info (such as platform, device type) of the actual platform.
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>
        /// Identifies this device; the user-visible device name comes from IDeviceName.
        /// </summary>
        string UniqueDeviceId { get; }

        string SystemFamily { get; }

        /// <summary>
        /// Gets the version of operating system of the device (example: '8.1')
        /// </summary>
        string SystemVersion { get; }

        string SystemArchitecture { get; }

        /// <summary>
        /// Gets the OEM name of the device manufacturer (example: 'Samsung')
        /// </summary>
        string DeviceManufacturer { get; }

        /// <summary>
        /// Gets the end-user visible name of the device. (Example: 'iPhone6')
        /// </summary>
        string DeviceModel { get; }

        /// <summary>
        /// The platform as an enum, separate from the free-text SystemFamily.
        /// </summary>
        PlatformType DevicePlatform { get; }
    }
}
