using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// ClipboardHasText is synchronous, so it can be checked before awaiting the text.
    /// </summary>
    public interface IClipboardService
    {
        /// <summary>
        /// Determines if the clipboard has text available.
        /// </summary>
        bool ClipboardHasText { get; }

        /// <summary>
        /// Gets the clipboard text.     
        /// </summary>
        Task<string> GetClipboardTextAsync();
    }
}
