using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// The picked file arrives as raw image bytes, not as a path.
    /// </summary>
    public interface IFilePickerService
    {
        /// <summary>
        /// Opens platform picker UI for the user to choose installed apps.
        /// </summary>
        /// <returns>Returns an image data byte array, to show file needed exit from the application.</returns>
        Task<byte[]> GetImageDataAsync();
    }
}
