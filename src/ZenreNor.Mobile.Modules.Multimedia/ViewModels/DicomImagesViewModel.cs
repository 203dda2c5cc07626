/*
 * Shows a DICOM series screen as two child regions, each a view paired with its view model.
 * Initialization asks the action link first for a metadata region (metadata document, patient and
 * white) and then for an image collection region (patient and series). The property setters raise
 * change notifications so bindings pick up each region once it arrives, and disposal tears down
 * both child view models.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels;
using System;
using System.Drawing;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    public class DicomImagesViewModel : CollectionViewModel<IMultimediaDocument>, IDicomImagesViewModel
    {
        private IMultimediaDocument _metaData;
        private IMultimediaDocument _serie;
        private IPatientInfo _patient;
        private IViewViewModelPair _metaDataRegion;
        private IViewViewModelPair _imageCollectionRegion;

        /// <summary>
        /// The metadata document is optional; when omitted it stays null and is still passed as-is
        /// to the metadata route.
        /// </summary>
        public DicomImagesViewModel(IPatientInfo patient, IMultimediaDocument serie, IMultimediaDocument metaData = null)
        {
            _patient = patient;
            _serie = serie;
            _metaData = metaData;
        }

        protected override async Task InitializeDataAsync()
        {
            // The two requests run one after the other, so the metadata region is set and
            // announced before the image collection region is requested.
            MetaDataRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetMetaDataDocumentView", _metaData,
                _patient, System.Drawing.Color.White);
            ImageCollectionRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetDicomImageCollectionRegionView", _patient, _serie);
        }

        public IViewViewModelPair MetaDataRegion
        {
            get { return _metaDataRegion; }
            set
            {
                _metaDataRegion = value;
                RaisePropertyChanged(nameof(MetaDataRegion));
            }
        }

        public IViewViewModelPair ImageCollectionRegion
        {
            get { return _imageCollectionRegion; }
            set
            {
                _imageCollectionRegion = value;
                RaisePropertyChanged(nameof(ImageCollectionRegion));
            }
        }

        protected override void Dispose()
        {
            // The base collection is disposed first, then each child region's view model.
            base.Dispose();
            // The null-conditionals cover regions that are still null, for example when disposal
            // happens before initialization has assigned them.
            MetaDataRegion?.ViewModel?.Dispose();
            ImageCollectionRegion?.ViewModel?.Dispose();
        }
    }
}
