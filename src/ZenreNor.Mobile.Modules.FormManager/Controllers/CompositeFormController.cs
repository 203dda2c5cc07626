/*
 * Turns each composite form known to the server into a dynamic start action and runs that action
 * when it is chosen. GetDynamicActionsAsync lists the forms and builds one action per form, and
 * GetDynamicActionByNameAsync rebuilds a single action from its name. Both build the action in
 * GetDynamicStartCompositeFormAction. When the action runs, ExecuteStartCompositeFormAsync takes
 * the form id back out of the action name, loads and runs the form, and reaches one of the
 * view-result methods through ActionLink by the route Name + "/<method name>".
 * FormatCompositeFormActionName and ParseActionLinkName must keep the same "<prefix>_<id>" scheme,
 * or the actions can no longer be found again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.Mobile.Modules.FormManager.Publics.Repositories;
using ZenreNor.Mobile.Modules.FormManager.Publics.Views;
using ZenreNor.Mobile.Modules.FormManager.Resources;
using ZenreNor.Mobile.Modules.FormManager.Utilities;
using ZenreNor.Mobile.Modules.FormManager.ViewModels;

namespace ZenreNor.Mobile.Modules.FormManager.Controllers
{
    /// <summary>
    /// Specific controller for managing the composite form actions.
    /// </summary>
    public class CompositeFormController : ActionController
    {
        /// <summary>
        /// A prefix for all name strings given to the dynamic <see cref="MacAction"/>s which are created in this controller when <see cref="GetDynamicActionsAsync"/> is called.
        /// </summary>
        public static readonly string DynamicActionNamePrefixStartCompositeForm = "StartCompositeForm";

        /// <summary>
        /// Resolved from the service locator on every access and never cached, as are the other
        /// services below.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        private IPatientAuthorizationService PatientAuthorizationService => ServiceLocator.Default.GetService<IPatientAuthorizationService>();

        /// <summary>
        /// The repository comes through RepositoryService on each use.
        /// </summary>
        private ICompositeFormRepository CompositeFormRepository => RepositoryService.GetRepository<ICompositeFormRepository>();

        /// <summary>
        /// Method to create an information view result.
        /// </summary>
        /// <param name="title">The title of the information view.</param>
        /// <param name="information">The information to show.</param>
        public ViewResult InformationView(string title, string information)
        {
            // The view model is given as a factory that captures title and information;
            // ExecuteStartCompositeFormAsync reaches this method by the route Name +
            // "/InformationView".
            return new ViewResult<IInformationView>(() => new InformationViewModel(title, information));
        }

        /// <summary>
        /// Method to create a composite form view result.
        /// </summary>
        /// <param name="compositeFormExecuter">The composite form executer that handles a composite form.</param>
        public ViewResult CompositeFormViewerView(CompositeFormExecuter compositeFormExecuter)
        {
            // Route target for forms whose PatientFocused flag is false.
            return new ViewResult<ICompositeFormViewerView>(() => new CompositeFormViewerViewModel(compositeFormExecuter));
        }

        /// <summary>
        /// Method to create a composite form patient viewer view result.
        /// </summary>
        /// <param name="compositeFormExecuter">The composite form executer that handles a composite form.</param>
        /// <param name="patient">The patient context of the composite form.</param>
        public ViewResult CompositeFormViewerPatientView(CompositeFormExecuter compositeFormExecuter, IPatientInfo patient)
        {
            // Uses the same view interface as CompositeFormViewerView, but a view model that also
            // carries the patient.
            return new ViewResult<ICompositeFormViewerView>(() => new CompositeFormViewerPatientViewModel(compositeFormExecuter, patient));
        }

        /// <summary>
        /// An action handler method to start a composite form.
        /// </summary>
        /// <param name="context">Context in which the action is executed.</param>
        public async Task<IActionResult> ExecuteStartCompositeFormAsync(IActionExecutingContext context)
        {
            // Item2 of the parsed name is the form id, so "StartCompositeForm_123" gives "123"; a
            // name with no underscore gives null here.
            string actionId = ParseActionLinkName(context.Action.Name).Item2;
            // Loads the full form through GetCompositeForm, not the lighter dynamic-action data
            // that GetDynamicActionByNameAsync uses.
            var compositeForm = (await CompositeFormRepository.GetCompositeForm(new PlatformServices.Shared.Protocol.HiXObjectReference("FORMBASE_COMPFORM", actionId)).ExecuteAsync()).Result;
            // A failed read (the server cannot be reached) gives no form; the information view says so.
            if (compositeForm == null)
                return new ActionResult<IViewViewModelPair>(await ActionLink.ExecuteAsync<IViewViewModelPair>(Name + "/InformationView", context.Action.Text, ResourceService.GetResource("Errors", "ConnectionError")));

            // The executer is built with null as its second argument.
            var compositeFormExecuter = new CompositeFormExecuter(compositeForm, null);
            // Initialisation from the action context is awaited before ExecuteAllAsync, so the
            // executer is fully prepared before a view receives it.
            await compositeFormExecuter.InitCompositeFormDataAsync(context);
            await compositeFormExecuter.ExecuteAllAsync();

            if (compositeForm.PatientFocused)
            {
                // The patient comes from the authorization service at the moment the action runs.
                IPatientInfo patient = PatientAuthorizationService.Patient;
                return new ActionResult<IViewViewModelPair>(await ActionLink.ExecuteAsync<IViewViewModelPair>(Name + "/CompositeFormViewerPatientView", compositeFormExecuter, patient));
            }

            return new ActionResult<IViewViewModelPair>(await ActionLink.ExecuteAsync<IViewViewModelPair>(Name + "/CompositeFormViewerView", compositeFormExecuter));
        }

        /// <summary>
        /// Splits on '_' and keeps only the first two parts, with null for any part that is
        /// missing; "A_B_C" gives ("A", "B"), and "A" gives ("A", null).
        /// </summary>
        internal static (string, string) ParseActionLinkName(string name)
        {
            string[] splissedName = name.Split('_');
            string nameType = splissedName.ElementAtOrDefault(0);
            string nameValue = splissedName.ElementAtOrDefault(1);

            return (nameType, nameValue);
        }

        /// <summary>
        /// Invariant culture keeps the name independent of device locale; a form with id "42" gives
        /// "StartCompositeForm_42", which ParseActionLinkName splits back apart.
        /// </summary>
        internal static string FormatCompositeFormActionName(ICompositeForm compositeForm)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}", DynamicActionNamePrefixStartCompositeForm, compositeForm.CompositeFormId);
        }

        /// <inheritdoc/>
        protected internal override async Task<IEnumerable<MacAction>> GetDynamicActionsAsync()
        {
            // One action is built for each form the list call returns; unlike
            // GetDynamicActionByNameAsync, no Deprecated check is made here.
            var actions = new Collection<MacAction>();

            foreach (ICompositeForm compositeForm in (await CompositeFormRepository.GetCompositeForms().ExecuteAsync()).Result)
            {
                actions.Add(GetDynamicStartCompositeFormAction(compositeForm));
            }

            return actions;
        }

        /// <inheritdoc/>
        protected internal override async Task<MacAction> GetDynamicActionByNameAsync(string actionName)
        {
            (string nameType, string nameValue) = ParseActionLinkName(actionName);

            // Prefix matching ignores case, so "startcompositeform_42" is also accepted.
            if (nameType.Equals(DynamicActionNamePrefixStartCompositeForm, StringComparison.OrdinalIgnoreCase))
            {
                var compositeForm = (await CompositeFormRepository.GetCompositeFormDynamicActionData(new PlatformServices.Shared.Protocol.HiXObjectReference("FORMBASE_COMPFORM", nameValue)).ExecuteAsync()).Result;
                // A missing or deprecated form yields no action.
                if (compositeForm is not null && !compositeForm.Deprecated)
                {
                    return GetDynamicStartCompositeFormAction(compositeForm);
                }
            }

            // Names with any other prefix also resolve to null.
            return null;
        }

        private MacAction GetDynamicStartCompositeFormAction(ICompositeForm compositeForm)
        {
            string actionName = FormatCompositeFormActionName(compositeForm);
            string folder = ResourceService.GetResource("FormManager", "FM_FOLDERDESCRIPTION_FORMS");
            // Gives the folder path "<forms folder>/<category description>", or only the forms
            // folder when the form has no category.
            string subFolder = compositeForm.Category is not null ? "/" + compositeForm.Category.Description : "";
            // Uses Description when MobileTitle is null or empty.
            string actionTitle = !string.IsNullOrEmpty(compositeForm.MobileTitle) ? compositeForm.MobileTitle : compositeForm.Description;
            string actionDescription = ResourceService.GetResource("FormManager", "FM_ACTIONDESCRIPTION_STARTCOMPOSITEFORM");
            var startCompositeFormAction = CreateAsyncAction(typeof(ShowViewResult), actionName, folder + subFolder, actionTitle, ExecuteStartCompositeFormAsync);

            // The resource text is a format string whose {0} is filled with the form description.
            startCompositeFormAction.Description = string.Format(CultureInfo.CurrentCulture, actionDescription, compositeForm.Description);
            // Unpublished forms get ActionLevel.High; published ones get Normal.
            startCompositeFormAction.ActionLevel = compositeForm.IsPublished ? ActionLevel.Normal : ActionLevel.High;
            startCompositeFormAction.ImageId = new Guid("{B8CBC20A-976C-464F-8CC0-2EF69322EB8E}");
            AddDynamicActionParameters(startCompositeFormAction, compositeForm);

            return startCompositeFormAction;
        }

        private void AddDynamicActionParameters(MacAction dynamicAction, ICompositeForm compositeForm)
        {
            // Only parameters with a non-blank ClassID become action parameters; all others are
            // skipped.
            foreach (ICompositeFormParameter compositeFormParameter in compositeForm.Parameters)
            {
                if (!string.IsNullOrWhiteSpace(compositeFormParameter.ClassID))
                {
                    // The parameter's system type is derived from its FieldType.
                    ActionParameter actionParameter = dynamicAction.AddActionParameter(compositeFormParameter.Name, FormManagerUtils.GetSystemType(compositeFormParameter.FieldType));
                    actionParameter.AddBelongsToLogicClassId(compositeFormParameter.ClassID);
                    // By default a parameter is filled by context search or by the default search
                    // action.
                    actionParameter.ContextSearch = true;
                    actionParameter.UseDefaultSearchAction = true;

                    if (compositeFormParameter.IsOptional)
                    {
                        // For an optional parameter the default search is switched off, and the
                        // parameter may stay null.
                        actionParameter.UseDefaultSearchAction = false;
                        actionParameter.AllowNull = true;
                        actionParameter.DefaultValue = null;
                        actionParameter.SearchOptionalParameter = true;
                    }
                }
            }
        }
    }
}
