/*
 * Shows one multimedia document whose images are paged through by index, and opens the document
 * when an image is tapped. The constructor stores the document, the patient and a collection the
 * caller supplies. The view sets DocumentIndex, and its setter also raises NavigationCount so the
 * "current/total" label refreshes. On a tap, the blob of the image at the current index is copied
 * into the document before the document is passed to the "Multimedia/GetDocument" action.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.MacAllan;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    internal class MultipleDocumentsRegionViewModel : ObjectViewModel<IMultimediaDocument>
    {
        public IPatientInfo Patient { get; set; }
        public AsyncCommand TapImageCommand { get; set; }
        private string _navigationCount;
        private ObservableCollection<IMultimediaBestand> _imageCollection = new ObservableCollection<IMultimediaBestand>();
        private int _documentIndex;

        public MultipleDocumentsRegionViewModel(IMultimediaDocument document, IPatientInfo patient, ObservableCollection<IMultimediaBestand> imageCollection)
        {
            CurrentObject = document;
            Patient = patient;
            TapImageCommand = new AsyncCommand(async obj => { await TapImageCommandExecuteAsync(obj); });
            ImageCollection = imageCollection;
        }

        private async Task TapImageCommandExecuteAsync(object obj)
        {
            if (CurrentObject != null)
            {
                // DocumentIndex must lie within ImageCollection; on an empty collection the
                // indexer throws ArgumentOutOfRangeException.
                CurrentObject.LoadedImage = ImageCollection[DocumentIndex].ImageBlob;

                await ActionLink.ExecuteAsync("Multimedia/GetDocument", CurrentObject, Patient, false);
            }
        }
        public string NavigationCount
        {
            // Built from the zero-based index, shown one-based: index 0 with 3 images gives "1/3".
            get => $"{(_documentIndex+1).ToString()}/{ImageCollection.Count.ToString()}";
            set
            {
                _navigationCount = value;
                RaisePropertyChanged(nameof(NavigationCount));
            }
        }
        public ObservableCollection<IMultimediaBestand> ImageCollection
        {
            get => _imageCollection;
            private set
            {
                _imageCollection = value;
                RaisePropertyChanged(nameof(ImageCollection));
            }
        }
        public int DocumentIndex
        {
            get => _documentIndex;
            set
            {
                _documentIndex = value;
                RaisePropertyChanged(nameof(DocumentIndex));
                // NavigationCount is computed from the index, so it must be re-announced whenever
                // the index changes.
                RaisePropertyChanged(nameof(NavigationCount));
            }
        }

        /// <summary>
        /// CurrentObject must be set, since it is read without a null check.
        /// </summary>
        public Color BackgroundColor => CurrentObject.IsDicom ? Color.Black : Color.White;
    }
}
