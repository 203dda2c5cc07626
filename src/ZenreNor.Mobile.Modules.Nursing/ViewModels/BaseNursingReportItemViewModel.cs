using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Filters;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Base of the nursing report lists: the current nursing view's problem registrations with the
    /// reports of the last two weeks, the care instance type filter and the search in the report.
    /// Subclasses choose the service caller and how report items and problem registrations open.
    /// </summary>
    public abstract class BaseNursingReportItemViewModel : CollectionViewModel<BaseReportHolder>, ISupportsDataProvider
    {
        private BaseNursingReportHandler _nursingReportHandler;
        private string _searchText;
        private bool _isFilteringWithSearchTerm;
        private bool _isSearchSupported;
        private bool _hasReports;
        private IEnumerable<FilterGroup> _filter;

        /// <summary>
        /// The filter set last applied from the filter view; passed on to the report service calls.
        /// </summary>
        protected FilterSet _filterSet;

        /// <summary>
        /// Gets or sets the handler that groups the report items and holds the problem registration categories.
        /// </summary>
        public BaseNursingReportHandler NursingReportHandler
        {
            get => _nursingReportHandler;
            set
            {
                _nursingReportHandler = value;
                RaisePropertyChanged(nameof(NursingReportHandler));
            }
        }

        /// <summary>
        /// Gets the care instance type filter.
        /// </summary>
        public NursingCareInstanceTypeFilter NursingCareInstanceTypeFilter { get; }

        /// <summary>
        /// Gets the available filters for this view model.
        /// </summary>
        public IEnumerable<FilterGroup> Filter
        {
            get => _filter;
            set
            {
                _filter = value;
                RaisePropertyChanged(nameof(Filter));
            }
        }

        /// <summary>
        /// Gets the nursing view of the current user.
        /// </summary>
        public INursingView CurrentNursingView => NursingReportDataHolder.Instance.CurrentNursingView;

        /// <summary>
        /// Gets or sets the current search text.
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the reports are limited by the search text.
        /// </summary>
        public bool IsFilteringWithSearchTerm
        {
            get => _isFilteringWithSearchTerm;
            set
            {
                _isFilteringWithSearchTerm = value;
                RaisePropertyChanged(nameof(IsFilteringWithSearchTerm));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the server supports searching in the report.
        /// </summary>
        public bool IsSearchSupported
        {
            get => _isSearchSupported;
            private set
            {
                _isSearchSupported = value;
                RaisePropertyChanged(nameof(IsSearchSupported));
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are problem registrations or reports to show.
        /// </summary>
        public bool HasReports
        {
            get => _hasReports;
            private set
            {
                _hasReports = value;
                RaisePropertyChanged(nameof(HasReports));
            }
        }

        /// <summary>
        /// Opens the search history and applies the chosen search text.
        /// </summary>
        public AsyncCommand SearchbarFocusedCommand { get; }

        /// <summary>
        /// Clears the search text and shows all reports again.
        /// </summary>
        public AsyncCommand ResetSearchDataCommand { get; }

        /// <summary>
        /// Opens the detail of the problem registration passed as parameter.
        /// </summary>
        public AsyncCommand ProblemRegistrationSelectedCommand { get; }

        /// <summary>
        /// Opens the view to add reports.
        /// </summary>
        public AsyncCommand AddReportsCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseNursingReportItemViewModel"/> class.
        /// </summary>
        protected BaseNursingReportItemViewModel()
        {
            IsGrouped = true;
            HideFloatingActionButton = true;

            NursingCareInstanceTypeFilter = new NursingCareInstanceTypeFilter();
            NursingCareInstanceTypeFilter.RegisterRefresh(this);

            SearchbarFocusedCommand = new AsyncCommand(obj => NavigateToSearchPageAsync());
            ResetSearchDataCommand = new AsyncCommand(obj => ApplySearchTextAsync(string.Empty));
            ProblemRegistrationSelectedCommand = new AsyncCommand(obj => OpenProblemRegistrationDetailAsync((IProblemRegistration)obj));
            AddReportsCommand = new AsyncCommand(obj => AddReportsAsync());

            MessagingService.Subscribe<RefreshNursingReportsMessage>(this, async msg => await ReloadReportsAsync());
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            await Task.WhenAll(
                NursingReportDataHolder.Instance.InitializeReportDataAsync(),
                NursingCareInstanceTypeFilter.InitializeAsync());

            IsSearchSupported = await NursingReportRepository.Instance.SupportsSearchInReportAsync();

            if (NursingCareInstanceTypeFilter.HasCareInstanceTypeFilteringEnabled)
            {
                HasFilter = true;
                FilterGroup filterGroup = new FilterGroup(string.Empty, FilterType.And);
                filterGroup.Add(NursingCareInstanceTypeFilter.ObjectFilterOption);
                Filter = new List<FilterGroup> { filterGroup };
            }

            // Without a nursing view there is nothing to report on; the data provider then reports
            // "not initiated".
            if (CurrentNursingView != null)
            {
                await SetNursingProblemRegistrationCategoriesAsync(CurrentNursingView);
                DetermineReportServiceCaller(CurrentNursingView);
            }
        }

        /// <summary>
        /// Loads the problem registration categories of the nursing view for the selected care
        /// instance type, and determines whether reports can be added.
        /// </summary>
        /// <param name="nursingView">The nursing view.</param>
        protected async Task SetNursingProblemRegistrationCategoriesAsync(INursingView nursingView)
        {
            NursingReportHandler.NursingProblemRegistrationCategories =
                (await NursingReportRepository.Instance
                    .GetNursingProblemRegistrationCategoriesServiceCaller(nursingView.ObjectId, NursingCareInstanceTypeFilter.GetSelectedCareInstanceTypeId())
                    .ExecuteAsync()).Result;

            if (NursingReportHandler.NursingProblemRegistrationCategories != null)
            {
                await NursingReportDataHolder.Instance.DetermineCanAddReportAsync(NursingReportHandler.NursingProblemRegistrationCategories);
            }

            HideFloatingActionButton = !((NursingReportDataHolder.Instance.CanAddOrUpdateReport ?? false) ||
                                         (NursingReportDataHolder.Instance.CanAddOrUpdateReportForGeneralReport ?? false));
        }

        /// <summary>
        /// Determines whether this instance has items.
        /// </summary>
        /// <returns>True when a problem registration category holds a registration.</returns>
        protected virtual bool DetermineHasReports()
        {
            return NursingReportHandler?.NursingProblemRegistrationCategories?.Any(category => category.Any()) ?? false;
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            HasReports = DetermineHasReports();
        }

        /// <summary>
        /// Opens the detail view of a problem registration.
        /// </summary>
        /// <param name="problemRegistration">The problem registration.</param>
        protected abstract Task OpenProblemRegistrationDetailAsync(IProblemRegistration problemRegistration);

        /// <summary>
        /// Sets the service caller that retrieves the reports.
        /// </summary>
        /// <param name="nursingView">The nursing view.</param>
        protected abstract void DetermineReportServiceCaller(INursingView nursingView = null);

        /// <summary>
        /// Retrieves the data provider.
        /// </summary>
        public abstract Task<DataProvider> RetrieveDataProviderAsync();

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc />
        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);
            NursingCareInstanceTypeFilter.OnFilterChanged(filter);
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
            _filterSet = set;
            DetermineReportServiceCaller(CurrentNursingView);
            await NursingCareInstanceTypeFilter.RefreshAsync();
        }

        private async Task NavigateToSearchPageAsync()
        {
            string resultSearchText = await ActionLink.ExecuteAsync<string>("NursingReport/ShowSearchHistoryView", SearchText);
            // An empty result or the current term means nothing changes.
            if (string.IsNullOrWhiteSpace(resultSearchText) || resultSearchText.Equals(SearchText))
            {
                return;
            }

            // A new search term changes the stored search history, so its cached copy is
            // invalidated before the reports are reloaded.
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("VPK_SEARCHHISTORY");
            await ApplySearchTextAsync(resultSearchText);
        }

        private async Task ApplySearchTextAsync(string searchText)
        {
            SearchText = searchText;
            IsFilteringWithSearchTerm = !string.IsNullOrEmpty(searchText);
            await ReloadReportsAsync();
        }

        private async Task AddReportsAsync()
        {
            await ActionLink.ExecuteAsync("NursingReport/ShowAddNursingReports");
        }

        private async Task ReloadReportsAsync()
        {
            if (!IsInitialized || CurrentNursingView == null)
            {
                return;
            }

            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("VPK_GRNURSREPO");
            DetermineReportServiceCaller(CurrentNursingView);
            await ((ISupportsRefresh)this).RefreshAsync();
            HasReports = DetermineHasReports();
        }

        /// <inheritdoc />
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<RefreshNursingReportsMessage>(this);
            NursingCareInstanceTypeFilter.Dispose();
            base.Dispose();
        }
    }
}
