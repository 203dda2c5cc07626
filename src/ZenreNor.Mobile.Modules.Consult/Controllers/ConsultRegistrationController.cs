/*
 * Drives the consult registration flow from action to view. Adding checks availability, starts a
 * task that creates a registration on the server and hands that pending task, not its result, to
 * the show action, which pushes a view whose view model receives the task. Editing does the same
 * with a task that first tries to open an editable draft of an existing registration and otherwise
 * fetches the stored one. Creation picks one of three server calls from the user's default access
 * right, the access-level permission and whether an active patient sub dossier exists. Repository
 * and data holder are shared through their Instance singletons.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.Mobile.Modules.Consult.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Consult.Controllers
{
    /// <summary>
    /// Controller for the consult registrations
    /// </summary>
    internal sealed class ConsultRegistrationController : ActionController
    {
        /// <summary>
        /// Each read of these properties asks the service locator again; the controller keeps no
        /// reference.
        /// </summary>
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Adds a consult registration with an optional PatientSubDossier.
        /// </summary>
        /// <param name="accessLevelId">The access level identifier.</param>
        /// <returns> The result of showing the <see cref="IConsultRegistrationView"/> view.</returns>
        [ActionImage("{88270159-4456-4E68-95AD-FB94A7A25757}")]
        public async Task<VoidActionResult> AddConsultRegistration(
            HiXObjectReference accessLevelId)
        {
            // Runs before the data holder check below so that the availability flag reflects the
            // freshly loaded state.
            await ConsultRegistrationRepository.Instance.InitializeConsultRegistrationAvailabilityAsync();
            if (!ConsultRegistrationDataHolder.Instance.IsConsultRegistrationWithDossierAvailable)
            {
                // When registration with a dossier is unavailable, the user only sees an alert; no
                // registration is created and no view is shown.
                await DisplayAlertMessageAsync(ResourceService.GetResource("Consult", "ConsultRegistrationNotAvailableError"));
                return new VoidActionResult();
            }
            // Calling the async method starts creation without awaiting it, so the pending task
            // travels as an action argument and the view can open while creation still runs.
            var consultRegistrationTask = CreateNewConsultRegistrationAsync(accessLevelId);
            // The route names this controller's ShowConsultRegistrationView action, which receives
            // the task as its argument.
            await ActionLink.ExecuteAsync("ConsultRegistration/ShowConsultRegistrationView", consultRegistrationTask);
            return new VoidActionResult();
        }

        /// <summary>
        /// Edit or shows the consult registration.
        /// </summary>
        /// <param name="consultRegistrationId">The consult registration identifier.</param>
        /// <returns> The result of showing the <see cref="IConsultRegistrationView"/> view.</returns>
        public async Task<VoidActionResult> EditOrShowConsultRegistration(
            HiXObjectReference consultRegistrationId)
        {
            // As when adding, the lookup task is passed unawaited to the show action.
            var consultRegistrationTask = GetConsultRegistration(consultRegistrationId);
            await ActionLink.ExecuteAsync("ConsultRegistration/ShowConsultRegistrationView", consultRegistrationTask);
            return new VoidActionResult();
        }

        /// <summary>
        /// First asks the server to create a draft from the existing registration; only a
        /// CreatedNew status with an object is wrapped in a ConsultRegistration marked as editing.
        /// Any other outcome, including a null result, falls through to fetching the stored
        /// registration, and null is returned when that also yields nothing.
        /// </summary>
        private async Task<IConsultRegistration> GetConsultRegistration(HiXObjectReference consultRegistrationId)
        {
            var addConsultRegistrationResult =
                (await ConsultRegistrationRepository.Instance.AddDraftConsultRegistrationByExistingRegistrationServiceCaller(consultRegistrationId).ExecuteAsync()).Result;
            if (addConsultRegistrationResult?.Status == RegistrationEditStatus.CreatedNew &&
                addConsultRegistrationResult.Object != null)
            {
                var consultRegistration = new ConsultRegistration(addConsultRegistrationResult.Object)
                { IsEditing = true };
                // A draft counts as having a sub dossier when any context object's class id equals
                // the patient sub dossier class; a null context object counts as no match.
                consultRegistration.IsSubDossierAvailable = consultRegistration.ContextObjects.Any(contextObject =>
                    contextObject.ContextObject?.ObjectId.ClassId == Constants.ClassIds.PatientSubDossier);
                return consultRegistration;
            }
            // The stored registration is returned without setting IsEditing or
            // IsSubDossierAvailable here.
            var getExistingRegistrationResult = await ConsultRegistrationRepository.Instance.GetRegistrationServiceCaller(consultRegistrationId).ExecuteAsync();
            if (getExistingRegistrationResult?.Result != null)
            {
                return getExistingRegistrationResult.Result;
            }
            return null;
        }

        /// <summary>
        /// Fetches the active sub dossier and then the template, chooses the add call from them,
        /// and returns null when no call applies, the call did not execute or it gave no
        /// registration. A missing sub dossier or template is passed on as a null id.
        /// </summary>
        private async Task<IConsultRegistration> CreateNewConsultRegistrationAsync(
            HiXObjectReference accessLevelId)
        {
            var patientSubDossier = await GetPatientSubDossierAsync();
            var consultRegistrationTemplate = await GetConsultRegistrationTemplateAsync();
            var addRegistrationServiceCaller = DetermineAddRegistrationServiceCaller(consultRegistrationTemplate?.ObjectId, patientSubDossier?.ObjectId, accessLevelId);
            if (addRegistrationServiceCaller == null)
            {
                return null;
            }
            var registrationResult = await addRegistrationServiceCaller.ExecuteAsync();

            if (!registrationResult.DidExecute || registrationResult.Result == null)
            {
                return null;
            }

            // The flag follows whether an active sub dossier was found, not which add call was
            // chosen.
            registrationResult.Result.IsSubDossierAvailable = patientSubDossier != null;
            return registrationResult.Result;
        }

        private async Task<IObjectModel> GetPatientSubDossierAsync()
        {
            // Asks the work setting module through an action link for its single active patient
            // sub dossier; a null result, a null dossier or a result flagged with an error all
            // count as no sub dossier.
            IPatientSubDossierResult patientSubDossierResult =
                 await ActionLink.ExecuteAsync<IPatientSubDossierResult>("Worksetting/GetSingleActivePatientSubDossier");

            if (patientSubDossierResult?.PatientSubDossier == null || patientSubDossierResult.HasError)
            {
                return null;
            }

            return patientSubDossierResult.PatientSubDossier;
        }

        private async Task<IObjectModel> GetConsultRegistrationTemplateAsync()
        {
            // Returns the template object, or null when the call gives no result.
            var templateResult = await ConsultRegistrationRepository.Instance.GetConsultRegistrationTemplateServiceCaller().ExecuteAsync();

            if (templateResult.Result == null)
            {
                return null;
            }

            return templateResult.Result;
        }

        /// <summary>
        /// Chooses the add call by fixed priority: without the default access right it returns
        /// null, so nothing is created; access-level permission wins next and passes all ids;
        /// otherwise an existing sub dossier selects the dossier call, and the plain call comes
        /// last. For example, with the access right, no access-level permission and a sub dossier
        /// id, the dossier call is used and accessLevelId is not passed on.
        /// </summary>
        private IServiceCaller<IConsultRegistration> DetermineAddRegistrationServiceCaller(HiXObjectReference consultTemplateId, HiXObjectReference patientSubDossierId, HiXObjectReference accessLevelId)
        {
            // The objects provider id is looked up from the system repository on every call.
            var providerId = RepositoryService.GetRepository<ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories.ISystemRepository>().GetObjectsProviderId();
            // A void template reference becomes null, so the add calls receive no template rather
            // than a void one.
            consultTemplateId = consultTemplateId?.IsVoid == true ? null : consultTemplateId;
            var hasSubDossier = patientSubDossierId == null ? false : true;

            var consultRegistrationDataHolder = ConsultRegistrationDataHolder.Instance;
            if (!consultRegistrationDataHolder.UserHasDefaultConsultAccessRight)
            {
                return null;
            }
            else if (consultRegistrationDataHolder.CanAddConsultRegistrationForAccessLevel)
            {
                return ConsultRegistrationRepository.Instance.GetAddConsultRegistrationForAccessLevelServiceCaller(providerId, accessLevelId, consultTemplateId, patientSubDossierId);
            }
            else if (hasSubDossier)
            {
                return ConsultRegistrationRepository.Instance.GetAddRegistrationWithDossierServiceCaller(providerId, patientSubDossierId, consultTemplateId);
            }
            else
            {
                return ConsultRegistrationRepository.Instance.GetAddRegistrationServiceCaller(providerId, consultTemplateId);
            }
        }

        /// <summary>
        /// Gets the <see cref="IConsultRegistrationView"/> view.
        /// </summary>
        public ViewResult GetConsultRegistrationView(Task<IConsultRegistration> getConsultRegistrationTask)
        {
            // The factory builds the view model with the task as given, which may still be
            // running.
            return new ViewResult<IConsultRegistrationView>(() => new ConsultRegistrationViewModel(getConsultRegistrationTask));
        }

        /// <summary>
        /// Shows the <see cref="IConsultRegistrationView"/> view.
        /// </summary>
        /// <param name="getConsultRegistrationTask">The task to get the registration.</param>
        /// <returns> A <see cref="ShowViewResult"/> instance. </returns>
        public ShowViewResult ShowConsultRegistrationView(Task<IConsultRegistration> getConsultRegistrationTask)
        {
            // Routes to GetConsultRegistrationView with the same task and pushes the view onto the
            // navigation stack.
            return new ShowViewResult(Name + "/GetConsultRegistrationView", getConsultRegistrationTask) { Mode = ShowViewMode.Push };
        }

        /// <summary>
        /// Gets the <see cref="IConsultRegistrationSettingsView"/> view.
        /// </summary>
        /// <param name="registration">The registration.</param>
        /// <returns>The view model.</returns>
        public ViewResult GetConsultRegistrationSettingsView(ConsultRegistration registration, bool showRequiredFieldErrors = false)
        {
            return new ViewResult<IConsultRegistrationSettingsView>(() => new ConsultRegistrationSettingsViewModel(registration, showRequiredFieldErrors));
        }

        /// <summary>
        /// Shows the <see cref="IConsultRegistrationSettingsView"/> view.
        /// </summary>
        /// <param name="registration">The registration.</param>
        /// <returns> A <see cref="ShowViewResult{TResult}"/> instance. </returns>
        public ShowViewResult<ConsultRegistrationSettingsResult> ShowConsultRegistrationSettingsView(ConsultRegistration registration, bool showRequiredFieldErrors = false)
        {
            // Pushes the settings view, forwarding the registration and the error flag to
            // GetConsultRegistrationSettingsView; the result is typed as
            // ConsultRegistrationSettingsResult.
            return new ShowViewResult<ConsultRegistrationSettingsResult>(Name + "/GetConsultRegistrationSettingsView", registration, showRequiredFieldErrors) { Mode = ShowViewMode.Push };
        }

        private async Task DisplayAlertMessageAsync(string alertMessage)
        {

            var errorTitle = ResourceService.GetResource("Consult", "CannotStartConsultRegistrationErrorMessageTitle");
            // The title comes from the Consult resources and the message from the caller; both
            // button arguments are passed as null.
            await NavigationService.DisplayAlertAsync(errorTitle, alertMessage, null, null);
        }
    }
}
