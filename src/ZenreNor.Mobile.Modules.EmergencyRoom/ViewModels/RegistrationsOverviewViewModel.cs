/*
 * Shows the active emergency registrations grouped by status and lets the user open a patient from
 * the list. On initialization it loads the filter data and builds a registration filter from it.
 * After each filter change, all current filter values are copied into that filter and the data is
 * fetched again. The view model is its own single data provider: it pages active registrations
 * through the registration repository and groups the results by status. Until filter data has
 * loaded, Filter stays null and data retrieval reports a canceled status.
 */
namespace ZenreNor.Mobile.Modules.EmergencyRoom.ViewModels
{
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Filtering;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Models;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Repositories;
    using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
    using ZenreNor.PlatformServices.Shared.Protocol.Filters;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Retrieves the <see cref="RegistrationsOverviewViewModel"/>.
    /// </summary>
    public class RegistrationsOverviewViewModel : PatientSelectionViewModel, ISupportsDataProvider
    {
        private IFilterData _filterData;
        private IRegistrationFilter _filter;

        /// <summary>
        /// FilterData.
        /// </summary>
        public IFilterData FilterData
        {
            get => _filterData;
            set
            {
                _filterData = value;
                RaisePropertyChanged(nameof(FilterData));
            }
        }

        /// <summary>
        /// The filter.
        /// </summary>
        public IRegistrationFilter Filter
        {
            get => _filter;
            set
            {
                // Setting Filter raises no change notification, so SetFilterAsync raises it
                // explicitly.
                _filter = value;
            }
        }

        /// <inheritdoc />
        public RegistrationsOverviewViewModel()
        {
            IsGrouped = true;

            // The selected item arrives as an object and is cast to IPatientInfo, so every list
            // item must implement it.
            SelectionCommand = new AsyncCommand(async selectedPatient => await NavigateToPatient((IPatientInfo)selectedPatient));
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            // The filter data call is awaited after the base initialization, so initialization
            // completes only once the filter is set or left null.
            await SetFilterAsync();
        }

        private async Task SetFilterAsync()
        {
            var filterDataServiceCaller = RepositoryService.GetRepository<IFilterDataRepository>().GetFilterDataServiceCaller();
            // The caller is given this view model's calling context before it runs.
            SetCallingContext(filterDataServiceCaller);
            await filterDataServiceCaller.ExecuteAsync();

            var filterData = filterDataServiceCaller.DataSource;
            // If no filter data comes back, Filter stays null, so ApplyFilterAsync skips reloading
            // and RetrieveDataProviderAsync returns a canceled provider.
            if (filterData != null)
            {
                Filter = new RegistrationFilter(filterData);
                FilterData = filterData;
                // Filter is announced separately because its setter raises nothing.
                RaisePropertyChanged(nameof(Filter));
            }
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);

            // Before filter data has loaded, only the base filtering runs.
            if (Filter != null && FilterData != null)
            {
                // All filters are copied into Filter, not just the changed ones, and then the
                // registrations are fetched again.
                await Filter.SetFilterValueAsync(allFilters.ToList());
                await RetrieveDataAsync();
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model is its only data provider.
            yield return this;
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // With no filter, no service call is made and the provider reports a canceled status.
            if (Filter == null)
            {
                return Task.FromResult(DataProvider.CreateWithCanceledStatus());
            }

            // A new pager is built on each call from the current Filter values.
            var pager = RegistrationRepository.Instance
                                              .GetActiveRegistrationsServiceCaller(Filter)
                                              .AsPager();
            SetCallingContext(pager);

            // Each loaded result is turned into status groups by CreateGroupedRegistrations.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(pager, arg => CreateGroupedRegistrations(arg as IEnumerable<IObjectModel>)));
        }

        private ObservableCollection<ObservableGrouping<IStatus, IRegistration>> CreateGroupedRegistrations(IEnumerable<IObjectModel> registrationsList)
        {
            // The cast assumes every object model is an IRegistration. GroupBy keeps the order in
            // which statuses first appear: for statuses A, B, A it yields group A with two items,
            // then group B.
            var groupingOptions = registrationsList
                .Cast<IRegistration>()
                .GroupBy(r => r.Status, (status, children) => ObservableGrouping.For(status, children));

            return new ObservableCollection<ObservableGrouping<IStatus, IRegistration>>(groupingOptions);
        }
    }
}
