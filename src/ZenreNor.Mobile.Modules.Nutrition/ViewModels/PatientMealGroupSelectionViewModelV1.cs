/*
 * Lists patient meal groups for a chosen date, menu target group, optional location and optional
 * meal moment, and opens a patient page when one is selected. Filter changes store the chosen
 * values in fields. Date and target group changes also reload the plannable meal moments, because
 * that list depends on both. ApplyFilterAsync and OnViewAppearing rerun retrieval, which calls
 * RetrieveDataProviderAsync, the only provider returned by GetDataProviders, to read the stored
 * values. Returning from a patient page triggers a reload through the _patientOpened flag.
 */
using ZenreNor.Mobile.Modules.Nutrition.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class PatientMealGroupSelectionViewModelV1 : CollectionViewModel<PatientMealGroup>, ISupportsDataProvider, IViewAppearingAware
    {
        /// <summary>
        /// Set when a patient page is opened, so the next OnViewAppearing knows to reload the list.
        /// </summary>
        private bool _patientOpened = false;
        private DateTime _currentDate;
        private MenuTargetGroup _currentMenuTargetGroup;
        private MealMomentOnDate _currentMealMomentOnDate;
        private Location _currentLocation;
        private IEnumerable<MenuTargetGroup> _menutargetGroups;
        private IEnumerable<MealMomentOnDate> _mealMomentsOnDate;
        private IEnumerable<ItemAction> _itemActionsSource;

        public PatientMealGroupSelectionViewModelV1()
        {
            SelectionCommand = new AsyncCommand(NavigateToPatient);
            NextDayCommand = new Command(obj => NextDay(obj as object));
            PreviousDayCommand = new Command(obj => PreviousDay(obj as object));
            // The list starts on today's date, with the time part set to midnight.
            CurrentDate = DateTime.Today;
            // The date display field has no bounds and uses the same next and previous commands to
            // step the date.
            DateFilterDisplayField = new DateFilterDisplayField(DateTime.MinValue, DateTime.MaxValue, NextDayCommand, PreviousDayCommand);
        }

        private void NextDay(object obj)
        {
            // This only moves CurrentDate and raises its change notice; it does not reload meal
            // moments or data itself.
            CurrentDate = CurrentDate.AddDays(1);
        }

        private void PreviousDay(object obj)
        {
            CurrentDate = CurrentDate.AddDays(-1);
        }

        public const string MenuTargetGroupFilterId = "MenuTargetGroup";
        public const string DateFilterId = "Date";
        public const string LocationFilterId = "Location";
        public const string MealMomentOnDateFilterId = "MealMomentOnDate";

        public DateTime CurrentDate
        {
            get { return _currentDate; }
            set
            {
                _currentDate = value;
                RaisePropertyChanged(nameof(CurrentDate));
            }
        }

        public DateFilterDisplayField DateFilterDisplayField { get; }

        public MenuTargetGroup CurrentMenuTargetGroup
        {
            get { return _currentMenuTargetGroup; }
            set
            {
                _currentMenuTargetGroup = value;
                RaisePropertyChanged(nameof(CurrentMenuTargetGroup));
            }
        }

        public IEnumerable<MenuTargetGroup> MenuTargetGroups
        {
            get { return _menutargetGroups; }
            set
            {
                _menutargetGroups = value;
                RaisePropertyChanged(nameof(MenuTargetGroups));
            }
        }

        public IEnumerable<MealMomentOnDate> MealMomentsOnDate
        {
            get { return _mealMomentsOnDate; }
            set
            {
                _mealMomentsOnDate = value;
                RaisePropertyChanged(nameof(MealMomentsOnDate));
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

        public ICommand SelectMenuCommand { get; }

        public ICommand NextDayCommand { get; }

        public ICommand PreviousDayCommand { get; }

        protected override async System.Threading.Tasks.Task InitializeDataAsync()
        {
            var menuTargetGroupResult = await MenuRepository.Instance.GetMenuTargetGroupsServiceCaller().ExecuteAsync();
            // Each result item is cast to MenuTargetGroup, so the service must return that
            // concrete type.
            MenuTargetGroups = menuTargetGroupResult.Result.Cast<MenuTargetGroup>();
        }

        public override async System.Threading.Tasks.Task OnFilterChangedAsync(IFilter filter, System.Collections.Generic.List<FilterExpression> filterExpressions)
        {
            // Filter ids that match no case are ignored. Location and meal moment choices are only
            // stored, and they take effect at the next retrieval.
            switch (filter.Id)
            {
                case DateFilterId:
                    CurrentDate = (DateTime) filter.SelectedObject;
                    await SetMealMomentsOnDateCollection();
                    break;

                case MenuTargetGroupFilterId:
                    {
                        CurrentMenuTargetGroup = (MenuTargetGroup) filter.SelectedObject;
                        await SetMealMomentsOnDateCollection();
                        break;
                    }
                case LocationFilterId:
                    _currentLocation = (Location) filter.SelectedObject;
                    break;

                case MealMomentOnDateFilterId:
                    {
                        _currentMealMomentOnDate = (MealMomentOnDate) filter.SelectedObject;
                        break;
                    }
            }
        }

        private async System.Threading.Tasks.Task SetMealMomentsOnDateCollection()
        {
            // With no target group the meal moment list is cleared to null rather than fetched.
            this.MealMomentsOnDate = CurrentMenuTargetGroup == null ? null : (await MealMomentRepository.Instance.GetPlannableMealMomentsOnDate(CurrentDate, CurrentMenuTargetGroup.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
        }

        public override async System.Threading.Tasks.Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // Every apply reruns the full retrieval, whichever filters changed.
            await (base.RetrieveDataAsync().WithActivityIndicatorAsync(this));
        }

        private async System.Threading.Tasks.Task NavigateToPatient(object selectedItem)
        {
            // The flag is raised before the page is shown. The patient data receives the current
            // group and date, so the opened page reflects this screen's filters.
            _patientOpened = true;
            var patientSelectionNutritionData = ((ISupportPatient) selectedItem).Patient;
            patientSelectionNutritionData.MenuTargetGroup = CurrentMenuTargetGroup;
            patientSelectionNutritionData.Date = CurrentDate;
            await ServiceLocator.Default.GetService<IApplicationService>().ShowAuthorizedPageAsync(patientSelectionNutritionData);
        }

        public async void OnViewAppearing()
        {
            // The reload happens only after initialization and after returning from a patient
            // page. The flag is cleared first, so later appearances do not reload again.
            if (IsInitialized && _patientOpened)
            {
                _patientOpened = false;
                await (RetrieveDataAsync().WithActivityIndicatorAsync(this));
            }
        }

        public async System.Threading.Tasks.Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Cached patient meal group reads are dropped first, so each retrieval fetches fresh
            // data.
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("NUT_PATMEALGRP");
            if (CurrentMenuTargetGroup == null)
            {
                // Without a target group, nothing is requested and the provider reports that
                // retrieval was not started.
                return DataProvider.CreateWithRetrievalNotInitiatedStatus();
            }

            var patientMealGroups =
                (await PatientMealGroupRepository.Instance.GetPatientMealGroupsForSelection(CurrentDate, CurrentMenuTargetGroup.ObjectId, _currentLocation?.ObjectId).ExecuteAsync()).Result?.Cast
                    <PatientMealGroup>();

            // A null service result is reported as a faulted retrieval.
            if (patientMealGroups == null) return DataProvider.CreateWithFaultedStatus();

            if (_currentMealMomentOnDate == null)
            {
                return DataProvider.CreateWithRetrievedStatus(patientMealGroups);
            }

            // With a meal moment chosen, each group is replaced by its first menu holder for that
            // moment. A group with no such holder becomes a null entry, so three groups where one
            // lacks the moment still give three items, one of them null.
            return DataProvider.CreateWithRetrievedStatus(patientMealGroups.Select(patientMealGroup => patientMealGroup.PatientMenuHolders.FirstOrDefault(holder => holder.MealMoment.GetObjectId() == _currentMealMomentOnDate.MealMoment.GetObjectId())));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
