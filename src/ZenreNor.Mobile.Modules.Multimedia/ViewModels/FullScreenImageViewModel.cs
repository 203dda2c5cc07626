using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows a taken photo full screen; the result is true when the user chose to delete it.
    /// </summary>
    internal class FullScreenImageViewModel : ViewModel
    {
        private bool _delete;

        /// <summary>
        /// The photo shown.
        /// </summary>
        public PhotoResult Document { get; }

        /// <summary>
        /// The bytes of the photo, for the image source.
        /// </summary>
        public byte[] ImageData => Document?.Result;

        /// <summary>
        /// Closes the view with the request to delete the photo.
        /// </summary>
        public AsyncCommand DeleteCommand { get; }

        public FullScreenImageViewModel(PhotoResult document)
        {
            Document = document;
            DeleteCommand = new AsyncCommand(async obj =>
            {
                _delete = true;
                await CommitAndCloseAsync();
            });
        }

        protected override object DetermineCommitResult() => _delete;

        protected override object DetermineDiscardResult() => false;
    }
}
