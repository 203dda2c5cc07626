/*
 * Drives a surgery schedule screen that shows one day at a time. On start it builds a filter group
 * from the surgery schedule filter plus a date option set to today. Filter changes update
 * ScheduleDate or the surgery filter, which is saved, and data is then reloaded. Previous and next
 * commands ask the repository for the nearest day with procedures, and step one calendar day when
 * none is returned. RetrieveDataProviderAsync builds a paged schedule caller for ScheduleDate and
 * stores it in the middle of three SchedulesObjects.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.OR.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.OR.ViewModels
{
    public class SurgeryScheduleViewModel : PatientSelectionViewModel, ISelectPatientByMySurgeryScheduleViewModelTestHandles, ISupportsDataProvider
    {
        /// <summary>
        /// Index 0 is the previous day, 1 the current day and 2 the next day. These match the three
        /// entries of SchedulesObjects and the values set through SelectedIndex.
        /// </summary>
        private const int         previousDayIndex = 0;
        private const int         currentDayIndex  = 1;
        private const int         nextDayIndex     = 2;
        
        private DateFilterOption _dateFilterOption;

        private IList<FilterGroup>  _filterRootSource;

        private ICommand _previousDayCommand;

        private ICommand _nextDayCommand;

        private DateTime? _scheduleDate;

        private ISurgeryScheduleFilter _surgeryScheduleFilter;

        public DateFilterDisplayField DateDisplayValue { get; }

        /// <summary>
        /// CreateCommands must run before DateDisplayValue is built, because the display field
        /// receives the two commands. Swapping the order would hand it null commands.
        /// </summary>
        public SurgeryScheduleViewModel() {
            CreateCommands();
            SurgeryScheduleFilter = new SurgeryScheduleFilter();
            DateDisplayValue = new DateFilterDisplayField(DateTime.MinValue, DateTime.MaxValue, NextDayCommand, PreviousDayCommand);
        }

        public IList<FilterGroup> FilterRootSource
        {
            get { return _filterRootSource; }
            set
            {
                _filterRootSource = value;
                RaisePropertyChanged();
            }
        }

        public ICommand PreviousDayCommand
        {
            get { return _previousDayCommand; }
            protected set
            {
                _previousDayCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand NextDayCommand
        {
            get { return _nextDayCommand; }
            protected set
            {
                _nextDayCommand = value;
                RaisePropertyChanged();
            }
        }

        public DateTime? ScheduleDate
        {
            get { return _scheduleDate; }
            set
            {
                // Raises PropertyChanged only when the date actually changes, so setting the same
                // date again causes no notification.
                if (_scheduleDate != value)
                {
                    _scheduleDate = value; 
                    RaisePropertyChanged();
                }
            }
        }

        public ISurgeryScheduleFilter SurgeryScheduleFilter
        {
            get { return _surgeryScheduleFilter; }
            private set
            {
                _surgeryScheduleFilter = value;
                RaisePropertyChanged();
            }
        }

        protected override async Task InitializeDataAsync() {
            var surgeryScheduleResource = RepositoryService.GetRepository<IOperatingRoomRepository>();
            // The filter UI is built only when the repository reports that the schedule call can
            // run. Filter data is loaded in either case.
            if(await surgeryScheduleResource.CanSurgeryScheduleServiceCallerExecute())
            {
                 await SetupFilterAsync().WithActivityIndicatorAsync(this);    
            }
            await SurgeryScheduleFilter.LoadFilterDataAsync().WithActivityIndicatorAsync(this);
        }

        private async Task SetupFilterAsync() {
            var filtergroups = new List<FilterGroup>();
            var filterGroup = new FilterGroup();
            await SurgeryScheduleFilter.LoadFilterDataAsync().WithActivityIndicatorAsync(this);
            await SurgeryScheduleFilter.SetupFilterAsync(filterGroup).WithActivityIndicatorAsync(this);
            // The id "Date" is what OnFilterChangedAsync compares against, so the two strings must
            // stay equal. The option starts at today.
            _dateFilterOption = new DateFilterOption("Date", "", "", displayField: DateDisplayValue, selectedObject: DateTime.Today){};
            filterGroup.Add(_dateFilterOption);
            filtergroups.Add(filterGroup);
            FilterRootSource = filtergroups;
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            
            // A date change only updates ScheduleDate and the date option. Other filters go to the
            // base class, are applied to the surgery filter, and are then saved.
            if (filter.Id.Equals("Date"))
            {
                ScheduleDate = (DateTime)filter.SelectedObject;
                _dateFilterOption.SelectedObject = ScheduleDate;
            }
            else
            {
              await base.OnFilterChangedAsync(filter, filterExpressions);
              SurgeryScheduleFilter.ApplyFilter(filter);
              await SurgeryScheduleFilter.SaveFilterDataAsync();
            }
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set) {
            // The steps run in order: apply the changed filters, save the surgery filter, then
            // reload, so the new data uses the saved filter.
            await base.ApplyFilterAsync(changedFilters, allFilters, set).WithActivityIndicatorAsync(this);
            await SurgeryScheduleFilter.SaveFilterDataAsync().WithActivityIndicatorAsync(this);
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Explicit interface implementation, so this reload is reachable only through that
        /// interface, not as a public member of the view model.
        /// </summary>
        Task ISelectPatientByMySurgeryScheduleViewModelTestHandles.RetrieveSurgerySchedule() {
            return RetrieveDataAsync();
        }

        private void CreateCommands() {
            PreviousDayCommand = new AsyncCommand(async _ => await DoPreviousDayAsync());
            NextDayCommand = new AsyncCommand(async _ => await DoNextDayAsync());
        }

        private async Task DoNextDayAsync() {
            // Requires ScheduleDate to have a value, otherwise .Value throws
            // InvalidOperationException.
            var fromDate = (DateTime)await RepositoryService
                .GetRepository<IOperatingRoomRepository>()
                .GetNextDateWithSurgicalProceduresServiceCaller(ScheduleDate.Value, SurgeryScheduleFilter)
                .ExecuteAsync()
                .WithActivityIndicatorAsync(this);
            // A default DateTime from the service means no later date was found, so the view moves
            // one calendar day forward, for example day D becomes D+1.
            if (fromDate == default(DateTime))
            {
                fromDate = ScheduleDate.Value.AddDays(1);
            }
           
            ScheduleDate = fromDate;
            _dateFilterOption.SelectedObject = fromDate;            
        }

        private async Task DoPreviousDayAsync()
        {
            var fromDate = (DateTime)await RepositoryService
                .GetRepository<IOperatingRoomRepository>()
                .GetPreviousDateWithSurgicalProceduresServiceCaller(ScheduleDate.Value, SurgeryScheduleFilter)
                .ExecuteAsync()
                .WithActivityIndicatorAsync(this);
            // As in DoNextDayAsync, a default result falls back to one calendar day back, so day D
            // becomes D-1.
            if (fromDate == default(DateTime))
            {
                fromDate = ScheduleDate.Value.AddDays(-1);
            }
           
            ScheduleDate = fromDate;
            _dateFilterOption.SelectedObject = fromDate;            
        }

        public int SelectedIndex
        {
            // Always reports 1 (the current day). A view setting 0 or 2 triggers a step and is
            // then notified back to 1.
            get { return 1; }
            set
            {
                OnSelectedIndexChanged(value);
            }
        }
        
        private async void OnSelectedIndexChanged(int newValue)
        {
            // Setting 1 returns at once. Any value other than 0 or 2 skips both branches and only
            // re-raises the notification.
            if (SelectedIndex == newValue) { return; }
            
            if(newValue == previousDayIndex)
            {
                await DoPreviousDayAsync();
            }
            else if(newValue == nextDayIndex)
            {
                await DoNextDayAsync();
            }
            RaisePropertyChanged(nameof(SelectedIndex));
        }

        public Task<DataProvider> RetrieveDataProviderAsync() {
            // With no date chosen yet, the provider reports that retrieval was not started, and no
            // service call is built.
            if (ScheduleDate == null) {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            var serviceCaller = RepositoryService.GetRepository<IOperatingRoomRepository>().SurgeryScheduleServiceCaller(ScheduleDate.Value, SurgeryScheduleFilter).AsPager();
            SetCallingContext(serviceCaller);
            // SelectedIndex is always 1, so the caller is stored in the middle SchedulesObject,
            // which stands for the current day.
            SchedulesObjects[SelectedIndex].ServiceCaller = serviceCaller;
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }
        
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders() {
            // The view model is its own and only data provider.
            yield return this;
        }
        
        /// <summary>
        /// Three entries, one per day index (previous, current, next).
        /// </summary>
        private List<SchedulesObject> _schedulesObjects = new List<SchedulesObject>{ new SchedulesObject(), new SchedulesObject(), new SchedulesObject()};

        public List<SchedulesObject> SchedulesObjects
        {
            get { return _schedulesObjects; }
            set
            {
                _schedulesObjects = value;
                RaisePropertyChanged();
            }
        }

        public class SchedulesObject : Notifier
        {
            private IServiceCaller _serviceCaller;

            public IServiceCaller ServiceCaller
            {
                get { return _serviceCaller; }
                internal set
                {
                    _serviceCaller = value;
                    RaisePropertyChanged();
                }
            }
        }
    }
}
