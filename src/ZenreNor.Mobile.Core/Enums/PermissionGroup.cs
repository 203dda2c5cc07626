namespace ZenreNor.Mobile.Core.Enums {
    /// <summary>
    /// Groups of permissions to access services of mobile devices.
    /// </summary>
    public enum PermissionGroup {
        /// <summary>
        /// Permission to access bluetooth scanning modules.
        /// </summary>
        BluetoothScanning,

        /// <summary>
        /// Permission to access camera.
        /// </summary>
        CameraAccess,

        /// <summary>
        /// Permission to access microphone.
        /// </summary>
        MicrophoneAccess,
        Bluetooth,
        Camera,

        /// <summary>
        /// The same as <see cref="Camera"/> (the camera service's name for it).
        /// </summary>
        CameraGroup = Camera,
        Location,
        Microphone,
    }
}
