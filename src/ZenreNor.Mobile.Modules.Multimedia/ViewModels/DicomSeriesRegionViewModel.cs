/*
 * Holds a series of documents and the index of the one in view, gives the view an "index/count"
 * label and a background colour, and on a tap runs the "Multimedia/GetDocument" action for the
 * document at that index. The view writes DocumentIndex as the user pages, and each write
 * refreshes the label; the tap reads the same index.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Pages through the documents of a series; a tap opens the one in view.
    /// </summary>
    internal class DicomSeriesRegionViewModel : ObjectViewModel<IMultimediaDocument>
    {
        /// <summary>
        /// Backing field of DocumentIndex. The setter does not check it against Series, so the tap
        /// handler checks it before indexing.
        /// </summary>
        private int _documentIndex;

        public IPatientInfo Patient { get; }

        public ObservableCollection<IMultimediaDocument> Series { get; }

        public AsyncCommand TapImageCommand { get; }

        public DicomSeriesRegionViewModel(IMultimediaDocument document, IPatientInfo patient, ObservableCollection<IMultimediaDocument> series)
        {
            CurrentObject = document;
            Patient = patient;
            // A null series becomes an empty collection, so NavigationCount and the tap check can
            // always read Series.Count. With an empty series the label reads "0+1/0", that is
            // "1/0", and a tap does nothing.
            Series = series ?? new ObservableCollection<IMultimediaDocument>();
            TapImageCommand = new AsyncCommand(async obj => await TapImageCommandExecuteAsync(obj));
        }

        /// <summary>
        /// The index of the document in view.
        /// </summary>
        public int DocumentIndex
        {
            get => _documentIndex;
            set
            {
                _documentIndex = value;
                RaisePropertyChanged(nameof(DocumentIndex));
                // NavigationCount is computed from the index, so it is raised here too; otherwise
                // the label would stay stale.
                RaisePropertyChanged(nameof(NavigationCount));
            }
        }

        /// <summary>
        /// "index/count" of the document in view, e.g. "1/3".
        /// </summary>
        public string NavigationCount => $"{_documentIndex + 1}/{Series.Count}";

        /// <summary>
        /// The colour comes from this region's own document, not from the one currently in view.
        /// </summary>
        public Color BackgroundColor => CurrentObject.IsDicom ? Color.Black : Color.White;

        private async Task TapImageCommandExecuteAsync(object obj)
        {
            // With 3 documents, index 2 opens Series[2], and index 3 or higher does nothing.
            if (_documentIndex < Series.Count)
            {
                await ActionLink.ExecuteAsync("Multimedia/GetDocument", Series[_documentIndex], Patient, false);
            }
        }
    }
}
