/*
 * Composes a DICOM image screen from two child regions: a metadata view and a zoom-and-scroll
 * image view. The constructor only stores its inputs. InitializeDataAsync then resolves the
 * metadata region on white and the image region on black through ActionLink, one after the other.
 * The region setters raise change notifications, so the view picks up each region as it arrives.
 * Dispose also disposes both child view models.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    public class SingleDicomImageViewModel : ViewModel, ISingleDicomImageViewModel
    {
        public IPatientInfo Patient { get; set; }
        public IMultimediaDocument MetaData { get; set; }
        public HiXImageValue ImageValue { get; set; }
        public Color BackgroundColor { get; set; }

        private IViewViewModelPair _metaDataRegion;
        private IViewViewModelPair _imageRegion;

        public SingleDicomImageViewModel(IPatientInfo patient, IMultimediaDocument metaData, HiXImageValue imageValue, Color backgroundColor)
        {
            this.Patient = patient;
            this.MetaData = metaData;
            this.ImageValue = imageValue;
            this.BackgroundColor = backgroundColor;
        }

        protected override async Task InitializeDataAsync()
        {
            MetaDataRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetMetaDataDocumentView", MetaData, Patient, Color.White);
            ImageRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetSingleImageZoomScrollView", ImageValue, Color.Black);
        }

        public IViewViewModelPair MetaDataRegion
        {
            get => _metaDataRegion;
            set
            {
                _metaDataRegion = value;
                RaisePropertyChanged(nameof(MetaDataRegion));
            }
        }
        public IViewViewModelPair ImageRegion
        {
            get => _imageRegion;
            set
            {
                _imageRegion = value;
                RaisePropertyChanged(nameof(ImageRegion));
            }
        }

        /// <summary>
        /// The child view models are owned here. The null-conditionals cover regions that were
        /// never resolved, for example when disposal happens before initialization completes.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            MetaDataRegion?.ViewModel?.Dispose();
            ImageRegion?.ViewModel?.Dispose();
        }
    }

}
