/*
 * Shows a patient's multimedia documents in a list and opens the one the user picks. Loading
 * starts from the documents the grouped collection already holds, fetches thumbnail data for each
 * of its remaining documents in turn, appends it, and then publishes the combined list. Picking an
 * item routes it by document kind to a named multimedia action, passing the patient along.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    internal class ShowMoreDocumentsViewModel : CollectionViewModel<IMultimediaDocument>
    {
        public IPatientInfo Patient { get; set; }
        public Command ItemSelectedCommand { get; }

        private ObservableCollection<IMultimediaDocument> _documents;
        public ObservableCollection<IMultimediaDocument> Documents
        {
            get => _documents;
            set
            {
                _documents = value;
                RaisePropertyChanged();
            }
        }

        private IGroupedCollection _groupedCollection;
        public IGroupedCollection GroupedCollection
        {
            get => _groupedCollection;
            private set
            {
                _groupedCollection = value;
                RaisePropertyChanged();
            }
        }

        public ShowMoreDocumentsViewModel(IGroupedCollection groupedCollection, IPatientInfo patient)
        {
            GroupedCollection = groupedCollection;
            ItemSelectedCommand = new AsyncCommand(async (obj) => await ItemSelectedCommandExecuteAsync(obj));
            Patient = patient;
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // Without a patient number nothing is loaded and Documents keeps whatever value it
            // had.
            if (Patient != null && !string.IsNullOrEmpty(Patient.PatientNumber))
            {
                // This is the grouped collection's own list, not a copy, so the appends below also
                // change GroupedCollection.MultimediaGroupedDocuments.
                ObservableCollection<IMultimediaDocument> documents = GroupedCollection.MultimediaGroupedDocuments;

                foreach (var doc in GroupedCollection.RemainingDocuments)
                {
                    // Each fetch is awaited before the next starts, so the appended items keep the
                    // order of RemainingDocuments.
                    var  multimediaDoc = await Utilities.GetDocumentThumbnailData(doc.ObjectId);
                    documents.Add(multimediaDoc);
                }

                Documents = documents;
            }
        }

        private async Task ItemSelectedCommandExecuteAsync(object obj)
        {
            // Checks run in order, so a document flagged as both ECG and DICOM opens as ECG; PDF,
            // TIFF and Office documents share one action.
            if (obj is IMultimediaDocument document)
            {
                if (document.IsEcg)
                {
                    await ActionLink.ExecuteAsync("Multimedia/ShowEcg", document, Patient);
                }
                else if (document.IsDicom)
                {
                    await ActionLink.ExecuteAsync("Multimedia/GetDocumentDicom", document, Patient);
                }
                else if (document.IsPdf || document.IsTiff)
                {
                    await ActionLink.ExecuteAsync("Multimedia/GetDocumentPdf", document, Patient);
                }
                else if (document.IsOfficeDocument)
                {
                    await ActionLink.ExecuteAsync("Multimedia/GetDocumentPdf", document, Patient);
                }
                else
                {
                    var seriesOfSelectedDoc = await Utilities.GetSeriesForDocument(document.ObjectId);
                    // A null series gives null, which compares false; for example, a series of 3
                    // gives true and a series of 1 gives false.
                    var documentOfMultipleImages = seriesOfSelectedDoc?.Count > 1;
                    await ActionLink.ExecuteAsync("Multimedia/GetDocument", document, Patient, documentOfMultipleImages);
                }
            }
        }
    }
}
