using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows one ECG image with the ECG's measurements (frequency, PR, QRS duration, QRS axis, QT, QTc).
    /// </summary>
    internal class EcgWithMeasurementsViewModel : ObjectViewModel<IMultimediaBestand>
    {
        private PacsEcgStorage _ecgStorage;

        public IMultimediaDocument Document { get; }

        public IPatientInfo Patient { get; }

        public EcgWithMeasurementsViewModel(IMultimediaDocument document, IMultimediaBestand imageFile, IPatientInfo patient)
        {
            CurrentObject = imageFile;
            Document = document;
            Patient = patient;
        }

        /// <summary>
        /// The measurements of the ECG, or null.
        /// </summary>
        public PacsEcgStorage EcgStorage
        {
            get => _ecgStorage;
            private set
            {
                _ecgStorage = value;
                RaisePropertyChanged(nameof(EcgStorage));
                RaisePropertyChanged(nameof(Measurements));
            }
        }

        /// <summary>
        /// The measurements in their fixed order; empty when the ECG has none.
        /// </summary>
        public ObservableCollection<IPacsEcgMeasurement> Measurements => EcgStorage != null && EcgStorage.HasMeasurements ? EcgStorage.MeasurementsForView : new ObservableCollection<IPacsEcgMeasurement>();

        protected override async Task InitializeDataAsync()
        {
            var measured = await Utilities.GetMeasurementsForEcgDocument(Document.ObjectId) as MultimediaObject;
            EcgStorage = measured?.PacsEcgStorage as PacsEcgStorage;
        }
    }
}
