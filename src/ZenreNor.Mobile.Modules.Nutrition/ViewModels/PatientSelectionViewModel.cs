using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// Patient-based selection: lists the patients of one date and target group, optionally narrowed
    /// by location; with a meal moment chosen, the patients' menu holders for that moment. Nothing is
    /// retrieved until a target group is chosen. Uses the filter ids of
    /// <see cref="PatientMealGroupSelectionViewModelV1"/>.
    /// </summary>
    public class PatientSelectionViewModel : CollectionViewModel<ISupportPatient>, ISupportsDataProvider, IViewAppearingAware
    {
        private bool _patientOpened;
        private DateTime _currentDate;
        private MenuTargetGroup _currentMenuTargetGroup;
        private MealMomentOnDate _currentMealMomentOnDate;
        private Location _currentLocation;
        private IEnumerable<MenuTargetGroup> _menuTargetGroups;
        private IEnumerable<MealMomentOnDate> _mealMomentsOnDate;

        /// <summary>
        /// Starts on today, with the date commands moving one day.
        /// </summary>
        public PatientSelectionViewModel()
        {
            SelectionCommand = new AsyncCommand(NavigateToPatient);
            NextDayCommand = new Command(_ => CurrentDate = CurrentDate.AddDays(1));
            PreviousDayCommand = new Command(_ => CurrentDate = CurrentDate.AddDays(-1));
            CurrentDate = DateTime.Today;
            DateFilterDisplayField = new DateFilterDisplayField(DateTime.MinValue, DateTime.MaxValue, NextDayCommand, PreviousDayCommand);
        }

        /// <summary>
        /// The date the patients are listed for.
        /// </summary>
        public DateTime CurrentDate
        {
            get => _currentDate;
            set
            {
                _currentDate = value;
                RaisePropertyChanged(nameof(CurrentDate));
            }
        }

        /// <summary>
        /// The date field of the date filter.
        /// </summary>
        public DateFilterDisplayField DateFilterDisplayField { get; }

        /// <summary>
        /// The chosen menu target group.
        /// </summary>
        public MenuTargetGroup CurrentMenuTargetGroup
        {
            get => _currentMenuTargetGroup;
            set
            {
                _currentMenuTargetGroup = value;
                RaisePropertyChanged(nameof(CurrentMenuTargetGroup));
            }
        }

        /// <summary>
        /// The menu target groups to choose from.
        /// </summary>
        public IEnumerable<MenuTargetGroup> MenuTargetGroups
        {
            get => _menuTargetGroups;
            set
            {
                _menuTargetGroups = value;
                RaisePropertyChanged(nameof(MenuTargetGroups));
            }
        }

        /// <summary>
        /// The plannable meal moments of the date and target group.
        /// </summary>
        public IEnumerable<MealMomentOnDate> MealMomentsOnDate
        {
            get => _mealMomentsOnDate;
            set
            {
                _mealMomentsOnDate = value;
                RaisePropertyChanged(nameof(MealMomentsOnDate));
            }
        }

        /// <summary>
        /// Moves the date one day on.
        /// </summary>
        public ICommand NextDayCommand { get; }

        /// <summary>
        /// Moves the date one day back.
        /// </summary>
        public ICommand PreviousDayCommand { get; }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            MenuTargetGroups = (await MenuRepository.Instance.GetMenuTargetGroupsServiceCaller().ExecuteAsync()).Result.Cast<MenuTargetGroup>();
        }

        /// <inheritdoc />
        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            switch (filter.Id)
            {
                case PatientMealGroupSelectionViewModelV1.DateFilterId:
                    CurrentDate = (DateTime) filter.SelectedObject;
                    await SetMealMomentsOnDateCollection();
                    break;

                case PatientMealGroupSelectionViewModelV1.MenuTargetGroupFilterId:
                    CurrentMenuTargetGroup = (MenuTargetGroup) filter.SelectedObject;
                    await SetMealMomentsOnDateCollection();
                    break;

                case PatientMealGroupSelectionViewModelV1.LocationFilterId:
                    _currentLocation = (Location) filter.SelectedObject;
                    break;

                case PatientMealGroupSelectionViewModelV1.MealMomentOnDateFilterId:
                    _currentMealMomentOnDate = (MealMomentOnDate) filter.SelectedObject;
                    break;
            }
        }

        private async Task SetMealMomentsOnDateCollection()
        {
            MealMomentsOnDate = CurrentMenuTargetGroup == null ? null : (await MealMomentRepository.Instance.GetPlannableMealMomentsOnDate(CurrentDate, CurrentMenuTargetGroup.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        private async Task NavigateToPatient(object selectedItem)
        {
            _patientOpened = true;
            // The patient page gets the target group and date through the patient itself.
            var patient = ((ISupportPatient) selectedItem).Patient;
            patient.MenuTargetGroup = CurrentMenuTargetGroup;
            patient.Date = CurrentDate;
            await ServiceLocator.Default.GetService<IApplicationService>().ShowAuthorizedPageAsync(patient);
        }

        /// <summary>
        /// Reloads the list once when the view appears again after a patient was opened.
        /// </summary>
        public async void OnViewAppearing()
        {
            if (IsInitialized && _patientOpened)
            {
                _patientOpened = false;
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            }
        }

        /// <inheritdoc />
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("NUT_PATMEALGRP");
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("NUT_PMHOLD");
            if (CurrentMenuTargetGroup == null)
            {
                return DataProvider.CreateWithRetrievalNotInitiatedStatus();
            }

            // Without a meal moment the patients come as their meal groups; with one, as their
            // menu holders for that moment.
            IEnumerable<ISupportPatient> patients = _currentMealMomentOnDate == null
                ? (await PatientMealGroupRepository.Instance.GetPatientMealGroupsForPatientSelection(CurrentDate, CurrentMenuTargetGroup.ObjectId, _currentLocation?.ObjectId).ExecuteAsync()).Result
                : (await PatientMenuHolderRepository.Instance.GetPatientMenuHoldersForPatientSelection(CurrentDate, CurrentMenuTargetGroup.ObjectId, _currentMealMomentOnDate.MealMoment.ObjectId, _currentLocation?.ObjectId).ExecuteAsync()).Result;

            return patients == null ? DataProvider.CreateWithFaultedStatus() : DataProvider.CreateWithRetrievedStatus(patients);
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
