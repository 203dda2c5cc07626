namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Both checks are synchronous. Having cellular or Wi-Fi connectivity does not by itself mean
    /// the internet is reachable.
    /// </summary>
    public interface IConnectivityService
    {
        /// <summary>
        /// Checks if the device has an active internet connection
        /// </summary>
        /// <returns>True if internet is available, false otherwise.</returns>
        bool HasInternetConnection();

        /// <summary>
        /// Checks if the network has a mobile or wifi communication
        /// </summary>
        /// <returns>True if there is connectivity with a mobile or wi-fi</returns>
        bool HasCellularOrWifiConnectivity();
    }
}
