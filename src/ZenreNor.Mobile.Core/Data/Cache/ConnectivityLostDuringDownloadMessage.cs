namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Message which is send when the connectivity is lost during a download, and the download is paused until the connectivity is restored.
    /// </summary>
    public sealed class ConnectivityLostDuringDownloadMessage : IMessage
    {
        /// <summary>
        /// Internal, so only this library can send it.
        /// </summary>
        internal ConnectivityLostDuringDownloadMessage()
        {
        }
    }
}
