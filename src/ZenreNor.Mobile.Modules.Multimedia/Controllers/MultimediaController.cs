/*
 * Exposes the multimedia screens and flows as named controller actions. Most screens come as a
 * pair: a Get...View method returns a ViewResult whose lambda builds the matching view model, and
 * a companion returns a ShowViewResult that names that view method by string with its arguments in
 * an object array. The async flows (TakePhoto, TakeWoundPhotoAsync, GetSignatureAsync) chain these
 * entries through ActionLink.ExecuteAsync by name and await each typed result before choosing the
 * next step. Services are fetched from ServiceLocator.Default on each access, and the only
 * property this class adds is ErrorDuringServiceCall. Routes are plain strings built from Name, so
 * renaming a method or reordering its parameters means updating every string and argument array
 * that refers to it.
 */
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.ViewModels;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using ZenreNor.MacAllan;
using SkiaSharp;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Drawing;

namespace ZenreNor.Mobile.Modules.Multimedia.Controllers
{
    [LogicClassId("MULTIMEDIA_MULTIMEDIA")]
    sealed class MultimediaController : ActionController
    {
        /// <summary>
        /// Each of these properties asks the service locator again on every read instead of
        /// caching, so whatever the locator returns at that moment is what gets used.
        /// </summary>
        private IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public bool ErrorDuringServiceCall { get; private set; } = false;

        public ActionResult<bool> UploadMultimediaDocument(IMultimediaDocument multimediaDocument)
        {
            // Blocks the calling thread on the asynchronous repository upload through .Result. A
            // faulted upload therefore surfaces here as an AggregateException, not as a false
            // result.
            bool result = RepositoryService.GetRepository<IMultimediaRepository>().UploadMultimediaDocumentAsync(multimediaDocument).Result;

            return new ActionResult<bool>(result);
        }

        public ShowViewResult<bool> FullScreenImage(PhotoResult document)
        {
            // Opened as a modal; the single-element array supplies the PhotoResult parameter of
            // GetFullScreenImageView.
            return new ShowViewResult<bool>(Name + "/GetFullScreenImageView", new object[] { document })
            {
                Mode = ShowViewMode.Modal
            };
        }

        public ViewResult GetFullScreenImageView(PhotoResult document)
        {
            return new ViewResult<IFullScreenImageView>(() => new FullScreenImageViewModel(document));
        }
        
        public ViewResult GetCameraView(IPatientInfo patient, IMobileAction mobileAction, ObservableCollection<IDraftDocument> photos = null, HiXObjectReference accession = null)
        {
            ActionType actionType;
            // Parses the action's type code by name into ActionType. A code that fails to parse,
            // or one that parses to any member other than the two handled below, leaves the switch
            // and yields a null view. For example, CAMERA_ACTION selects the capture image view
            // with the caller's accession, while PASSPORT_PHOTO_ACTION selects the passport view
            // and always passes null for the accession.
            if (Enum.TryParse(mobileAction.ActionType.Code, out actionType))
            {
                switch(actionType)
                {
                    case ActionType.CAMERA_ACTION:
                        return new ViewResult<ICaptureImageView>(() => new CaptureImageViewModel(patient, mobileAction, photos, accession));
                    case ActionType.PASSPORT_PHOTO_ACTION:
                        return new ViewResult<ICapturePassportPhotoView>(() => new CaptureImageViewModel(patient, mobileAction, photos, null));
                }
            }

            return null;
        }

        /// <summary>
        /// GetCamera and GetPassportPhotoCamera both route to GetCameraView with the same four
        /// arguments. They differ only in the result type the caller awaits (string here, byte
        /// array below). The action type inside mobileAction decides which view is actually built.
        /// </summary>
        public ShowViewResult<string> GetCamera(IPatientInfo patient, IMobileAction mobileAction, ObservableCollection<IDraftDocument> photos = null, HiXObjectReference accession = null)
        {
            // The array order must match the parameters of GetCameraView (patient, mobileAction,
            // photos, accession), because the arguments are passed by position.
            return new ShowViewResult<string>(Name + "/GetCameraView", new object[] { patient, mobileAction, photos, accession })
            {
                IsAnimated = true,
                Mode = ShowViewMode.Modal,
                
                
            };
        }

        public ShowViewResult<byte[]> GetPassportPhotoCamera(IPatientInfo patient, IMobileAction mobileAction, ObservableCollection<IDraftDocument> photos = null, HiXObjectReference accession = null)
        {
            return new ShowViewResult<byte[]>(Name + "/GetCameraView", new object[] { patient, mobileAction, photos, accession })
            {
                IsAnimated = true,
                Mode = ShowViewMode.Modal,


            };
        }

        public ViewResult ShowTakePhotoView(ObservableCollection<IDraftDocument> draftDocuments = null, IMobileAction mobileAction =  null, HiXObjectReference accession = null)
        {
            return new ViewResult<ITakePhotoView>(() => new TakePhotoViewModel(draftDocuments, mobileAction, accession));
        }

        /// <summary>
        /// The modal's result is the collection of draft documents. TakePhoto relies on this
        /// collection to decide whether the camera step follows.
        /// </summary>
        public ShowViewResult<IEnumerable<IDraftDocument>> ShowTakePhoto(ObservableCollection<IDraftDocument> draftDocuments = null, IMobileAction mobileAction = null, HiXObjectReference accession = null)
        {
            return new ShowViewResult<IEnumerable<IDraftDocument>>(Name + "/ShowTakePhotoView", new object[] { draftDocuments, mobileAction, accession })
            {
                IsAnimated = true,
                Mode = ShowViewMode.Modal,
            };
        }

        private ICameraService CameraService => ServiceLocator.Default.GetService<ICameraService>();
        /// <summary>
        /// This is a two-stage flow. First the photo-taking modal collects draft documents; only
        /// when at least one comes back is the camera modal opened, and its string result is
        /// returned. For example, three returned drafts lead on to GetCamera, while an empty
        /// collection skips it and yields an empty string.
        /// </summary>
        public async Task<ActionResult<string>> TakePhoto(IPatientInfo patient, IMobileAction mobileAction, ObservableCollection<IDraftDocument> draftDocuments = null, HiXObjectReference accession = null)
        {
            ICollection<IDraftDocument> result = await ActionLink.ExecuteAsync<ICollection<IDraftDocument>>(Name + "/ShowTakePhoto", new object[] { draftDocuments,mobileAction, accession });
            // ShowTakePhoto may return null when the modal is cancelled; that is treated as an
            // empty selection.
            if (result != null && result.Count > 0)
            {
                // Passes result in the photos slot, so GetCameraView receives the drafts returned
                // by the first modal rather than the original draftDocuments.
                return new ActionResult<string>(await ActionLink.ExecuteAsync<string>(Name + "/GetCamera", new object[] { patient, mobileAction, result, accession }));
            }

            return new ActionResult<string>(string.Empty);
        }

        public ViewResult GetShowMoreDocumentsView(IGroupedCollection groupedCollection, IPatientInfo patient)
        {
            return new ViewResult<IShowMoreDocumentsView>(() => new ShowMoreDocumentsViewModel(groupedCollection, patient));
        }

        public ShowViewResult GetShowMoreDocuments(IGroupedCollection groupedCollection, IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/GetShowMoreDocumentsView", new object[] { groupedCollection, patient });
        }

        /// <summary>
        /// The text and image attributes sit on the view method itself; GetDocuments below opens
        /// this view by name with the same patient and accession.
        /// </summary>
        [ActionText("Application/MultimediaMore_Title")]
        [ActionImage("{3648126F-0A4B-4433-9B4A-027BE0808813}")]
        public ViewResult GetDocumentsView(IPatientInfo patient, HiXObjectReference accession = null)
        {
            return new ViewResult<IDocumentsView>(() => new DocumentsViewModel(patient, accession));
        }

        public ShowViewResult GetDocuments(IPatientInfo patient, HiXObjectReference accession = null)
        {
            return new ShowViewResult(Name + "/GetDocumentsView", new object[] { patient, accession }); ;
        }

        public ViewResult GetDocumentView(IMultimediaDocument document, IPatientInfo patient, bool seriesRequired)
        {
            // seriesRequired only chooses which view interface is resolved. The same
            // DocumentViewModel type is built in both branches and still receives the flag.
            if (seriesRequired)
            {
                return new ViewResult<IDocumentSeriesView>(() => new DocumentViewModel(document, patient, seriesRequired));
            }
            else
            {
                return new ViewResult<IDocumentView>(() => new DocumentViewModel(document, patient, seriesRequired));
            }
        }

        public ShowViewResult GetDocument(IMultimediaDocument document, IPatientInfo patient, bool seriesRequired)
        {
            return new ShowViewResult(Name + "/GetDocumentView", new object[] { document, patient, seriesRequired }); ;
        }

        /// <summary>
        /// mmDocument is optional; when it is omitted, the view model receives null alongside the
        /// single file.
        /// </summary>
        public ViewResult GetSingleDocumentRegionView(IMultimediaBestand document, IPatientInfo patient, IMultimediaDocument mmDocument = null)
        {
            return new ViewResult<ISingleDocumentRegionView>(() => new SingleDocumentRegionViewModel(document, patient, mmDocument));
        }

        public ViewResult GetMultipleDocumentsRegionView(IMultimediaDocument document, IPatientInfo patient, ObservableCollection<IMultimediaBestand> imageCollection)
        {
            return new ViewResult<IMultipleDocumentsRegionView>(() => new MultipleDocumentsRegionViewModel(document, patient, imageCollection));
        }

        public ViewResult GetSingleDicomRegionView(IMultimediaDocument document, IPatientInfo patient)
        {
            // Uses DocumentAsJpegRegionViewModel rather than the DocumentDicomViewModel that
            // GetDocumentDicomView builds.
            return new ViewResult<ISingleDicomRegionView>(() => new DocumentAsJpegRegionViewModel(document, patient));
        }

        public ViewResult GetDicomSeriesRegionView(IMultimediaDocument document, IPatientInfo patient, ObservableCollection<IMultimediaDocument> series)
        {
            return new ViewResult<IDicomSeriesRegionView>(() => new DicomSeriesRegionViewModel(document, patient, series));
        }

        public ViewResult GetDocumentPdfView(IMultimediaDocument document, IPatientInfo patient)
        {
            return new ViewResult<IDocumentPdfView>(() => new DocumentPdfViewModel(document, patient));
        }

        public ShowViewResult GetDocumentPdf(IMultimediaDocument document, IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/GetDocumentPdfView", new object[] { document, patient });
        }

        public ViewResult GetDocumentDicomView(IMultimediaDocument document, IPatientInfo patient)
        {
            return new ViewResult<IDocumentDicomView>(() => new DocumentDicomViewModel(document, patient));
        }

        public ShowViewResult GetDocumentDicom(IMultimediaDocument document, IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/GetDocumentDicomView", new object[] { document, patient });
        }

        /// <summary>
        /// The wound photo flow has three outcomes. With no camera available, it falls back to
        /// importing an image from the device. With a camera but refused permission, it returns an
        /// empty string. Otherwise it runs TakePhoto with no preset drafts. In every branch, a null
        /// action ends the flow with an empty string.
        /// </summary>
        [ActionText("Application/Multimedia_Title")]
        [ActionImage("{86D831A4-E58B-4658-AA71-7F1A6EEECED8}")]
        public async Task<ActionResult<string>> TakeWoundPhotoAsync(IPatientInfo patient, HiXObjectReference accession = null)
        {
            ICameraService cameraService = ServiceLocator.Default.GetService<ICameraService>();
            INavigationService navService = ServiceLocator.Default.GetService<INavigationService>();

            if (!await cameraService.IsCameraAvailableAsync())
            {
                // A camera action is requested even in the no-camera branch, so the import view
                // still receives an action. The accession is not passed on this path.
                IMobileAction action = await ActionLink.ExecuteAsync<IMobileAction>("MultimediaAction/GetSingleOrSelectedAction", new object[] { ActionType.CAMERA_ACTION.ToString() });

                if (action == null)
                {
                    return new ActionResult<string>(string.Empty);
                }
                return new ActionResult<string>(await ActionLink.ExecuteAsync<string>("Multimedia/GetImportImageFromDevice", new object[] { patient, action }));
            }

            // Permission is requested only after availability is confirmed. A refusal falls
            // through to the empty result at the end of the method.
            if (await cameraService.RequestCameraPermissionAsync())
            {
                IMobileAction action = await ActionLink.ExecuteAsync<IMobileAction>("MultimediaAction/GetSingleOrSelectedAction", new object[] { ActionType.CAMERA_ACTION.ToString() });

                if (action == null)
                {
                    return new ActionResult<string>(string.Empty);
                }

                // Only failures from the photo flow are caught, not those from selecting the
                // action. They are shown in an alert titled from the Multimedia resources with the
                // exception message, after which the method returns an empty string.
                try
                {
                    // The null in the third slot means TakePhoto starts the photo modal without
                    // existing draft documents.
                    return new ActionResult<string>(await ActionLink.ExecuteAsync<string>("Multimedia/TakePhoto", new object[] { patient, action, null, accession }));
                }
                catch (Exception ex)
                {
                    await navService.DisplayAlertAsync(ResourceService.GetResource("Multimedia", "TakePhoto"), ex.Message);
                }
            }

            return new ActionResult<string>(string.Empty);
        }

        public ViewResult GetDicomImagesView(IPatientInfo patient, IMultimediaDocument serie, IMultimediaDocument metaData = null)
        {
            return new ViewResult<IDicomImagesView>(() => new DicomImagesViewModel(patient, serie, metaData));
        }

        public ShowViewResult GetDicomImages(IPatientInfo patient, IMultimediaDocument serie, IMultimediaDocument metaData = null)
        {
            return new ShowViewResult(Name + "/GetDicomImagesView", new object[] { patient, serie, metaData });
        }

        /// <summary>
        /// Color here is System.Drawing.Color and is handed straight through to the view model.
        /// </summary>
        public ViewResult GetSingleImageZoomScrollView(HiXImageValue imageValue, Color backgroundColor)
        {
            return new ViewResult<ISingleImageZoomScrollView>(() => new SingleImageZoomScrollViewModel(imageValue, backgroundColor));
        }

        public ShowViewResult GetSingleImageZoomScroll(HiXImageValue imageValue, Color backgroundColor)
        {
            return new ShowViewResult(Name + "/GetSingleImageZoomScrollView", new object[] { imageValue, backgroundColor });
        }

        public ViewResult GetMetaDataDocumentView(IMultimediaDocument document, IPatientInfo patient, Color backgroundColor)
        {
            return new ViewResult<IMetaDataDocumentView>(() => new MetaDataDocumentViewModel(document, patient, backgroundColor));
        }

        public ShowViewResult GetMetaDataDocument(IMultimediaDocument document, IPatientInfo patient, Color backgroundColor)
        {
            return new ShowViewResult(Name + "/GetMetaDataDocumentView", new object[] { document, patient, backgroundColor});
        }

        public ViewResult GetDicomImageCollectionRegionView(IPatientInfo patient, IMultimediaDocument serie)
        {
            return new ViewResult<IDicomImageCollectionRegionView>(() => new DicomImageCollectionRegionViewModel(patient, serie));
        }

        public ViewResult GetSingleDicomImageView(IPatientInfo patient, IMultimediaDocument metaData, HiXImageValue imageValue, Color backgroundColor)
        {
            return new ViewResult<ISingleDicomImageView>(() => new SingleDicomImageViewModel(patient, metaData, imageValue, backgroundColor));
        }

        public ShowViewResult GetSingleDicomImage(IPatientInfo patient, IMultimediaDocument metaData, HiXImageValue imageValue, Color backgroundColor)
        {
            return new ShowViewResult(Name + "/GetSingleDicomImageView", new object[] { patient, metaData, imageValue, backgroundColor });
        }

        public ViewResult GetImportImageFromDeviceView(IPatientInfo patient, IMobileAction mobileAction)
        {
            return new ViewResult<IImportImageFromDeviceView>(() => new ImportImageFromDeviceViewModel(patient, mobileAction));
        }

        public ShowViewResult<string> GetImportImageFromDevice(IPatientInfo patient, IMobileAction mobileAction)
        {
            // Unlike the other modal entries in this controller, this one sets PopModalOnCommit to
            // false. TakeWoundPhotoAsync reaches it by name when no camera is available.
            return new ShowViewResult<string>(Name + "/GetImportImageFromDeviceView", new object[] { patient, mobileAction })
            {
                PopModalOnCommit = false
            };
        }

        /// <summary>
        /// Named Show rather than Get, but it follows the same pattern, routing to GetEcgView with
        /// document and patient in that order.
        /// </summary>
        public ShowViewResult ShowEcg(IMultimediaDocument document, IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/GetEcgView", new object[] { document, patient });
        }

        public ViewResult GetEcgView(IMultimediaDocument document, IPatientInfo patient)
        {
            return new ViewResult<IEcgView>(() => new EcgViewModel(document, patient));
        }

        public ViewResult GetEcgWithMeasurementsView(IMultimediaDocument document, IMultimediaBestand imageFile, IPatientInfo patient)
        {
            return new ViewResult<IEcgWithMeasurementsView>(() => new EcgWithMeasurementsViewModel(document, imageFile, patient));
        }

        [ActionText("Multimedia/SignatureRegionViewTitle")]
        public async Task<ActionResult<HiXObjectReference>> GetSignatureAsync(HiXObjectReference drawingControlConfig = null, string annotationXml = null)
        {
            // Runs the GetSignature entry by name and wraps the reference it yields without
            // further checks.
            HiXObjectReference result = await ActionLink.ExecuteAsync<HiXObjectReference>($"{Name}/GetSignature", new object[] { drawingControlConfig, annotationXml });
            return new ActionResult<HiXObjectReference>(result);
        }

        public ViewResult GetSignatureView(HiXObjectReference drawingControlConfig = null, string annotationXml = null)
        {
            // The signature view model is always built with the same fixed literal arguments after
            // the caller's configuration and annotation XML, so callers cannot override them
            // through this controller.
            return new ViewResult<ISignatureRegionView>(() => new SignatureViewModel(drawingControlConfig, annotationXml, "#FF000000", 5f));
        }

        public ShowViewResult<HiXObjectReference> GetSignature(HiXObjectReference drawingControlConfig = null, string annotationXml = null)
        {
            // Modal and animated. The result type HiXObjectReference is what GetSignatureAsync
            // awaits, so the two must stay in step.
            return new ShowViewResult<HiXObjectReference>(Name + "/GetSignatureView", new object[] { drawingControlConfig, annotationXml })
            {
                Mode = ShowViewMode.Modal,
                IsAnimated = true
            };
        }
    }
}
