 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// The source of the file, may be on the client, local or on the server
    /// </summary>
    public enum FileFrom
    {
        /// <summary>
        ///     A file embedded in the shared project assembly
        /// </summary>
        EmbeddedResource = 0,
        /// <summary>
        ///     File is in the asset folder (iOS) or in the Android assets folder
        /// </summary>
        AssetOrBundle = 1,
        /// <summary>
        ///     Download the file from a remote server
        /// </summary>
        Server = 2,
        /// <summary>
        ///     Read the file from the local filesaystem
        /// </summary>
        Local = 3,
        /// <summary>
        ///     Download the file over HTTP
        /// </summary>
        Http = 4,
        /// <summary>
        ///     Open the file in place at its path on the device's file system
        /// </summary>
        FileSystem = 5,
    }
}
