/*
 * Drives the patient menu screens: it picks which version of the edit view and its input regions
 * to build, and it runs the user actions that create, open, fill and change a patient menu. Most
 * actions follow the same path: a repository service call, a null check that ends in an error
 * toast, a picker or confirm dialog through ActionLink or the navigation service, and then a jump
 * to ShowPatientMenuEditView with the returned menu. Version choice happens in two ways. View
 * methods ask NutritionCompatibility in a fixed order, while Add and Update actions try a V2
 * action link before a V1 one. Menu-changing actions check ObjectState, so an unsaved menu is sent
 * as its full set of identifying fields and a saved one only by ObjectId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.DataProviders;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using PostObjectStatus = ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
    /// <summary>
    /// Actions are reached by route strings built from Name or from a controller's type name
    /// through ToControllerPrefix, so renaming a method breaks every route string that refers to
    /// it.
    /// </summary>
    public class PatientMenuController : NutritionBaseController
    {
        #region Views

        /// <summary>
        /// Returns a factory rather than a built view model, so the view model is created only when
        /// the view result runs it.
        /// </summary>
        public async Task<ViewResult> PatientMenuEditView(PatientMenu patientMenu)
        {
            // The checks go from oldest to newest: a server without preparation rounds gets V1
            // even if it also lacks menu phases, so this test has to come first.
            if (!await NutritionCompatibility.IsPreparationRoundAvailable())
            {
                return new ViewResult<IPatientMenuEditViewV1>(() => new PatientMenuEditViewModelV1(patientMenu));
            }

            // Reached only when preparation rounds are available. Example: preparation rounds
            // present but no menu phases gives the V2 view.
            if (!await NutritionCompatibility.IsMenuPhasesAvailable())
            {
                return new ViewResult<IPatientMenuEditViewV2>(() => new PatientMenuEditViewModelV2(patientMenu));
            }

            // Only the newest view model is built when the server reports both preparation rounds
            // and menu phases.
            return new ViewResult<IPatientMenuEditView>(() => new PatientMenuEditViewModel(patientMenu));
        }

        #endregion Views

        #region Navigation calls

        /// <summary>
        /// The other actions reach the edit view through this target by passing
        /// "/ShowPatientMenuEditView". It points the navigation at the PatientMenuEditView method
        /// above with the same menu.
        /// </summary>
        public ShowViewResult<PatientMenu> ShowPatientMenuEditView(PatientMenu patientMenu)
        {
            // Modal mode shows the edit view over the current screen. The awaited ActionLink
            // results in the other actions are the PatientMenu this view gives back.
            return new ShowViewResult<PatientMenu>(Name + "/PatientMenuEditView", patientMenu) { Mode = ShowViewMode.Modal };
        }

        #endregion Navigation calls

        #region Region views

        /// <summary>
        /// The two attributes list the service call definitions this region can use for adding and
        /// updating an ordered menu.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(UpdateOrderedRegularMenuServiceCallDefinition))]
        public async Task<ViewResult> PatientMenuOrderInputRegionView(PatientMenu patientMenu, PatientMenuEditViewModel parent = null)
        {
            // A server without available fixed menus always gets V1, whatever the later checks
            // would say.
            if (!await NutritionCompatibility.IsAvailableFixedMenusAvailable())
            {
                return new ViewResult<IPatientMenuOrderInputRegionViewV1>(() => new PatientMenuOrderInputRegionViewModelV1(patientMenu));
            }

            // V2 needs both features to be missing. Example: preparation rounds missing but
            // copy-from-previous-day present fails this test and moves on to the menu phases
            // check.
            if (!await NutritionCompatibility.IsPreparationRoundAvailable() &&
                !await NutritionCompatibility.IsCopyMenuFromPreviousDayAvailable())
            {
                return new ViewResult<IPatientMenuOrderInputRegionViewV2>(() => new PatientMenuOrderInputRegionViewModelV2(patientMenu));
            }

            // V3 and V2 both take only the menu, so changes that need the parent edit view model
            // only affect the newest version.
            if (!await NutritionCompatibility.IsMenuPhasesAvailable())
            {
                return new ViewResult<IPatientMenuOrderInputRegionViewV3>(() => new PatientMenuOrderInputRegionViewModelV3(patientMenu));
            }

            // The parent edit view model is passed through as given and may be null, because it is
            // an optional parameter.
            return new ViewResult<IPatientMenuOrderInputRegionView>(() => new PatientMenuOrderInputRegionViewModel(patientMenu, parent));
        }

        /// <summary>
        /// The issue region has only two versions, chosen by the menu phases check alone.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddIssuedRegularMenuServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(UpdateIssuedRegularMenuServiceCallDefinition))]
        public async Task<ViewResult> PatientMenuIssueInputRegionView(PatientMenu patientMenu, PatientMenuEditViewModel parent = null)
        {
            // Without menu phases the V1 view model is built and the parent argument is dropped.
            if (!await NutritionCompatibility.IsMenuPhasesAvailable())
            {
                return new ViewResult<IPatientMenuIssueInputRegionViewV1>(() => new PatientMenuIssueInputRegionViewModelV1(patientMenu));
            }

            return new ViewResult<IPatientMenuIssueInputRegionView>(() => new PatientMenuIssueInputRegionViewModel(patientMenu, parent));
        }

        /// <summary>
        /// The consume region follows the same two-way choice as the issue region.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddConsumedRegularMenuServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(UpdateConsumedRegularMenuServiceCallDefinition))]
        public async Task<ViewResult> PatientMenuConsumeInputRegionView(PatientMenu patientMenu, PatientMenuEditViewModel parent = null)
        {
            // Same as the issue region: V1 when menu phases are missing, otherwise the newest view
            // model with the parent.
            if (!await NutritionCompatibility.IsMenuPhasesAvailable())
            {
                return new ViewResult<IPatientMenuConsumeInputRegionViewV1>(() => new PatientMenuConsumeInputRegionViewModelV1(patientMenu));
            }

            return new ViewResult<IPatientMenuConsumeInputRegionView>(() => new PatientMenuConsumeInputRegionViewModel(patientMenu, parent));
        }

        #endregion Region views

        #region Actions

        #region Add

        /// <summary>
        /// Creates a menu from a user-picked custom template. Every early exit returns an
        /// ActionResult holding null, so callers get null both when the user cancels and when a
        /// call fails.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetCustomMenuTemplatesServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableCustomMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddCustomMenu(DateTime date, [AllowNull] HiXObjectReference menuTargetGroup)
        {
            // Result is the payload of the service caller's response. A null payload counts as a
            // failed fetch.
            var menuTemplates = (await MenuRepository.Instance.GetCustomMenuTemplatesServiceCaller().ExecuteAsync()).Result;

            // A failed template fetch shows a toast and stops before any picker opens.
            if (menuTemplates == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_MenuTemplates);
                return new ActionResult<PatientMenu>(null);
            }

            // Opens the template picker of MenuController with the fetched templates. A null
            // return means the user closed it without choosing.
            var selectedMenuTemplate = await ActionLink.ExecuteAsync<MenuTemplateV1>(nameof(MenuController).ToControllerPrefix() + "/ShowMenuTemplatesView", menuTemplates);
            if (selectedMenuTemplate == null)
            {
                return new ActionResult<PatientMenu>(null);
            }

            // The positional arguments are date, the type code "5", target group, meal moment
            // (none here), the chosen template id, and recurrence pattern (none). The same method
            // with other codes serves the relation and extra menu actions.
            var addCustomRegularPatientMenuResult = (await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller(date,
                                                                                                                                                "5",
                                                                                                                                                menuTargetGroup,
                                                                                                                                                null,
                                                                                                                                                selectedMenuTemplate.ObjectId,
                                                                                                                                                null).ExecuteAsync()).Result;
            if (addCustomRegularPatientMenuResult == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return new ActionResult<PatientMenu>(null);
            }

            // The new menu opens in the modal edit view. Whatever that view hands back becomes
            // this action's result.
            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(Name + "/ShowPatientMenuEditView", addCustomRegularPatientMenuResult));
        }

        /// <summary>
        /// Chooses between the V2 and V1 relation menu actions and runs it. Both take the same date
        /// and target group.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRelationMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddRelationMenu(DateTime date, [AllowNull] HiXObjectReference menuTargetGroup)
        {
            // V2 is listed first in the array handed to GetFirstExecutableActionAsync. If that
            // call yields null, the ?? supplies a finished task with a null menu, so the outer
            // await always has a task to wait on.
            return new ActionResult<PatientMenu>(await ((await new[]
            {
                ActionLinkFactory.Create(Name + "/AddRelationMenuV2", date, menuTargetGroup),
                ActionLinkFactory.Create(Name + "/AddRelationMenuV1", date, menuTargetGroup)
            }.GetFirstExecutableActionAsync())?.ExecuteAsync<PatientMenu>() ?? Task.FromResult<PatientMenu>(null)));
        }

        /// <summary>
        /// Relation menu flow that picks a meal moment from the plannable meal moments on the date.
        /// Its early exits return a null ActionResult object, not an ActionResult wrapping null.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRelationMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddRelationMenuV1(DateTime date, [AllowNull] HiXObjectReference menuTargetGroup)
        {
            // Gets the plannable meal moments for this date and target group. A null payload ends
            // the action with an error toast.
            var mealMomentsOnDate = (await MealMomentRepository.Instance.GetPlannableMealMomentsOnDate(date, menuTargetGroup).ExecuteAsync()).Result;

            if (mealMomentsOnDate == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_MealMoments);
                return null;
            }

            // The list is wrapped by DataProvider.CreateWithRetrievedStatus before it goes to the
            // meal moment picker. A null selection means the user cancelled.
            var selectedMealMoment = await ActionLink.ExecuteAsync<MealMomentOnDate>(nameof(MealMomentOnDateController).ToControllerPrefix() + "/ShowMealMomentOnDateView", DataProvider.CreateWithRetrievedStatus(mealMomentsOnDate));
            if (selectedMealMoment == null)
            {
                return null;
            }

            // Sends type code "2" with the chosen meal moment's id. Template and recurrence
            // pattern are null, unlike the custom menu flow, which sends a template and no meal
            // moment.
            var addRelationModificationPatientMenuResult = (await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller(date,
                                                                                                                                                      "2",
                                                                                                                                                      menuTargetGroup,
                                                                                                                                                      selectedMealMoment.ObjectId,
                                                                                                                                                      null,
                                                                                                                                                      null).ExecuteAsync()).Result;
            if (addRelationModificationPatientMenuResult == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return null;
            }

            // On success the created menu opens in the edit view, the same way as in
            // AddCustomMenu.
            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(Name + "/ShowPatientMenuEditView", addRelationModificationPatientMenuResult));
        }

        /// <summary>
        /// Same as AddRelationMenuV1 except for where the meal moments come from, which is why it
        /// also names the sorted meal moment call definition.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetSortedMealMomentsOnDatesToQueryServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRelationMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddRelationMenuV2(DateTime date, [AllowNull] HiXObjectReference menuTargetGroup)
        {
            // GetSortedMealMomentsOnDatesToQuery replaces the plannable-moments call used in V1.
            // The rest of the flow is the same.
            var mealMomentsOnDate = (await MealMomentRepository.Instance.GetSortedMealMomentsOnDatesToQuery(date, menuTargetGroup).ExecuteAsync()).Result;

            if (mealMomentsOnDate == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_MealMoments);
                return null;
            }

            var selectedMealMoment = await ActionLink.ExecuteAsync<MealMomentOnDate>(nameof(MealMomentOnDateController).ToControllerPrefix() + "/ShowMealMomentOnDateView", DataProvider.CreateWithRetrievedStatus(mealMomentsOnDate));
            if (selectedMealMoment == null)
            {
                return null;
            }

            var addRelationModificationPatientMenuResult = (await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller(date,
                                                                                                                                                      "2",
                                                                                                                                                      menuTargetGroup,
                                                                                                                                                      selectedMealMoment.ObjectId,
                                                                                                                                                      null,
                                                                                                                                                      null).ExecuteAsync()).Result;
            if (addRelationModificationPatientMenuResult == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return null;
            }

            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(Name + "/ShowPatientMenuEditView", addRelationModificationPatientMenuResult));
        }

        /// <summary>
        /// Creates an extra menu. The user picks a template and, when the template has several meal
        /// moments, one of those moments as well.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetExtraMenuTemplatesServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableExtraMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddExtraMenu(DateTime date, [AllowNull] HiXObjectReference menuTargetGroup)
        {
            // Extra templates come from their own service call. Apart from that, the fetch and its
            // null check match the custom menu flow.
            var menuTemplates = (await MenuRepository.Instance.GetExtraMenuTemplatesServiceCaller().ExecuteAsync()).Result;

            if (menuTemplates == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_MenuTemplates);
                return null;
            }

            // The template picker is the same MenuController view that the custom menu flow uses,
            // only fed different templates.
            var menuTemplate = await ActionLink.ExecuteAsync<MenuTemplateV1>(nameof(MenuController).ToControllerPrefix() + "/ShowMenuTemplatesView", menuTemplates);
            if (menuTemplate == null)
            {
                return new ActionResult<PatientMenu>(null);
            }

            Meal mealMoment;
            // A second picker appears only with two or more meal moments. Example: a template with
            // three moments opens ShowMealMomentsView, and one with a single moment uses it
            // directly.
            if (menuTemplate.MenuDefinition.MealMoments.Count() > 1)
            {
                mealMoment = await ActionLink.ExecuteAsync<Meal>(nameof(MenuController).ToControllerPrefix() + "/ShowMealMomentsView", menuTemplate.MenuDefinition.MealMoments);
            }
            else
            {
                // With one or no meal moments, FirstMealMoment is used. If it is null, the check
                // below ends the action.
                mealMoment = menuTemplate.MenuDefinition.FirstMealMoment;
            }

            // Covers both a cancelled meal moment picker and a template whose FirstMealMoment is
            // null.
            if (mealMoment == null)
            {
                return new ActionResult<PatientMenu>(null);
            }

            // Type code "3" goes with both the meal moment id and the template id. "3" is also the
            // code that CanAddOrderInputDishes checks for.
            var addExtraPatientMenuResult = (await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller(date,
                                                                                                                                         "3",
                                                                                                                                         menuTargetGroup,
                                                                                                                                         mealMoment.ObjectId,
                                                                                                                                         menuTemplate.ObjectId,
                                                                                                                                         null).ExecuteAsync()).Result;
            if (addExtraPatientMenuResult == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return new ActionResult<PatientMenu>(null);
            }

            // The route is built from nameof(PatientMenuController) rather than Name. Either way
            // the target is this controller's ShowPatientMenuEditView.
            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(nameof(PatientMenuController).ToControllerPrefix() + "/ShowPatientMenuEditView", addExtraPatientMenuResult));
        }

        /// <summary>
        /// Deletes a menu by reference and returns the outcome as a bool.
        /// </summary>
        [UsesServiceCallDefinition(typeof(DeletePatientMenuServiceCallDefinition))]
        public async Task<ActionResult<bool>> DeletePatientMenu(HiXObjectReference patientMenu)
        {
            // The awaited service result is turned into a bool by an explicit cast.
            return new ActionResult<bool>((bool)await MenuRepository.Instance.DeletePatientMenu(patientMenu).ExecuteAsync());
        }

        #endregion Add

        #region Update

        /// <summary>
        /// Opens an existing menu for editing. It uses the V2 flow when it can and falls back to
        /// V1.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> UpdatePatientMenu(PatientMenuHolder patientMenuHolder)
        {
            var actionLinkV2 = ActionLinkFactory.Create(Name + "/UpdatePatientMenuV2", patientMenuHolder);

            // V2 needs both an executable link and the data template check from the repository. If
            // either is false, V1 is tried next.
            if (await actionLinkV2.CanExecuteAsync() && await PatientMenuRepository.Instance.PatientMenuHolderForOverviewV2DataTemplateExists())
            {
                return new ActionResult<PatientMenu>(await actionLinkV2.ExecuteAsync<PatientMenu>());
            }

            // The fallback link gets the same holder, so V1 fetches the same menu without the meal
            // moment open check.
            var actionLinkV1 = ActionLinkFactory.Create(Name + "/UpdatePatientMenuV1", patientMenuHolder);

            if (await actionLinkV1.CanExecuteAsync())
            {
                return new ActionResult<PatientMenu>(await actionLinkV1.ExecuteAsync<PatientMenu>());
            }

            // When neither link can run, the result is plain null rather than an ActionResult.
            return null;
        }

        /// <summary>
        /// Loads the full menu from the server for the holder's menu id and shows it in the edit
        /// view.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> UpdatePatientMenuV1(PatientMenuHolder patientMenuHolder)
        {
            // The awaited response is cast straight to PatientMenu. A null result is handled as a
            // failed call.
            var patientMenu = (PatientMenu)await PatientMenuRepository.Instance.GetOrderableIssuableConsumablePatientMenu(patientMenuHolder.PatientMenu.ObjectId).ExecuteAsync();

            if (patientMenu == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return null;
            }

            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(nameof(PatientMenuController).ToControllerPrefix() + "/ShowPatientMenuEditView", patientMenu));
        }

        /// <summary>
        /// Same as V1 but refuses first when the holder's meal moment is closed for menu input.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> UpdatePatientMenuV2(PatientMenuHolder patientMenuHolder)
        {
            // A closed meal moment shows an info toast, not an error, and no service call is made.
            if (!patientMenuHolder.IsMealMomentOpenForMenuInput)
            {
                ShowInfoToast(Strings.PatientMenuHolder_MealMomentIsNotOpen);

                return null;
            }

            var patientMenu = (PatientMenu)await PatientMenuRepository.Instance.GetOrderableIssuableConsumablePatientMenu(patientMenuHolder.PatientMenu.ObjectId).ExecuteAsync();

            if (patientMenu == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return null;
            }

            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(nameof(PatientMenuController).ToControllerPrefix() + "/ShowPatientMenuEditView", patientMenu));
        }

        #endregion Update

        #region Add (POST)

        /// <summary>
        /// Creates a menu from an overview holder. It picks V2 or V1 with the same rules as
        /// UpdatePatientMenu.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddPatientMenu(PatientMenuHolder patientMenuHolder)
        {
            var actionLinkV2 = ActionLinkFactory.Create(Name + "/AddPatientMenuV2", patientMenuHolder);

            // The same data template check from the repository decides here, so Add and Update
            // always use the same version.
            if (await actionLinkV2.CanExecuteAsync() && await PatientMenuRepository.Instance.PatientMenuHolderForOverviewV2DataTemplateExists())
            {
                return new ActionResult<PatientMenu>(await actionLinkV2.ExecuteAsync<PatientMenu>());
            }

            var actionLinkV1 = ActionLinkFactory.Create(Name + "/AddPatientMenuV1", patientMenuHolder);

            if (await actionLinkV1.CanExecuteAsync())
            {
                return new ActionResult<PatientMenu>(await actionLinkV1.ExecuteAsync<PatientMenu>());
            }

            // Plain null when neither version can run.
            return null;
        }

        /// <summary>
        /// Posts a new menu made from the holder's date, type code and optional references, then
        /// opens it.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddPatientMenuV1(PatientMenuHolder patientMenuHolder)
        {
            // Each optional reference is read with ?., so a missing target group, meal moment,
            // template or recurrence pattern is sent as a null id. The response is cast to
            // NewPatientMenu.
            var patientMenu = (NewPatientMenu)await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller(patientMenuHolder.Date,
                                                                                                                                           patientMenuHolder.PatientMenuTypeCode,
                                                                                                                                           patientMenuHolder.MenuTargetGroup?.ObjectId,
                                                                                                                                           patientMenuHolder.MealMoment?.ObjectId,
                                                                                                                                           patientMenuHolder.MenuTemplate?.ObjectId,
                                                                                                                                           patientMenuHolder.MenuRecurrencePattern?.ObjectId)
                                                                                            .ExecuteAsync();

            if (patientMenu == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return null;
            }

            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(nameof(PatientMenuController).ToControllerPrefix() + "/ShowPatientMenuEditView", patientMenu));
        }

        /// <summary>
        /// V2 of the add flow. It checks that the meal moment is open before posting.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> AddPatientMenuV2(PatientMenuHolder patientMenuHolder)
        {
            // Stops with an info toast before the menu is created, so a closed meal moment never
            // leads to a server add.
            if (!patientMenuHolder.IsMealMomentOpenForMenuInput)
            {
                ShowInfoToast(Strings.PatientMenuHolder_MealMomentIsNotOpen);

                return null;
            }

            PatientMenu patientMenu = (NewPatientMenu)await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller(
                                                                                                                                                    patientMenuHolder.Date,
                                                                                                                                                    patientMenuHolder.PatientMenuTypeCode,
                                                                                                                                                    patientMenuHolder.MenuTargetGroup?.ObjectId,
                                                                                                                                                    patientMenuHolder.MealMoment?.ObjectId,
                                                                                                                                                    patientMenuHolder.MenuTemplate?.ObjectId,
                                                                                                                                                    patientMenuHolder.MenuRecurrencePattern?.ObjectId)
                                                                                                               .ExecuteAsync();

            if (patientMenu == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
                return null;
            }

            return new ActionResult<PatientMenu>(await ActionLink.ExecuteAsync<PatientMenu>(nameof(PatientMenuController).ToControllerPrefix() + "/ShowPatientMenuEditView", patientMenu));
        }

        #endregion Add (POST)

        #region Apply fixed menu

        /// <summary>
        /// Applies a fixed calendar menu and lets the user confirm the resulting dishes. The method
        /// returns the updated menu only on confirmation.
        /// </summary>
        [UsesServiceCallDefinition(typeof(AddOrderableIssuableConsumableRegularMenuServiceCallDefinition))]
        public async Task<ActionResult<PatientMenu>> ApplyFixedCalendarMenu(PatientMenu patientMenu, FixedCalendarMenu fixedCalendarMenu)
        {
            // If the patient menu is not yet saved than the selection will result in a new saved patient menu
            if (patientMenu.ObjectState == ObjectModelState.NotSaved)
            {
                // For an unsaved menu, the identifying fields and the fixed menu id go to the add
                // call. Meal must not be null here, since its ObjectId is read without ?..
                patientMenu = (NewPatientMenu)await PatientMenuRepository.Instance.AddPatientMenuWithAppliedFixedCalendarMenu(patientMenu.DateTime.Date,
                                                                                                                               patientMenu.MenuSelectionTypeCode,
                                                                                                                               patientMenu.Meal.ObjectId,
                                                                                                                               fixedCalendarMenu.ObjectId,
                                                                                                                               patientMenu.MenuTargetGroup?.ObjectId)
                                                                                        .ExecuteAsync();
            }
            else
            {
                // A saved menu is sent by id with the fixed menu id. The returned PatientMenu
                // replaces the local reference.
                patientMenu = (PatientMenu)await PatientMenuRepository.Instance.GetPatientMenuWithAppliedFixedCalendarMenu(patientMenu.ObjectId,
                                                                                                                           fixedCalendarMenu.ObjectId)
                                                                               .ExecuteAsync();
            }

            // Covers a failed add call and a failed get call with one error toast.
            if (patientMenu == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_ApplyFixedCalendarMenu);
                return new ActionResult<PatientMenu>(null);
            }

            // Makes one line per dish that has an ordered value, formatted with the ordered value
            // and the dish's Description, and joins the lines with newlines. If no dish has an
            // ordered value, the message is empty.
            var mealDescription = string.Join("\n", patientMenu.AvailableInputDishesForMenuSelection.Where((dish) => dish.HasOrderedValue)
                                                       .Select(dish => string.Format(Strings.PatientMenu_DefaultMenu_Dialog_Message,
                                                                                     dish.OrderedDisplayValue,
                                                                                     dish["Description"]?.DisplayValue)));

            // The dialog title is the fixed menu's Description. The add or get call has already
            // run by now, so cancelling only drops the returned object from this action's result.
            if (!await ServiceLocator.Default.GetService<INavigationService>()
                                     .DisplayAlertAsync(fixedCalendarMenu["Description"]?.DisplayValue,
                                                        mealDescription,
                                                        Strings.PatientMenu_DefaultMenu_Dialog_Accept,
                                                        Strings.PatientMenu_DefaultMenu_Dialog_Cancel))
            {
                return new ActionResult<PatientMenu>(null);
            }

            // On confirmation the caller gets the menu returned by the server, not the one passed
            // in.
            return new ActionResult<PatientMenu>(patientMenu);
        }

        #endregion Apply fixed menu

        #region Copy from yesterday

        /// <summary>
        /// Fetches the previous day's menu as a proposal, asks for confirmation, then merges its
        /// dishes and quantities into the given menu in place. The result is always an empty
        /// VoidActionResult, whatever the outcome.
        /// </summary>
        [UsesServiceCallDefinition(typeof(CopyRegularMenuFromPreviousDayServiceCallDefinition))]
        public async Task<VoidActionResult> CopyMenuFromPreviousDay(PatientMenu patientMenu)
        {
            // The cast on the first branch gives both branches of the conditional the type
            // ExchangeObjectWithStatus<PostObjectStatus>. An unsaved menu sends date, type code,
            // meal and target group. A saved one sends only its id.
            var serviceCallResult = patientMenu.ObjectState == ObjectModelState.NotSaved 
                                         ? (ExchangeObjectWithStatus<PostObjectStatus>)await PatientMenuRepository.Instance.CopyMenuFromPreviousDay(patientMenu.DateTime.Date, 
                                                                                                                                                    patientMenu.MenuSelectionTypeCode, 
                                                                                                                                                    patientMenu.Meal.ObjectId, 
                                                                                                                                                    patientMenu.MenuTargetGroup?.ObjectId, 
                                                                                                                                                    null).ExecuteAsync() 
                                         : await PatientMenuRepository.Instance.CopyMenuFromPreviousDayForExistingPatientMenu(patientMenu.ObjectId).ExecuteAsync();

            // A null response means the call failed. An error toast is shown and the menu is left
            // as it was.
            if (serviceCallResult == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_SameAsYesterday);
                return new VoidActionResult();
            }

            // InvalidMenuStatusCombination is reported with the server's own message as an info
            // toast, and nothing is merged.
            if (serviceCallResult.Status == PostObjectStatus.InvalidMenuStatusCombination)
            {
                ShowInfoToast(serviceCallResult.Message);
                return new VoidActionResult();
            }

            // The returned object is wrapped in a new PatientMenu, only to read its input dishes.
            var yesterdayPatientMenu = new PatientMenu(serviceCallResult.Object);

            // Only dishes with an ordered value appear in the confirmation text. Here the
            // Description is read from dish.Dish, while ApplyFixedCalendarMenu reads it from the
            // input dish itself.
            var patientMenuInputs = string.Join("\n", yesterdayPatientMenu.AvailableInputDishesForMenuSelection.Where(dish => dish.HasOrderedValue)
                                                                          .Select(dish => string.Format(Strings.PatientMenu_SameAsYesterday_Dialog_Message,
                                                                                                        dish.OrderedDisplayValue,
                                                                                                        dish.Dish["Description"]?.DisplayValue)));

            // Changes are made only after the user accepts this dialog. Cancelling leaves the menu
            // untouched.
            if (!await ServiceLocator.Default.GetService<INavigationService>()
                                     .DisplayAlertAsync(Strings.PatientMenu_SameAsYesterday_Dialog_Title,
                                                        patientMenuInputs,
                                                        Strings.PatientMenu_SameAsYesterday_Dialog_Accept,
                                                        Strings.PatientMenu_SameAsYesterday_Dialog_Cancel))
            {
                return new VoidActionResult();
            }

            // Copies ordered quantities and portions from the previous day's input dishes into
            // matching dishes already on the menu.
            patientMenu.CopyOrderedQuantatiesAndPortions(yesterdayPatientMenu.AvailableInputDishesForMenuSelection);
            // The default menu code is cleared, because the contents now come from the copied day
            // and not from a default menu.
            patientMenu.DefaultMenuCode = string.Empty;
            // Replaces AvailableFixedMenus with a new list that holds the same items.
            patientMenu.AvailableFixedMenus = patientMenu.AvailableFixedMenus.ToList();
            // Once a copied menu is applied, the menu no longer counts as having no meal ordered.
            patientMenu.NoMealOrdered = false;

            // Dishes from the previous day that are missing from the current menu are appended. A
            // dish counts as present when its Dish equals a current one, so existing entries are
            // never duplicated.
            foreach (var inputDish in yesterdayPatientMenu.AvailableInputDishesForMenuSelection)
            {
                if (!patientMenu.AvailableInputDishesForMenuSelection.Any(presentInputDish => presentInputDish.Dish.Equals(inputDish.Dish)))
                {
                    patientMenu.AddInputDish(inputDish);
                }
            }

            return new VoidActionResult();
        }

        #endregion Copy from yesterday

        #region Change preparation round

        /// <summary>
        /// Lets the user pick a preparation round from an option sheet and then validates the
        /// choice on the server.
        /// </summary>
        [UsesServiceCallDefinition(typeof(ValidatePreparationRoundServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(GetPreparationRoundLookUpServiceCallDefinition))]
        public async Task<VoidActionResult> ChangePreparationRound(PatientMenu patientMenu)
        {
            IEnumerable<PreparationRound> preparationRounds;

            // An unsaved menu has no id, so the lookup sends its identifying fields.
            // MenuTargetGroup, Meal, MenuTemplate and RecurrencePattern are read without ?., so
            // all four must be set.
            if (patientMenu.ObjectState == ObjectModelState.NotSaved)
            {
                preparationRounds = (await PreparationRoundRepository.Instance.GetPreparationRoundLookUpForNewPatientMenu(patientMenu.DateTime.Date,
                                                                                                                          patientMenu.MenuSelectionTypeCode,
                                                                                                                          patientMenu.MenuTargetGroup.ObjectId,
                                                                                                                          patientMenu.Meal.ObjectId,
                                                                                                                          patientMenu.MenuTemplate.ObjectId,
                                                                                                                          patientMenu.RecurrencePattern.ObjectId)
                                                               .ExecuteAsync()).Result;
            }
            else
            {
                preparationRounds = (await PreparationRoundRepository.Instance.GetPreparationRoundLookUp(patientMenu.ObjectId)
                                                                     .ExecuteAsync()).Result;
            }

            // No rounds, or a failed lookup, ends the action silently, with no toast.
            if (preparationRounds == null || !preparationRounds.Any())
            {
                return new VoidActionResult();
            }

            // The options are each round's delivery time as a short time string in the current
            // culture, with the no-choice entry added last by the collection initializer. Example:
            // rounds at 11:30 and 17:00 give "11:30", "17:00", then the no-choice text.
            var optionSheetActions = new List<string>(preparationRounds.Select(round => round.DeliveryTime.ToShortTimeString())) { Strings.PatientMenu_PreparationRounds_Dialog_NoChoice };
            var chosenOption = await ServiceLocator.Default.GetService<INavigationService>()
                                                    .ShowOptionSheetAsync(Strings.PatientMenu_PreparationRounds_Dialog_Title,
                                                                          Strings.PatientMenu_PreparationRounds_Dialog_Cancel,
                                                                          null,
                                                                          optionSheetActions.ToArray());

            // An empty result or the cancel text means the sheet was dismissed, and nothing
            // changes.
            if (string.IsNullOrEmpty(chosenOption) || chosenOption == Strings.PatientMenu_PreparationRounds_Dialog_Cancel)
            {
                return new VoidActionResult();
            }

            // Choosing no preparation round clears it at once and skips server validation.
            if (chosenOption == Strings.PatientMenu_PreparationRounds_Dialog_NoChoice)
            {
                patientMenu.PreparationRound = null;
                return new VoidActionResult();
            }

            // The chosen text is matched back to a round through its formatted delivery time.
            // First takes the first round whose time string matches.
            var chosenPreparationRound = preparationRounds.First(round => round.DeliveryTime.ToShortTimeString() == chosenOption);

            // Picking the round already set does nothing and skips validation.
            if (patientMenu.PreparationRound != null && patientMenu.PreparationRound.Equals(chosenPreparationRound))
            {
                return new VoidActionResult();
            }

            // The round is set before validation, and this method does not undo it when validation
            // reports problems.
            patientMenu.PreparationRound = chosenPreparationRound;

            ValidationResults validationResults;

            // Validation takes the same new-or-saved split as the lookup. A new menu also sends
            // the chosen round's id, and a saved one sends its id and the round id.
            if (patientMenu.ObjectState == ObjectModelState.NotSaved)
            {
                validationResults = (await PatientMenuRepository.Instance.ValidatePreparationRoundForNewPatientMenu(patientMenu.DateTime.Date,
                                                                                                                    patientMenu.MenuSelectionTypeCode,
                                                                                                                    patientMenu.MenuTargetGroup.ObjectId,
                                                                                                                    patientMenu.Meal.ObjectId,
                                                                                                                    patientMenu.MenuTemplate.ObjectId,
                                                                                                                    patientMenu.RecurrencePattern.ObjectId,
                                                                                                                    patientMenu.PreparationRound.ObjectId)
                                                              .ExecuteAsync()).Result?.DataSource.ValidationResults;
            }
            else
            {
                validationResults = (await PatientMenuRepository.Instance.ValidatePreparationRound(patientMenu.ObjectId,
                                                                                                   patientMenu.PreparationRound.ObjectId)
                                                                .ExecuteAsync()).Result?.DataSource.ValidationResults;
            }

            // A failed validation call gives null, and the ?. then skips showing anything.
            validationResults?.ShowValidationResultsIfAny();

            return new VoidActionResult();
        }

        #endregion Change preparation round
        
        #region Add menu input

        /// <summary>
        /// Order dishes can be added only when the type code equals "3" and the menu allows editing
        /// ordered dishes.
        /// </summary>
        public static bool CanAddOrderInputDishes(PatientMenu patientMenu)
        {
            return patientMenu.MenuSelectionTypeCode == "3" && patientMenu.CanEditOrderedDishes;
        }

        /// <summary>
        /// Lets the user pick more dishes and creates order input dishes for them, then merges them
        /// through AddInputDishes.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetAdditionalDishesForMenuInputServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(CreateOrderInputDishesForPatientMenuCallDefinition))]
        public async Task<VoidActionResult> AddOrderInputDishes(PatientMenu patientMenu)
        {
            // Opens DishController's selection view with a data provider built from this menu. The
            // result is the selected dishes, or null when the user cancels.
            var addedDishes = await ActionLink.ExecuteAsync<IEnumerable<Dish>>(ActionController.CreateUri<DishController>(nameof(DishController.ShowDishSelectionView)), 
                                                                                new GetAdditionalDishesForMenuInputDataProvider(patientMenu));

            // Null and empty selections both end without a service call.
            if (addedDishes == null || addedDishes.Count() == 0)
            {
                return new VoidActionResult();
            }

            // The selected dishes are turned into a collection reference with the type name
            // "NUT_DISH" for the service call.
            var addedDishOrderInputDishesCollection = addedDishes.ToHiXCollectionReference("NUT_DISH");

            // The conditional only builds the service caller. AddInputDishes runs it. An unsaved
            // menu sends its menu selection type as a HiXObjectReference plus every optional
            // reference, including the preparation round, with ?..
            await AddInputDishes(patientMenu,
                                 patientMenu.ObjectState == ObjectModelState.NotSaved
                                     ? PatientMenuDishInputRepository.Instance.CreateOrderInputDishesForNewPatientMenu(patientMenu.DateTime.Date, 
                                                                                                                       new HiXObjectReference("NUT_MENUSELTYPE", 
                                                                                                                                              patientMenu.MenuSelectionTypeCode), 
                                                                                                                       addedDishOrderInputDishesCollection, 
                                                                                                                       patientMenu.MenuTargetGroup?.ObjectId, 
                                                                                                                       patientMenu.Meal?.ObjectId, 
                                                                                                                       patientMenu.MenuTemplate?.ObjectId, 
                                                                                                                       patientMenu.RecurrencePattern?.ObjectId,
                                                                                                                       patientMenu.PreparationRound?.ObjectId)
                                     : PatientMenuDishInputRepository.Instance.CreateOrderInputDishesForPatientMenu(patientMenu.ObjectId, 
                                                                                                                    addedDishOrderInputDishesCollection));

            return new VoidActionResult();
        }


        /// <summary>
        /// Issue dishes depend only on whether issued dishes can be edited. There is no type code
        /// check, unlike order dishes.
        /// </summary>
        public static bool CanAddIssueInputDishes(PatientMenu patientMenu)
        {
            return patientMenu.CanEditIssuedDishes;
        }

        /// <summary>
        /// Same flow as AddOrderInputDishes, but it creates issue input dishes for the new or saved
        /// menu.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetAdditionalDishesForMenuInputServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(CreateIssueInputDishesForPatientMenuCallDefinition))]
        public async Task<VoidActionResult> AddIssueInputDishes(PatientMenu patientMenu)
        {
            var addedDishes = await ActionLink.ExecuteAsync<IEnumerable<Dish>>(ActionController.CreateUri<DishController>(nameof(DishController.ShowDishSelectionView)),
                                                                                new GetAdditionalDishesForMenuInputDataProvider(patientMenu));

            if (addedDishes == null || addedDishes.Count() == 0)
            {
                return new VoidActionResult();
            }

            var addedDishOrderInputDishesCollection = addedDishes.ToHiXCollectionReference("NUT_DISH");

            await AddInputDishes(patientMenu,
                                 patientMenu.ObjectState == ObjectModelState.NotSaved
                                     ? PatientMenuDishInputRepository.Instance.CreateIssueInputDishesForNewPatientMenu(patientMenu.DateTime.Date, 
                                                                                                                       new HiXObjectReference("NUT_MENUSELTYPE", 
                                                                                                                                              patientMenu.MenuSelectionTypeCode), 
                                                                                                                       addedDishOrderInputDishesCollection, 
                                                                                                                       patientMenu.MenuTargetGroup?.ObjectId, 
                                                                                                                       patientMenu.Meal?.ObjectId, 
                                                                                                                       patientMenu.MenuTemplate?.ObjectId, 
                                                                                                                       patientMenu.RecurrencePattern?.ObjectId,
                                                                                                                       patientMenu.PreparationRound?.ObjectId)
                                     : PatientMenuDishInputRepository.Instance.CreateIssueInputDishesForPatientMenu(patientMenu.ObjectId, 
                                                                                                                    addedDishOrderInputDishesCollection));

            return new VoidActionResult();
        }


        /// <summary>
        /// Consume dishes depend only on whether consumed dishes can be edited.
        /// </summary>
        public static bool CanAddConsumeInputDishes(PatientMenu patientMenu)
        {
            return patientMenu.CanEditConsumedDishes;
        }

        /// <summary>
        /// Same flow as AddOrderInputDishes, but it creates consume input dishes. The choice
        /// between new and saved menu works the same way.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetAdditionalDishesForMenuInputServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(CreateConsumeInputDishesForPatientMenuCallDefinition))]
        public async Task<VoidActionResult> AddConsumeInputDishes(PatientMenu patientMenu)
        {
            var addedDishes = await ActionLink.ExecuteAsync<IEnumerable<Dish>>(ActionController.CreateUri<DishController>(nameof(DishController.ShowDishSelectionView)), 
                                                                                new GetAdditionalDishesForMenuInputDataProvider(patientMenu));

            if (addedDishes == null || addedDishes.Count() == 0)
            {
                return new VoidActionResult();
            }

            var addedDishOrderInputDishesCollection = addedDishes.ToHiXCollectionReference("NUT_DISH");

            await AddInputDishes(patientMenu,
                                 patientMenu.ObjectState == ObjectModelState.NotSaved
                                     ? PatientMenuDishInputRepository.Instance.CreateConsumeInputDishesForNewPatientMenu(patientMenu.DateTime.Date, 
                                                                                                                         new HiXObjectReference("NUT_MENUSELTYPE", 
                                                                                                                                                patientMenu.MenuSelectionTypeCode), 
                                                                                                                         addedDishOrderInputDishesCollection, 
                                                                                                                         patientMenu.MenuTargetGroup?.ObjectId, 
                                                                                                                         patientMenu.Meal?.ObjectId, 
                                                                                                                         patientMenu.MenuTemplate?.ObjectId, 
                                                                                                                         patientMenu.RecurrencePattern?.ObjectId,
                                                                                                                         patientMenu.PreparationRound?.ObjectId)
                                     : PatientMenuDishInputRepository.Instance.CreateConsumeInputDishesForPatientMenu(patientMenu.ObjectId, 
                                                                                                                      addedDishOrderInputDishesCollection));

            return new VoidActionResult();
        }

        /// <summary>
        /// Shared last step of the three add-dish actions. It runs the given caller and merges the
        /// returned input dishes into the menu.
        /// </summary>
        private async Task AddInputDishes(PatientMenu patientMenu, IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> serviceCaller)
        {
            // The caller is executed here, so nothing reaches the server until this line.
            var addInputDishesResult = (await serviceCaller.ExecuteAsync()).Result;

            if (addInputDishesResult == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_AddInputDish);
                return;
            }

            // A non-blank server message is shown as an alert, and the returned dishes are still
            // merged afterwards.
            if (!string.IsNullOrWhiteSpace(addInputDishesResult.Message))
            {
                DisplayAlert(Strings.PatientMenu_AddDishes_Title, addInputDishesResult.Message);
            }

            // Each returned input dish is added only when no dish on the menu has an equal Dish.
            // The returned value for a dish already present is ignored.
            foreach (var inputDish in addInputDishesResult.Collection.ToTypedCollection<InputDish>())
            {
                if (!patientMenu.AvailableInputDishesForMenuSelection.Any(presentInputDish => presentInputDish.Dish.Equals(inputDish.Dish)))
                {
                    patientMenu.AddInputDish(inputDish);
                }
            }
        }

        #endregion Add menu input
        
        #endregion Actions
    }
}
