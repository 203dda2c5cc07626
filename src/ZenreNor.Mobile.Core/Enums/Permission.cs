namespace ZenreNor.Mobile.Core.Enums {
    /// <summary>
    /// Status of a permission for a service.
    /// </summary>
    public enum Permission {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Granted.
        /// </summary>
        Granted,

        /// <summary>
        /// Denied.
        /// </summary>
        Denied,
        AccessCoarseLocation,
        AccessFineLocation,
        BluetoothConnect,
        BluetoothScan,
        Camera,
        DeniedSystem,
        DeniedUser,
        RecordAudio,
    }
}
