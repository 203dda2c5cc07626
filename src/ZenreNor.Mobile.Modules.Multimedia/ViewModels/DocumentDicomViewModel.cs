/*
 * Builds the screen of a DICOM study in InitializeDataAsync. It first asks for a metadata region,
 * then loads the series and the preferred images by the study's object id, and sets each through a
 * property that notifies the view. Two commands take a tapped item: a series opens the images of
 * that series together with the study, and a preferred image opens a single image on a black
 * background. The metadata region's view model is disposed together with this one.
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
    /// Shows a DICOM study: its metadata, its preferred images and its series. A series opens the
    /// images of that series, a preferred image opens that image.
    /// </summary>
    internal class DocumentDicomViewModel : ObjectViewModel<IMultimediaDocument>
    {
        private IViewViewModelPair _metaDataRegion;
        private ObservableCollection<IMultimediaDocument> _series;
        private ObservableCollection<IMultimediaDocument> _preferredImages;

        public IPatientInfo Patient { get; }

        public AsyncCommand SerieSelectedCommand { get; }

        public AsyncCommand PreferredImageSelectedCommand { get; }

        public DocumentDicomViewModel(IMultimediaDocument document, IPatientInfo patient)
        {
            CurrentObject = document;
            Patient = patient;
            SerieSelectedCommand = new AsyncCommand(async obj =>
            {
                // A tap carrying anything other than a document is ignored.
                if (obj is IMultimediaDocument serie)
                {
                    await ActionLink.ExecuteAsync("Multimedia/GetDicomImages", Patient, serie, CurrentObject);
                }
            });
            PreferredImageSelectedCommand = new AsyncCommand(async obj =>
            {
                if (obj is IMultimediaDocument image)
                {
                    // Uses the image's printable JPEG and falls back to the image already loaded
                    // on it. If both are null, null is passed to the action.
                    await ActionLink.ExecuteAsync("Multimedia/GetSingleDicomImage", Patient, CurrentObject, image.PrintDocument?.AsJpeg ?? image.LoadedImage, Color.Black);
                }
            });
        }

        public IViewViewModelPair MetaDataRegion
        {
            get => _metaDataRegion;
            private set
            {
                _metaDataRegion = value;
                RaisePropertyChanged(nameof(MetaDataRegion));
            }
        }

        /// <summary>
        /// The series of the study.
        /// </summary>
        public ObservableCollection<IMultimediaDocument> Series
        {
            get => _series;
            private set
            {
                _series = value;
                RaisePropertyChanged(nameof(Series));
            }
        }

        /// <summary>
        /// The preferred images of the study.
        /// </summary>
        public ObservableCollection<IMultimediaDocument> PreferredImages
        {
            get => _preferredImages;
            private set
            {
                _preferredImages = value;
                RaisePropertyChanged(nameof(PreferredImages));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // The three loads run one after another, each awaited before the next starts.
            MetaDataRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetMetaDataDocumentView", CurrentObject, Patient, Color.White);
            // The result is cast to the concrete MultimediaObject. If it is null or of another
            // type, Series becomes null, not an empty collection.
            Series = ((await Utilities.GetDicomSeries(CurrentObject.ObjectId)) as Models.MultimediaObject)?.DicomSeries;
            // The same rule applies here: a null or differently typed result leaves
            // PreferredImages null.
            PreferredImages = ((await Utilities.GetDicomPreferredImages(CurrentObject.ObjectId)) as Models.MultimediaObject)?.PreferredImages;
        }

        protected override void Dispose()
        {
            base.Dispose();
            // Null checks cover an initialisation that never ran or an action that returned
            // nothing.
            MetaDataRegion?.ViewModel?.Dispose();
        }
    }
}
