using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ViewModels;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Modules.Multimedia.Controllers
{
    public class MultimediaPassportPhotoController : ActionController
    {
        #region Properties
        private string _multimediaControllerName = "Multimedia";
        private string _multimediaActionControllerName = "MultimediaAction";
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        #endregion

        /// <summary>
        /// Method that returns a passport photo view
        /// </summary>
        /// <returns>A passport photo view.</returns>
        public ViewResult ShowTakePassportPhotoView()
        {
            return new ViewResult<ITakePassportPhotoView>(new Func<ViewModel>(() => new TakePassportPhotoViewModel(null)));
        }

        /// <summary>
        /// Controller action link for taking pictures.
        /// </summary>
        /// <returns>Returns an action to be displayed in the GUI</returns>
        public ShowViewResult<IEnumerable<IDraftDocument>> ShowTakePassportPhoto()
        {
            return new ShowViewResult<IEnumerable<IDraftDocument>>($"{Name}/{nameof(ShowTakePassportPhotoView)}") { IsAnimated = true, Mode = ShowViewMode.Cover };
        }

        /// <summary>
        /// Controller action link to take a passportphoto
        /// </summary>
        /// <param name="patient">patientinformation for the image</param>
        /// <param name="mobileAction">MobileAction for the image</param>
        /// <returns>Returns an action to be displayed in the GUI</returns>
        public async Task<ActionResult<byte[]>> TakePassportPhoto(IPatientInfo patient, IMobileAction mobileAction)
        {
            // Shows the cover view and waits for the collection it yields; later steps run only
            // after that view returns its images.
            ObservableCollection<IDraftDocument> existingImages = await ActionLink.ExecuteAsync<ObservableCollection<IDraftDocument>>($@"{Name}/ShowTakePassportPhoto");

            // An empty collection, or none when the view is cancelled, means nothing was taken, so
            // the camera step is skipped and an empty array is returned.
            if (existingImages?.Count > 0)
            {
                return new ActionResult<byte[]>(await ActionLink.ExecuteAsync<byte[]>($"{_multimediaControllerName}/GetPassportPhotoCamera", patient, mobileAction, existingImages));
            }

            // Empty array rather than null, so callers can test Length.
            return new ActionResult<byte[]>(new byte[] { });
        }

        /// <summary>
        /// Controller actionlink, asks GUI layer to let user take a passport photo.
        /// </summary>
        /// <param name="patient">The patient to take photo for. Used by GUI to show banner</param>
        /// <returns>Result of action taking photo.</returns>
        [ActionText("Multimedia/PatientPhoto")]
        [ActionImage("{86D831A4-E58B-4658-AA71-7F1A6EEECED8}")]
        public async Task<ActionResult<byte[]>> TakePassportPhotoAsync(IPatientInfo patient)
        {
            INavigationService navService = ServiceLocator.Default.GetService<INavigationService>();

            // The camera service is resolved twice, once for the availability check and once for
            // the permission request.
            if (!await ServiceLocator.Default.GetService<ICameraService>().IsCameraAvailableAsync())
            {
                // Shown with an empty title; the method then falls through to the empty result.
                await navService.DisplayAlertAsync("", ResourceService.GetResource("Camera", "Camera_Required"), null, null);
            }
            else if (await ServiceLocator.Default.GetService<ICameraService>().RequestCameraPermissionAsync())
            {
                // Only the first action configured for the passport photo type is used; with none
                // configured the method returns an empty array instead of alerting.
                IMobileAction action = await ActionLink.ExecuteAsync<IMobileAction>($"{_multimediaActionControllerName}/GetFirstOrDefaultAction", ActionType.PassportPhoto.ToString());
                if (action == null)
                {
                    return new ActionResult<byte[]>(new byte[] { });
                }
                // Only failures while taking the photo are turned into an alert; a failure while
                // looking up the action still propagates.
                try
                {
                    return new ActionResult<byte[]>(await ActionLink.ExecuteAsync<byte[]>($"{Name}/{nameof(TakePassportPhoto)}", patient, action));
                }
                catch (Exception ex)
                {
                    await navService.DisplayAlertAsync(ResourceService.GetResource("Multimedia", "TakePhoto"), ex.Message, null, null);
                }
            }
            // Reached when the camera is missing, permission is denied or taking the photo failed;
            // callers always get an empty array, never null.
            return new ActionResult<byte[]>(new byte[] { });
        }
    }
}
