/*
 * Lists the images of one DICOM series for a patient and opens a tapped image in a single-image
 * view. GetDataProviders offers the view model itself, so RetrieveDataProviderAsync supplies the
 * series' images as a pager. InitializeDataAsync starts that retrieval under an activity
 * indicator.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    public class DicomImageCollectionRegionViewModel : CollectionViewModel<IMultimediaDocument>, ISupportsDataProvider, IDicomImageCollectionRegionViewModel
    {
        /// <summary>
        /// Gets or sets the patient.
        /// </summary>
        /// <value>The patient info.</value>
        public IPatientInfo Patient { get; set; }

        public IMultimediaDocument Serie { get; set; }

        /// <summary>
        /// Gets or sets the tap image command.
        /// </summary>
        /// <value>The tap image command.</value>
        public AsyncCommand TapImageCommand { get; set; }

        public DicomImageCollectionRegionViewModel(IPatientInfo patient, IMultimediaDocument serie)
        {
            Patient = patient;
            Serie = serie;
            TapImageCommand = new AsyncCommand(async (obj) => await TapImageCommandExecuteAsync(obj));
        }

        private async Task TapImageCommandExecuteAsync(object obj)
        {
            // Taps on anything other than a multimedia document are ignored. The tapped image's
            // JPEG is sent along with the patient and the series, with black as the colour
            // argument.
            if (obj is IMultimediaDocument multimediaDocument)
            {
                await ActionLink.ExecuteAsync("Multimedia/GetSingleDicomImage", this.Patient, this.Serie, multimediaDocument.PrintDocument.AsJpeg, Color.Black);
            }
        }

        protected override async Task InitializeDataAsync()
        {
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            var data = await Task.FromResult(Utilities.GetDicomImagesForSerie(this.Serie, 20).AsPager());
            // The calling context is attached to the pager before it is wrapped, together with the
            // service caller status, in the returned provider.
            SetCallingContext(data);
            return DataProvider.CreateWithServiceCallerStatus(data);
        }
    }
}
