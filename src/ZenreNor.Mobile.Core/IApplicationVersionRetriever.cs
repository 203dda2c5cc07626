namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Interface for the application version of the app on the device.
    /// </summary>
    public interface IApplicationVersionRetriever
    {
        /// <summary>
        /// Version is the display version and InternalVersion is the build version. Both are plain
        /// strings, with no parsing implied.
        /// </summary>
        string Version { get; }

        string InternalVersion { get; }

        string BuildDate { get; }
    }
}
