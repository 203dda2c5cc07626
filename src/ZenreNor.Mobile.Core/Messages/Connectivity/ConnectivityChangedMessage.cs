namespace ZenreNor.Mobile.Core.Messages.Connectivity
{
    /// <summary>
    /// Message that is sent when the device's connectivity changed.
    /// </summary>
    public sealed class ConnectivityChangedMessage : IMessage
    {
        /// <summary>
        /// Creates the message with the connectivity after the change.
        /// </summary>
        public ConnectivityChangedMessage(bool hasCellularOrWifiConnectivity)
        {
            HasCellularOrWifiConnectivity = hasCellularOrWifiConnectivity;
        }

        /// <summary>
        /// Gets whether the device now has a cellular or Wi-Fi connection.
        /// </summary>
        public bool HasCellularOrWifiConnectivity { get; }
    }
}
