/*
 * Fetches the printable images of a document by its object id and chooses one region view to show
 * them. It keeps that region for the view and disposes the region's view model along with itself.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows a PDF, TIFF or office document through its printable images: one image in the single
    /// document region, several in the region that pages through them.
    /// </summary>
    internal class DocumentPdfViewModel : ObjectViewModel<IMultimediaDocument>
    {
        private IViewViewModelPair _documentRegion;

        public IPatientInfo Patient { get; }

        public DocumentPdfViewModel(IMultimediaDocument document, IPatientInfo patient)
        {
            CurrentObject = document;
            Patient = patient;
        }

        /// <summary>
        /// The region that shows the document's images.
        /// </summary>
        public IViewViewModelPair DocumentRegion
        {
            get => _documentRegion;
            private set
            {
                _documentRegion = value;
                RaisePropertyChanged(nameof(DocumentRegion));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // The "as" cast yields null when the print document is not the concrete PrintDocument,
            // and that case is then handled like a missing collection.
            var printDocument = (await Utilities.GetPrintCollectionForDocument(CurrentObject.ObjectId))?.PrintDocument as PrintDocument;
            var images = printDocument?.ImageCollection;
            // With no images, DocumentRegion stays null and no region is requested.
            if (images == null || images.Count == 0)
            {
                return;
            }

            // Exactly one image goes to the single document region, which receives that image. Two
            // or more, for example three images, go to the multiple documents region with the
            // whole collection. The two actions take their arguments in different orders.
            DocumentRegion = images.Count == 1
                ? await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetSingleDocumentRegionView", images[0], Patient, CurrentObject)
                : await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetMultipleDocumentsRegionView", CurrentObject, Patient, images);
        }

        protected override void Dispose()
        {
            base.Dispose();
            DocumentRegion?.ViewModel?.Dispose();
        }
    }
}
