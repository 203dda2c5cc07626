/*
 * Lists a patient's goal registrations in two groups, not-completed first and completed after, and
 * opens the goal report for a tapped entry. A shared care-instance-type filter object supplies the
 * selected type id for the service call. This view model registers with that object for refreshes
 * when it is built and unregisters on dispose. When that filtering is enabled, initialization
 * builds one filter group around its option. Filter changes and applications go to the filter
 * object after the base handling.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Filters;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    public class GoalRegistrationsViewModel : CollectionViewModel<object>, ISupportsDataProvider
    {
        private IEnumerable<FilterGroup> _filter;

        public NursingCareInstanceTypeFilter NursingCareInstanceTypeFilter { get; }

        public AsyncCommand GoalRegistrationClickedCommand { get; }

        public IEnumerable<FilterGroup> Filter
        {
            get => _filter;

            set
            {
                _filter = value;
                RaisePropertyChanged(nameof(Filter));
            }
        }

        public GoalRegistrationsViewModel(NursingCareInstanceTypeFilter nursingCareInstanceTypeFilter)
        {
            IsGrouped = true;
            NursingCareInstanceTypeFilter = nursingCareInstanceTypeFilter;
            NursingCareInstanceTypeFilter.RegisterRefresh(this);
            // The command argument is cast to GoalRegistration, so the command must be bound to
            // items of that type.
            GoalRegistrationClickedCommand = new AsyncCommand(obj => NavigateToGoalReportForGoalRegistrationAsync((GoalRegistration)obj));
        }

        private Task NavigateToGoalReportForGoalRegistrationAsync(GoalRegistration goalRegistration)
        {
            // The tapped registration is the only argument passed to the action link route.
            return ActionLink.ExecuteAsync("GoalReports/ShowGoalReportForGoalRegistrationView", new object[] { goalRegistration });
        }

        protected override async Task InitializeDataAsync()
        {
            // Base initialization runs first. The filter bar is set up only afterwards and only
            // when care-instance-type filtering is enabled; otherwise HasFilter keeps its default.
            await base.InitializeDataAsync();

            if (NursingCareInstanceTypeFilter.HasCareInstanceTypeFilteringEnabled)
            {
                HasFilter = true;
                CreateNursingCareInstanceTypeFilter();
            }
        }

        private void CreateNursingCareInstanceTypeFilter()
        {
            List<FilterGroup> filterGroups = new List<FilterGroup>();
            // One AND group with an empty title, holding only the care-instance-type option.
            FilterGroup group = new FilterGroup(string.Empty, FilterType.GenericAnd);
            group.Add(NursingCareInstanceTypeFilter.ObjectFilterOption);
            filterGroups.Add(group);
            Filter = filterGroups;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The selected type id is read each time a provider is requested, so a reload after a
            // filter change fetches registrations for the new type.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                                  GoalReportRepository.Instance
                                                          .GetGoalRegistrationsForPatientServiceCaller(
                                                                   NursingCareInstanceTypeFilter.GetSelectedCareInstanceTypeId()),
                                  obj => GroupByIsActive((IEnumerable<IObjectModel>)obj)));
        }

        private object GroupByIsActive(
            IEnumerable<IObjectModel> goalRegistrations)
        {
            // Ordering by the bool key puts the false group first; for example, two open
            // registrations and one completed one give [false: 2] then [true: 1].
            return goalRegistrations.Cast<GoalRegistration>()
                                    .GroupBy(goalRegistration => goalRegistration.IsCompleted)
                                    .OrderBy(group => group.Key);
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);
            // The shared filter object records the changed filter only after the base handling has
            // finished.
            NursingCareInstanceTypeFilter.OnFilterChanged(filter);
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
            // The shared filter is refreshed only after the base apply has completed.
            await NursingCareInstanceTypeFilter.RefreshAsync();
        }

        protected override void Dispose()
        {
            base.Dispose();
            // Undoes the constructor's registration, so the shared filter no longer refreshes this
            // instance.
            NursingCareInstanceTypeFilter.UnregisterRefresh(this);
        }
    }
}
