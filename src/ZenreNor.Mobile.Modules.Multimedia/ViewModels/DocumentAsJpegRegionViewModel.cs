/*
 * Holds one document and, once initialised, fetches its JPEG rendering by the document's object
 * id, then exposes it through Image with a change notification.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows a single DICOM document as its JPEG rendering.
    /// </summary>
    internal class DocumentAsJpegRegionViewModel : ObjectViewModel<IMultimediaDocument>
    {
        private HiXImageValue _image;

        public IPatientInfo Patient { get; }

        public DocumentAsJpegRegionViewModel(IMultimediaDocument document, IPatientInfo patient)
        {
            CurrentObject = document;
            Patient = patient;
        }

        /// <summary>
        /// The JPEG rendering of the document.
        /// </summary>
        public HiXImageValue Image
        {
            get => _image;
            private set
            {
                _image = value;
                RaisePropertyChanged(nameof(Image));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // A null anywhere along the chain, either no result or no print document, leaves Image
            // null instead of throwing.
            Image = (await Utilities.GetAsJpegForDocument(CurrentObject.ObjectId))?.PrintDocument?.AsJpeg;
        }
    }
}
