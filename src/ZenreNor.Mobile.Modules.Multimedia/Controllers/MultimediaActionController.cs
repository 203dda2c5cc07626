using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using ZenreNor.Mobile.Modules.Multimedia.ViewModels;
using ZenreNor.PlatformServices.Extensions;

namespace ZenreNor.Mobile.Modules.Multimedia.Controllers
{
    /// <summary>
    /// Finds the multimedia actions for each kind (document photo, passport photo, audio) and keeps
    /// one cached list per kind. The caches are plain fields with no locking.
    /// </summary>
    internal sealed class MultimediaActionController : ActionController
    {
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Gets the mobile action(s) and shows them in the selection view if multiple exists.
        /// </summary>
        /// <param name="preferredActionTypeCode">
        /// Specifies the prefered action type to perform,
        /// when null or not found in the action types the user receives a selection of multimedia action types.
        /// </param>
        /// <returns>The selected mobile action.</returns>
        public async Task<ActionResult<IMobileAction>> GetSingleOrSelectedAction(string preferredActionTypeCode)
        {
            // Calls are routed by "Name/method" strings. nameof keeps the route in step with a
            // renamed method.
            IEnumerable<IMobileAction> actions = await ActionLink.ExecuteAsync<IEnumerable<IMobileAction>>(Name + "/" + nameof(GetMultimediaAction), new object[] { preferredActionTypeCode });

            // A null or unknown code gives no list, so every multimedia action is offered.
            if (actions == null)
            {
                actions = (await GetPhotoAction()).Concat(await GetPassportPhotoAction()).Concat(await GetRecordAudioAction()).ToList();
            }

            // Exactly one action is returned directly. Zero or several go to the selection view.
            if (actions.Count() == 1)
            {
                return new ActionResult<IMobileAction>(actions.First());
            }
                
            // The user's choice from the modal view becomes the result.
            IMobileAction action = await ActionLink.ExecuteAsync<IMobileAction>(Name + "/" + nameof(ShowMultimediaActionCollection), new object[] { actions });

            return new ActionResult<IMobileAction>(action);
        }

        /// <summary>
        /// Gets the first mobile action if there is exactly one.
        /// </summary>
        /// <param name="preferredActionTypeCode">Required action type code.</param>
        /// <returns>Action of the required type if found, otherwise null.</returns>
        public async Task<ActionResult<IMobileAction>> GetFirstOrDefaultAction(string preferredActionTypeCode)
        {
            // Try to parse preferred action type to the enum
            ActionType actionType = default;
            // Enum.TryParse is case-sensitive here and also accepts numeric strings. A null or
            // unknown code gives a null result instead of throwing.
            if (Enum.TryParse(preferredActionTypeCode, out actionType))
            {
                IEnumerable<IMobileAction> actions = await GetMobileActions(actionType);

                // Only return the action when there is one action
                if (actions.Count(ma => ma.ActionType.Code.Equals(actionType.ToString())) == 1)
	            {
                    return new ActionResult<IMobileAction>(actions.First());
	            }
            }

            return new ActionResult<IMobileAction>(null);
        }

        /// <summary>
        /// Gets the multimedia action(s).
        /// </summary>
        /// <param name="preferredActionTypeCode">
        /// Specifies the prefered action type to perform,
        /// when null or not found in the action types the user receives a selection of multimedia action types.
        /// </param>
        /// <returns>List of mobile action(s).</returns>
        public async Task<ActionResult<IEnumerable<IMobileAction>>> GetMultimediaAction(string preferredActionTypeCode)
        {
            // Try to parse preferred action type to the enum
            ActionType actionType = default;
            // A null or unknown code returns a null list rather than an empty one.
            if (Enum.TryParse(preferredActionTypeCode, out actionType))
            {
                return new ActionResult<IEnumerable<IMobileAction>>(await GetMobileActions(actionType));
            }

            return new ActionResult<IEnumerable<IMobileAction>>(null);
        }

        /// <summary>
        /// Gets the select action view.
        /// </summary>
        /// <param name="mobileActions">The mobile actions.</param>
        /// <returns>The view.</returns>
        public ViewResult GetSelectActionView(IEnumerable<IMobileAction> mobileActions)
        {
            return new ViewResult<IMobileActionsView>(() => new MobileActionsViewModel(DataProvider.CreateWithRetrievedStatus(mobileActions)));
        }

        /// <summary>
        /// Shows the multimedia action selection.
        /// </summary>
        /// <param name="mobileActions">The mobile actions.</param>
        /// <returns>The action</returns>
        public ShowViewResult<IMobileAction> ShowMultimediaActionCollection(IEnumerable<IMobileAction> mobileActions)
        {
            // Shown modally, so the caller waits until the user picks an action.
            return new ShowViewResult<IMobileAction>(Name + "/" + nameof(GetSelectActionView), new object[] { mobileActions }) { Mode = ShowViewMode.Modal };
        }

        /// <summary>
        /// Determines whether a photo can be taken.
        /// </summary>
        /// <param name="actionType">The action type <see cref="ActionType"/>.</param>
        /// <returns>True of false when at least one multimedia action of the provider action type exists.</returns>
        public async Task<ActionResult<bool>> CanTakePhoto(ActionType actionType)
        {
            ICameraService cameraService = ServiceLocator.Default.GetService<ICameraService>();
            bool isCamAvailable = await cameraService.IsCameraAvailableAsync();

            IFilePickerService filePickerService = ServiceLocator.Default.GetOptionalService<IFilePickerService>();

            // Returns false only when there is no camera and no file picker is registered. Either
            // one alone is enough to go on and check the actions.
            if (!isCamAvailable && filePickerService == null)
            {
                return new ActionResult<bool>(false);
            }

            IEnumerable<IMobileAction> mobileActions = await GetMobileActions(actionType);

            if (actionType == ActionType.PASF)
            {
                // A passport photo counts only when exactly one PASF action exists and it has a
                // category. Two or more give false, even though each could be picked.
                return new ActionResult<bool>(mobileActions != null && mobileActions.Count() == 1 && mobileActions.First().Config.Category != null);
            }

            return new ActionResult<bool>(mobileActions != null ? mobileActions.Count() > 0 : false);
        }

        /// <summary>
        /// Determines whether [has action of type] [the specified action type].
        /// </summary>
        /// <param name="actionType">Type of the action.</param>
        /// <returns>True or false when at least one multimedia action of the provider action type exists.</returns>
        public async Task<ActionResult<bool>> HasActionOfType(ActionType actionType)
        {
            // The list from GetMobileActions is never null, so Any() is enough here.
            return new ActionResult<bool>((await GetMobileActions(actionType)).Any());
        }

        private async Task<IEnumerable<IMobileAction>> GetMobileActions(ActionType actionType)
        {
            switch (actionType)
            {
                case ActionType.PASF:
                    return await GetPassportPhotoAction();
                case ActionType.ARPA:
                    return await GetRecordAudioAction();
                default:
                    // Every other ActionType, including ones added later, falls back to the
                    // document photo actions ("DOCF").
                    return await GetPhotoAction();
            }
        }

        private IEnumerable<IMobileAction> _mobileActionsPassportPhoto;

        private async Task<IEnumerable<IMobileAction>> GetPassportPhotoAction()
        {
            // Same rule as the other caches: an empty result is not cached and is fetched again
            // next time.
            if (_mobileActionsPassportPhoto == null || _mobileActionsPassportPhoto.Count() == 0)
            {
                _mobileActionsPassportPhoto = await GetMobileActions("PASF");
            }

            return _mobileActionsPassportPhoto;
        }

        private IEnumerable<IMobileAction> _mobileActionsTakePhoto;

        private async Task<IEnumerable<IMobileAction>> GetPhotoAction()
        {
            // Same rule as the other caches: an empty result is not cached and is fetched again
            // next time.
            if (_mobileActionsTakePhoto == null || _mobileActionsTakePhoto.Count() == 0)
            {
                _mobileActionsTakePhoto = await GetMobileActions("DOCF");
            }

            return _mobileActionsTakePhoto;
        }

        private IEnumerable<IMobileAction> _mobileActionsRecordAudio;

        private async Task<IEnumerable<IMobileAction>> GetRecordAudioAction()
        {
            // Only a non-empty result is cached. An empty list is fetched again on every call, so
            // audio actions added later are still found.
            if (_mobileActionsRecordAudio == null || _mobileActionsRecordAudio.Count() == 0)
            {
                _mobileActionsRecordAudio = await GetMobileActions("ARPA");
            }

            return _mobileActionsRecordAudio;
        }

        private async Task<IEnumerable<IMobileAction>> GetMobileActions(string actionType)
        {
            var caller = RepositoryService.GetRepository<IMobileActionRepository>().ActionServiceCaller(actionType);
            var result = await caller.ExecuteAsync();
            // Keep only actions whose Config and Config.Category both exist and have a non-void
            // ObjectId. A null response becomes an empty list, so callers never get null. ToList
            // fixes the result, so the cached Count() checks below do not rerun the query.
            return result?.Result?.Where(m => m.Config != null && !m.Config.ObjectId.IsNullOrVoid() && m.Config.Category != null && !m.Config.Category.ObjectId.IsNullOrVoid()).ToList() ?? new List<IMobileAction>();
        }
    }
}
