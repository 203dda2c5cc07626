/*
 * Fetches the printable images of an ECG document and requests one measurements region per image,
 * collecting the regions in EcgRegions. It disposes their view models along with itself.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows an ECG: one region per printable image of the document, each with the measurements.
    /// </summary>
    internal class EcgViewModel : ObjectViewModel<IMultimediaDocument>
    {
        public IPatientInfo Patient { get; }

        /// <summary>
        /// The ECG image regions.
        /// </summary>
        public ObservableCollection<IViewViewModelPair> EcgRegions { get; } = new ObservableCollection<IViewViewModelPair>();

        public EcgViewModel(IMultimediaDocument document, IPatientInfo patient)
        {
            CurrentObject = document;
            Patient = patient;
        }

        protected override async Task InitializeDataAsync()
        {
            var images = ((await Utilities.GetPrintCollectionForDocument(CurrentObject.ObjectId))?.PrintDocument as PrintDocument)?.ImageCollection;
            // A missing collection leaves EcgRegions empty, and an empty collection adds nothing
            // either.
            if (images == null)
            {
                return;
            }

            // Regions are requested one at a time and added in image order. The collection
            // notifies the view after each add.
            foreach (var image in images)
            {
                EcgRegions.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetEcgWithMeasurementsView", CurrentObject, image, Patient));
            }
        }

        protected override void Dispose()
        {
            base.Dispose();
            foreach (var region in EcgRegions)
            {
                // If an action returned null, a null entry was added to EcgRegions, hence the null
                // checks.
                region?.ViewModel?.Dispose();
            }
        }
    }
}
