 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    /// Provides the download result interface
    /// </summary>
    public interface IWebViewDownloadResult
    {
        /// <summary>
        /// Gets a value indicating whether the download was a success
        /// </summary>
        /// <value>
        /// The success indicator
        /// </value>
        bool IsSuccess { get; }

        /// <summary>
        /// Gets a value indicating whether the destination of the download was a file and not internal memory
        /// </summary>
        /// <value>
        /// The file path indicator
        /// </value>
        bool HasFilePath { get; }

        /// <summary>
        /// Gets the file path of the download
        /// </summary>
        /// <value>
        /// The file path
        /// </value>
        string FilePath { get; }
    }
}
