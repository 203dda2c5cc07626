using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows an image document: its full image, or, when a series is required, the region that
    /// pages through the images of the series.
    /// </summary>
    internal class DocumentViewModel : ObjectViewModel<IMultimediaDocument>
    {
        private HiXImageValue _image;
        private IViewViewModelPair _seriesRegion;

        public IPatientInfo Patient { get; }

        public bool SeriesRequired { get; }

        public DocumentViewModel(IMultimediaDocument document, IPatientInfo patient, bool seriesRequired)
        {
            CurrentObject = document;
            Patient = patient;
            SeriesRequired = seriesRequired;
        }

        /// <summary>
        /// The image shown: the image already loaded on the document, else its full image.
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

        /// <summary>
        /// The series region, when a series is required.
        /// </summary>
        public IViewViewModelPair SeriesRegion
        {
            get => _seriesRegion;
            private set
            {
                _seriesRegion = value;
                RaisePropertyChanged(nameof(SeriesRegion));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            if (SeriesRequired)
            {
                var series = await Utilities.GetSeriesForDocument(CurrentObject.ObjectId);
                SeriesRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetDicomSeriesRegionView", CurrentObject, Patient, series);
            }
            else
            {
                Image = CurrentObject.LoadedImage ?? (await Utilities.GetMultimediaDocumentFullImage(CurrentObject.ObjectId))?.ImageSource;
            }
        }

        protected override void Dispose()
        {
            base.Dispose();
            SeriesRegion?.ViewModel?.Dispose();
        }
    }
}
