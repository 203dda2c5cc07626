/*
 * Lists a patient's menu holders for one day, grouped by menu type, and lets the user move between
 * days and add, open or delete menus. The constructor takes the date and target group from the
 * patient when it carries selection data, otherwise it starts today. Every action runs a
 * PatientMenuController action link through ExecuteActionLinkWithRefresh under the activity
 * indicator, passing the current date and target group id or the chosen holder.
 * RetrieveDataProviderAsync clears the holder cache, loads nutrition information first and then
 * the holders, and reports a faulted provider if either load returns null.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <inheritdoc />
    public class PatientMenuHoldersOverviewViewModelV1 : NutritionBaseCollectionViewModel<PatientMenuHolder>,
        ISupportsDataProvider
    {
        private IMenuTargetGroup _menuTargetGroup;

        /// <summary>
        /// Backing field for CurrentDate; DateDescription is derived from it.
        /// </summary>
        private DateTime _currentDate;

        private IEnumerable<ItemAction> _itemActionsSource;

        private PatientNutritionInformation _patientNutritionInformation;

        public DateTime CurrentDate
        {
            // Raises no change for CurrentDate itself, only for DateDescription.
            get => _currentDate;
            set
            {
                // Set before notifying, so bindings re-read DateDescription using the new date.
                _currentDate = value;
                RaisePropertyChanged(nameof(DateDescription));
            }
        }

        public string DateDescription
        {
            get
            {
                // Comparisons use .Date, so the time part is ignored; a CurrentDate one day after
                // today at any hour yields the Tomorrow text.
                if (CurrentDate.Date == DateTime.Today)
                {
                    return Strings.PatientMenuHoldersOverview_DateSelection_Today;
                }

                if (CurrentDate.Date == DateTime.Today.AddDays(1))
                {
                    return Strings.PatientMenuHoldersOverview_DateSelection_Tomorrow;
                }

                if (CurrentDate.Date == DateTime.Today.AddDays(-1))
                {
                    return Strings.PatientMenuHoldersOverview_DateSelection_Yesterday;
                }

                // Dates more than a day away from today fall through to the full formatted date.
                return CurrentDate.FullDate();
            }
        }

        public IEnumerable<ItemAction> ItemActionsSource
        {
            get => _itemActionsSource;
            private set
            {
                _itemActionsSource = value;
                RaisePropertyChanged(nameof(ItemActionsSource));
            }
        }

        public ICommand AddRelationMenuCommand { get; }
        /// <summary>
        /// The protected setter lets derived view models replace the add-extra behavior.
        /// </summary>
        public ICommand AddExtraMenuCommand { get; protected set; }
        public ICommand AddCustomMenuCommand { get; }
        public ICommand NextDayCommand { get; }

        public ICommand PreviousDayCommand { get; }

        public PatientNutritionInformation PatientNutritionInformation
        {
            get => _patientNutritionInformation;
            private set
            {
                _patientNutritionInformation = value;
                RaisePropertyChanged(nameof(PatientNutritionInformation));
            }
        }

        public PatientMenuHoldersOverviewViewModelV1(IPatientInfo patient)
        {
            // Matches the grouped sequence that RetrieveDataProviderAsync returns.
            IsGrouped = true;
            if (patient is IPatientSelectionNutritionData selectionNutritionData)
            {
                // Without selection data _menuTargetGroup stays null, so every later call passes a
                // null target group id.
                _menuTargetGroup = selectionNutritionData.MenuTargetGroup;
                CurrentDate = selectionNutritionData.Date;
            }
            else
            {
                CurrentDate = DateTime.Today;
            }

            NextDayCommand = new Command(NextDay);
            PreviousDayCommand = new Command(PreviousDay);
            SelectionCommand = new AsyncCommand(SelectPatientMenuHolder);
            // CurrentDate is read inside the lambda when the command runs, so day navigation
            // changes which date a new menu is added for.
            AddExtraMenuCommand = new AsyncCommand(async _ => await ExecuteActionLinkWithRefresh(
                $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.AddExtraMenu)}",
                CurrentDate, _menuTargetGroup?.ObjectId).WithActivityIndicatorAsync(this));
            AddRelationMenuCommand = new AsyncCommand(async _ => await ExecuteActionLinkWithRefresh(
                $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.AddRelationMenu)}",
                CurrentDate, _menuTargetGroup?.ObjectId).WithActivityIndicatorAsync(this));
            AddCustomMenuCommand = new AsyncCommand(async _ => await ExecuteActionLinkWithRefresh(
                $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.AddCustomMenu)}",
                CurrentDate, _menuTargetGroup?.ObjectId).WithActivityIndicatorAsync(this));
            // The only action is delete; it is enabled only when CanExecuteCommand yields exactly
            // true for the holder's delete command.
            ItemActionsSource = new List<ItemAction>
            {
                new ItemAction(Strings.MenusView_ActionsMenu_Action_Delete,
                    async patientMenuHolder => await ExecuteActionLinkWithRefresh(
                        $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.DeletePatientMenu)}",
                        ((PatientMenuHolder) patientMenuHolder).PatientMenu.ObjectId).WithActivityIndicatorAsync(this),
                    patientMenuHolder => ((PatientMenuHolder) patientMenuHolder).CanExecuteCommand("commands.patientmenuholder.delete") == true,
                    null)
            };
        }

        private async void NextDay(object obj)
        {
            // The date moves before the reload so the reload fetches the new day.
            CurrentDate = CurrentDate.AddDays(1);
            await RetrieveDataAsync();
        }

        private async void PreviousDay(object obj)
        {
            CurrentDate = CurrentDate.AddDays(-1);
            await RetrieveDataAsync();
        }

        protected virtual async Task SelectPatientMenuHolder(object holder)
        {
            PatientMenuHolder patientMenuHolder = (PatientMenuHolder) holder;
            // A holder whose menu id is void has no menu yet, so selection adds one; otherwise the
            // existing menu is updated.
            if (patientMenuHolder.PatientMenu.ObjectId.IsVoid)
            {
                await ExecuteActionLinkWithRefresh(
                    $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.AddPatientMenu)}",
                    patientMenuHolder).WithActivityIndicatorAsync(this);
            }
            else
            {
                await ExecuteActionLinkWithRefresh(
                    $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.UpdatePatientMenu)}",
                    patientMenuHolder).WithActivityIndicatorAsync(this);
            }
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Invalidates cached reads for the holder class before fetching for the current date.
            ServiceLocator.Default.GetService<IReadCache>()
            .InvalidateClassId("NUT_PMHOLD");
            // Nutrition information is loaded first; when it is null the holders are never
            // requested.
            var nutritionInformationResult = await MenuRepository.Instance.GetPatientNutritionInformation(CurrentDate, _menuTargetGroup?.ObjectId)
                .ExecuteAsync().WithActivityIndicatorAsync(this);
            PatientNutritionInformation = (PatientNutritionInformation) nutritionInformationResult;
            if (PatientNutritionInformation == null)
            {
                return DataProvider.CreateWithFaultedStatus();
            }

            var serviceResult = await PatientMenuHolderRepository.Instance
                .GetPatientMenuHolders(CurrentDate, _menuTargetGroup?.ObjectId)
                .ExecuteAsync().WithActivityIndicatorAsync(this);

            var holders = serviceResult.Result;
            // Only a null result faults; an empty list still yields a retrieved provider with no
            // groups.
            if (holders == null)
            {
                return DataProvider.CreateWithFaultedStatus();
            }
            
            // Holders at 08:00 type B, 08:00 type A and 12:00 sort as A, B, then 12:00; GroupBy
            // keeps the order in which each type description first appears.
            return DataProvider.CreateWithRetrievedStatus(holders
                .OrderBy(holder => holder.DateTime)
                .ThenBy(holder => holder.PatientMenuTypeCode)
                .GroupBy(holder => holder.PatientMenuType.Description));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This instance is the only data provider returned, through its own
            // RetrieveDataProviderAsync.
            yield return this;
        }
    }
}
