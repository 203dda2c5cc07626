using ZenreNor.Mobile.Core.Mvvm;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// View model to display a preview of a taken photo in the
    /// <see cref="AcceptPhotoView"/>.
    /// </summary>
    internal class AcceptPhotoViewModel : ViewModel
    {
        private readonly byte[] _internalPhoto;
        /// <summary>
        /// Initializes a new instance of the <see cref="AcceptPhotoViewModel">AcceptPhotoViewModel</see> class.
        /// </summary>
        /// <param name="photoToAccept">The photo to accept.</param>
        public AcceptPhotoViewModel(byte[] photoToAccept)
        {
            _internalPhoto = photoToAccept;
            // The factory creates a new stream over the same array on each call, so the image can
            // be reloaded after an earlier stream was disposed.
            Photo = ImageSource.FromStream(() => new System.IO.MemoryStream(photoToAccept));
        }

        /// <summary>
        /// Gets the photo to accept.
        /// </summary>
        /// <value>The photo to accept.</value>
        public ImageSource Photo { get; }

        /// <inheritdoc/>
        protected override object DetermineCommitResult()
        {
            // Committing hands the original bytes back to the caller. Discarding yields null,
            // which the caller must treat as rejection.
            return _internalPhoto;
        }

        /// <inheritdoc/>
        protected override object DetermineDiscardResult()
        {
            return null;
        }
    }
}
