/*
 * Lists a patient's menus grouped by type and starts the flows that open, add or delete a menu.
 * InitializeDataAsync loads the list and asks which services are available; the answers gate the
 * custom-menu command, the nutrition information panel and the delete action. Each add or select
 * flow stores a service caller in _serviceCaller and then calls NavigateToMenuView, which hands
 * that caller and the target group to the menu view and reloads the list once the modal closes. A
 * reload runs five menu fetches at the same time, joins their results and sorts them into groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using Action = System.Action;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// A <see cref="ViewModel"/> that allows managing menus.
    /// </summary>
    public class MenusViewModel : ViewModel
    {
        /// <summary>
        /// Built only by RefreshPatientMenuCollection as a deferred LINQ query, so the sorting and
        /// grouping run again each time a binding enumerates it.
        /// </summary>
        private IEnumerable<IGrouping<string, IPatientMenu>> _currentCollection;
        /// <summary>
        /// Holds the caller chosen by the most recent select or add flow until NavigateToMenuView
        /// passes it on. Each flow overwrites it, and a cancelled flow returns before changing it.
        /// </summary>
        private IServiceCaller<IPatientMenu> _serviceCaller;
        /// <summary>
        /// Null when the patient passed to the constructor is not an
        /// IPatientSelectionNutritionData. Every use reads it through "?.", so a null group sends a
        /// null target id.
        /// </summary>
        private IMenuTargetGroup _menuTargetGroup;
        private bool _isAddCustomMenuAvailable;
        private PatientNutritionInformation _patientNutritionInformation;
        private bool _patientNutritionInformationLoading;
        private bool _isPatientNutritionInformationAvailable;
        private bool _isDeleteMenuAvailable;

        /// <summary>
        /// Gets or sets the current collection.
        /// </summary>
        public IEnumerable<IGrouping<string, IPatientMenu>> CurrentCollection
        {
            get { return _currentCollection; }
            set
            {
                _currentCollection = value; 
                RaisePropertyChanged(nameof(CurrentCollection));
            }
        }

        /// <summary>
        /// Gets the command that needs to be executed when a menu is selected.
        /// </summary>
        public ICommand SelectMenu { get; }

        /// <summary>
        /// Gets the command that needs to be executed when a relation menu is added.
        /// </summary>
        public ICommand AddRelationMenu { get; }

        /// <summary>
        /// Gets the command that needs to be executed when an extra menu is added.
        /// </summary>
        public ICommand AddExtraMenu { get; }

        /// <summary>
        /// Gets the command that needs to be executed when a custom menu is added.
        /// </summary>
        public ICommand AddCustomMenu { get; }

        /// <summary>
        /// Gets the command that needs to be executed when an action sheet needs to be shown for a selected menu.
        /// </summary>
        public ICommand ShowActionsMenuCommand { get; }

        /// <summary>
        /// Gets a value indicating whether a custom menu can be added.
        /// </summary>
        public bool IsAddCustomMenuAvailable
        {
            get => _isAddCustomMenuAvailable;
            set
            {
                _isAddCustomMenuAvailable = value;
                RaisePropertyChanged(nameof(IsAddCustomMenuAvailable));
            }
        }

        /// <summary>
        /// Gets the patient's nutrition information.
        /// </summary>
        public PatientNutritionInformation PatientNutritionInformation
        {
            get => _patientNutritionInformation;
            set
            {
                _patientNutritionInformation = value;
                RaisePropertyChanged(nameof(PatientNutritionInformation));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient's nutrition information is being loaded.
        /// </summary>
        public bool PatientNutritionInformationLoading
        {
            get => _patientNutritionInformationLoading;
            set
            {
                _patientNutritionInformationLoading = value;
                RaisePropertyChanged(nameof(PatientNutritionInformationLoading));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient's nutrition information is available.
        /// </summary>
        public bool IsPatientNutritionInformationAvailable
        {
            get => _isPatientNutritionInformationAvailable;
            set
            {
                _isPatientNutritionInformationAvailable = value;
                RaisePropertyChanged(nameof(IsPatientNutritionInformationAvailable));
            }
        }

        /// <summary>
        /// Gets a value indicating whether a menu can be deleted.
        /// </summary>
        public bool IsDeleteMenuAvailable
        {
            get => _isDeleteMenuAvailable;
            set
            {
                _isDeleteMenuAvailable = value;
                RaisePropertyChanged(nameof(IsDeleteMenuAvailable));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenusViewModel"/> class.
        /// </summary>
        /// <param name="patient">The patient to use when getting and displaying menus.</param>
        public MenusViewModel(IPatientInfo patient)
        {
            // The "as" cast returns null for other patient types, and "?." then leaves the field
            // null.
            _menuTargetGroup = (patient as IPatientSelectionNutritionData)?.MenuTargetGroup;
            SelectMenu = new AsyncCommand(SelectMenuExecute);
            AddRelationMenu = new AsyncCommand(AddRelationMenuExecute);
            AddExtraMenu = new AsyncCommand(AddExtraMenuExecute);
            // The can-execute predicate reads IsAddCustomMenuAvailable, which stays false until
            // InitializeDataAsync sets it from the service check.
            AddCustomMenu = new AsyncCommand(AddCustomMenuExecute, _ => IsAddCustomMenuAvailable);
            // The parameter must be a PatientMenuV1; any other object makes the cast throw
            // InvalidCastException.
            ShowActionsMenuCommand = new AsyncCommand(async (param) => await ShowActionsMenu((PatientMenuV1) param));
        }

        /// <inheritdoc/>
        protected override async Task InitializeDataAsync()
        {
            // RefreshPatientMenuCollection is async void and is not awaited, so the menu list
            // loads while the availability checks below run.
            RefreshPatientMenuCollection();
            IsAddCustomMenuAvailable = await MenuRepository.Instance.GetCustomMenuTemplatesServiceCaller().IsAvailableAsync();

            // Only availability is asked here; ExecuteAsync is never called on this caller, so the
            // date and id given to build it do not shape any result.
            IsPatientNutritionInformationAvailable = await MenuRepository.Instance.GetPatientNutritionInformation(default(DateTime), null).IsAvailableAsync();
            IsDeleteMenuAvailable = await MenuRepository.Instance.DeletePatientMenu(null).IsAvailableAsync();

            // When the service is unavailable the fetch is skipped and PatientNutritionInformation
            // stays null.
            if (IsPatientNutritionInformationAvailable)
            {
                RefreshPatientNutritionInformation();
            }
        }

        /// <summary>
        /// Runs as async void, so callers do not wait for it. The finally block clears the loading
        /// flag whether the fetch succeeds, returns null or throws.
        /// </summary>
        private async void RefreshPatientNutritionInformation()
        {
            try
            {
                PatientNutritionInformationLoading = true;
                // The fetch uses the current time and the target group id. A null result, as well
                // as a failed call, shows the error banner through ServiceCallError.
                PatientNutritionInformation = (PatientNutritionInformation) await MenuRepository.Instance.GetPatientNutritionInformation(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync();    
                if (PatientNutritionInformation == null)
                {
                    ServiceCallError();
                }
            }
            finally
            {
                PatientNutritionInformationLoading = false;    
            }
        }

        /// <summary>
        /// Chooses how the menu view will get the menu, sets _serviceCaller to match, and then
        /// navigates.
        /// </summary>
        private async Task SelectMenuExecute(object arg)
        {
            var menu = (IPatientMenu)arg;

            // When the combined get-or-create service exists, one caller gets both the menu id and
            // all the creation parameters. Otherwise IsPosted decides: a posted menu is fetched by
            // id, and an unposted one is created from its meal, template, target group and
            // recurrence pattern.
            if (await MenuRepository.Instance.IsGetOrCreatePatientMenuServiceCallerAvailableAsync())
            {
                _serviceCaller = await MenuRepository.Instance
                    .AcquireGetOrCreatePatientMenuServiceCallerByMenuSelectionTypeCodeAsync(menu.TypeCode, menu.ObjectId, DateTime.Now, menu.Meal?.ObjectId,
                        menu.MenuTemplate?.ObjectId, _menuTargetGroup?.ObjectId, menu.RecurrencePattern?.ObjectId);
            }
            else
            {
                if (menu.IsPosted())
                {
                    _serviceCaller = await MenuRepository.Instance.AcquireGetPatientMenuServiceCallerByMenuSelectionTypeCodeAsync(menu.TypeCode, menu.ObjectId);
                }
                else
                {
                    _serviceCaller = await MenuRepository.Instance.AcquireCreatePatientMenuServiceCallerByMenuSelectionTypeCodeAsync(menu.TypeCode, DateTime.Now, 
                        menu.Meal?.ObjectId, menu.MenuTemplate?.ObjectId, _menuTargetGroup?.ObjectId, menu.RecurrencePattern?.ObjectId);
                }
            }

            await NavigateToMenuView();
        }

        /// <summary>
        /// Loads the meal moments behind an activity indicator, lets the user pick one in a modal,
        /// then creates a relation menu for that meal.
        /// </summary>
        private async Task AddRelationMenuExecute(object arg)
        {
            // Determine relation meal moments and let the user choose one.
            var mealResult = (await MenuRepository.Instance.GetMealMomentsServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
            // The modal returns the chosen Meal, or null when the user closes it without choosing.
            var meal = await NavigationService.PushModalWithNavigationAsync<Meal>(await ActionLink.ExecuteAsync<IViewViewModelPair>("Menu/GetMealMomentsView", mealResult), true);

            if (meal == null)
            {
                // Cancelling leaves _serviceCaller and the list unchanged.
                return;
            }

            // Create relation menu.
            _serviceCaller = MenuRepository.Instance.CreateRelationMenuServiceCaller(DateTime.Now, meal?.ObjectId, null, _menuTargetGroup?.ObjectId, null);
            await NavigateToMenuView();
        }
        /// <summary>
        /// Builds an extra menu from a chosen template. The template's MenuDefinition decides the
        /// meal: no definition gives no meal, several meal moments let the user pick one, and
        /// otherwise the first meal moment is used.
        /// </summary>
        private async Task AddExtraMenuExecute(object arg)
        {
            var menuTemplateResult = (await MenuRepository.Instance.GetExtraMenuTemplatesServiceCaller().ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
            var menuTemplate = await NavigationService.PushModalWithNavigationAsync<MenuTemplateV1>(await ActionLink.ExecuteAsync<IViewViewModelPair>("Menu/GetMenuTemplatesView", menuTemplateResult), true);

            if (menuTemplate == null)
            {
                return;
            }

            // A template without a definition creates the menu with a null meal id.
            if (menuTemplate.MenuDefinition == null)
            {
                _serviceCaller =
                    MenuRepository.Instance.CreateExtraMenuServiceCaller(DateTime.Now, null, menuTemplate?.ObjectId, _menuTargetGroup?.ObjectId, null);
                await NavigateToMenuView();
                return;
            }

            // With three meal moments the user picks one; with one or zero the code falls through
            // to FirstMealMoment, and "?." passes null if that is null.
            if (menuTemplate.MenuDefinition.MealMoments.Count() > 1)
            {
                var meal = await NavigationService.PushModalWithNavigationAsync<Meal>(await ActionLink.ExecuteAsync<IViewViewModelPair>("Menu/GetMealMomentsView", menuTemplate.MenuDefinition.MealMoments), true);

                if (meal == null)
                {
                    return;
                }

                _serviceCaller =
                    MenuRepository.Instance.CreateExtraMenuServiceCaller(DateTime.Now, meal?.ObjectId, menuTemplate?.ObjectId, _menuTargetGroup?.ObjectId, null);
                await NavigateToMenuView();
                return;
            }

            _serviceCaller =
                MenuRepository.Instance.CreateExtraMenuServiceCaller(DateTime.Now, menuTemplate.MenuDefinition.FirstMealMoment?.ObjectId, menuTemplate?.ObjectId, _menuTargetGroup?.ObjectId, null);
            await NavigateToMenuView();
        } 

        /// <summary>
        /// Reuses the template picker view with custom templates but has no meal step, so the
        /// custom menu is always created with a null meal id.
        /// </summary>
        private async Task AddCustomMenuExecute(object arg)
        {
            var customMenuResult = (await MenuRepository.Instance.GetCustomMenuTemplatesServiceCaller().ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
            var customMenu = await NavigationService.PushModalWithNavigationAsync<MenuTemplateV1>(await ActionLink.ExecuteAsync<IViewViewModelPair>("Menu/GetMenuTemplatesView", customMenuResult), true);

            if (customMenu == null)
            {
                return;
            }

            _serviceCaller = MenuRepository.Instance.CreateCustomMenuServiceCaller(DateTime.Now, null, customMenu?.ObjectId, _menuTargetGroup?.ObjectId, null);
            await NavigateToMenuView();
        } 

        private async Task ShowActionsMenu(PatientMenuV1 patientMenu)
        {
            // The sheet has a single item, Delete. Its can-execute is CanDeletePatientMenu and it
            // receives patientMenu as its parameter.
            var actionSheetItems = new List<ActionSheetItem>
            {
                new ActionSheetItem(Strings.MenusView_ActionsMenu_Action_Delete, string.Empty, async _ => await DeletePatientMenu(patientMenu), _ => CanDeletePatientMenu(patientMenu), false, patientMenu),
            };
            await NavigationService.ShowActionSheetAsync(string.Empty, string.Empty, Strings.MenusView_ActionsMenu_Cancel, actionSheetItems, false);
        }

        private bool CanDeletePatientMenu(PatientMenuV1 patientMenu)
        {
            // Deleting needs two things: the menu must allow the delete command mapped from its
            // object id's ClassId, and the delete service must have been reported available during
            // initialization. Comparing with true makes a non-true result count as not allowed.
            return patientMenu.CanExecuteCommand(NutritionContractConstants.ClassIdDeleteCommandPairs[patientMenu.ObjectId.ClassId]) == true && IsDeleteMenuAvailable;
        }

        private async Task DeletePatientMenu(PatientMenuV1 patientMenu)
        {
            // A false result shows the error banner and leaves the list as it is; only a
            // successful delete reloads the menus.
            var result = (bool)(await MenuRepository.Instance.DeletePatientMenu(patientMenu.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this));

            if (!result)
            {
                ServiceCallError();
                return;
            }

            RefreshPatientMenuCollection();
        }

        /// <summary>
        /// Waits until the modal menu view closes, then reloads the list so that menus created,
        /// changed or deleted there show up.
        /// </summary>
        private async Task NavigateToMenuView()
        {
            await NavigationService.PushModalWithNavigationAsync<object>(await ActionLink.ExecuteAsync<IViewViewModelPair>("Menu/GetMenuView", _serviceCaller, _menuTargetGroup), true);
            RefreshPatientMenuCollection();
        }

        /// <summary>
        /// Fires five fetches that share the current time and target group id, waits for all of
        /// them, and replaces CurrentCollection. It is async void, so callers do not wait, and two
        /// overlapping reloads each set the collection when they finish.
        /// </summary>
        private async void RefreshPatientMenuCollection()
        {
            // Starts as an empty list so each fetch result can be added with Concat.
            IEnumerable<IPatientMenu> patientMenus = new List<IPatientMenu>();
            var getPatientMenuTasks = new List<Task<ServiceCallResult<IEnumerable<IPatientMenu>>>>();

            // Both branches guard the target group with "?.", so a null target group passes a
            // null target id.
            getPatientMenuTasks.Add(await MenuRepository.Instance.IsPatientMenuTypeRegularMenu() ? MenuRepository.Instance.GetRegularMenusServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this) : MenuRepository.Instance.GetPatientMenusServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this));
            getPatientMenuTasks.Add(MenuRepository.Instance.GetRelationMenusServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this));
            getPatientMenuTasks.Add(MenuRepository.Instance.GetExtraMenusServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this));
            getPatientMenuTasks.Add(MenuRepository.Instance.GetCustomMenusServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this));
            getPatientMenuTasks.Add(MenuRepository.Instance.GetBirthdayMenusServiceCaller(DateTime.Now, _menuTargetGroup?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this));

            // If any fetch faults, this await throws and CurrentCollection keeps its earlier
            // value.
            await Task.WhenAll(getPatientMenuTasks);

            foreach (var getPatientMenuTask in getPatientMenuTasks)
            {
                // The task's Result is the ServiceCallResult, and its own Result holds the menus.
                patientMenus = patientMenus.Concat(getPatientMenuTask.Result.Result);
            }

            // Menus are sorted by DeliveryTime first; GroupBy keeps that order inside each group,
            // and the groups are then ordered by the TypeCode of their first menu. For example,
            // extras at 08:00 and 18:00 and a regular menu at 12:00 form two groups, each listed
            // in time order.
            CurrentCollection = patientMenus.OrderBy(menu => menu.DeliveryTime).GroupBy(menu => menu.TypeDescription).OrderBy(grouping => grouping.FirstOrDefault()?.TypeCode);
        }

        /// <summary>
        /// Sets the shared ErrorDuringServiceCall flag and clears it after three seconds. Each call
        /// starts its own timer, so an earlier call's timer can clear a flag set by a later one.
        /// </summary>
        private async void ServiceCallError()
        {
            ErrorDuringServiceCall = true;
            await Task.Delay(3000).ContinueWith(tsk => { ErrorDuringServiceCall = false; });
        }
    }
}
