/*
 * Connects each multimedia view contract to the Xamarin Forms view class that implements it by
 * giving the view service one factory per contract. Register does all of its work in one pass. No
 * view is built during registration; each view is created only when its factory is called. The
 * lines are sorted alphabetically by contract name, so a new registration can be slotted in by
 * name.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views with their platform contracts.
    /// </summary>
    public class MultimediaPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            // Each contract is registered with a lambda rather than a ready-made view, so every
            // call of the factory produces a new view instance.
            viewService.RegisterView<ICaptureImageView>(() => new CaptureImageView());
            viewService.RegisterView<ICapturePassportPhotoView>(() => new CapturePassportPhotoView());
            viewService.RegisterView<IDicomImageCollectionRegionView>(() => new DicomImageCollectionRegionView());
            viewService.RegisterView<IDicomImagesView>(() => new DicomImagesView());
            viewService.RegisterView<IDicomSeriesRegionView>(() => new DicomSeriesRegionView());
            viewService.RegisterView<IDocumentDicomView>(() => new DocumentDicomView());
            viewService.RegisterView<IDocumentPdfView>(() => new DocumentPdfView());
            viewService.RegisterView<IDocumentSeriesView>(() => new DocumentSeriesView());
            viewService.RegisterView<IDocumentView>(() => new DocumentView());
            viewService.RegisterView<IDocumentsView>(() => new DocumentsView());
            viewService.RegisterView<IEcgView>(() => new EcgView());
            viewService.RegisterView<IEcgWithMeasurementsView>(() => new EcgWithMeasurementsView());
            viewService.RegisterView<IFullScreenImageView>(() => new FullScreenImageView());
            viewService.RegisterView<IImportImageFromDeviceView>(() => new ImportImageFromDeviceView());
            viewService.RegisterView<IMetaDataDocumentView>(() => new MetaDataDocumentView());
            viewService.RegisterView<IMobileActionsView>(() => new MobileActionsView());
            viewService.RegisterView<IMultipleDocumentsRegionView>(() => new MultipleDocumentsRegionView());
            viewService.RegisterView<IShowMoreDocumentsView>(() => new ShowMoreDocumentsView());
            viewService.RegisterView<ISignatureRegionView>(() => new SignatureRegionView());
            viewService.RegisterView<ISingleDicomImageView>(() => new SingleDicomImageView());
            viewService.RegisterView<ISingleDicomRegionView>(() => new SingleDicomRegionView());
            viewService.RegisterView<ISingleDocumentRegionView>(() => new SingleDocumentRegionView());
            viewService.RegisterView<ISingleImageZoomScrollView>(() => new SingleImageZoomScrollView());
            viewService.RegisterView<ITakePassportPhotoView>(() => new TakePassportPhotoView());
            // Adding a view to this module means adding one more line of this form. A contract
            // missing from this list has no view registered by this module.
            viewService.RegisterView<ITakePhotoView>(() => new TakePhotoView());
        }
    }
}
