using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Consult.DataGrouping;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Resources;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.ViewModels
{
    /// <summary>
    /// Base viewmodel that can be used for your consult report. You need to overwrite the few abstract methods and
    /// the open ones that apply to your situation, after in your ViewModel you only need to overwrite the OnInitialized method.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Mvvm.CollectionViewModel{ZenreNor.Mobile.Modules.Consult.Publics.Models.IConsultRegistrationPart}" />
    public abstract class BaseConsultReportViewModel : CollectionViewModel<IConsultRegistrationPart>, ISupportsDataProvider
    {
        private IPager<IEnumerable<IConsultRegistrationPart>> _consultReportServiceCaller;
        private bool? _supportsEditReportRegistration;
        private string _searchText;
        private SearchbarVisibilityStatus _searchbarStatus;
        private bool _isFilteringWithSearchTerm;

        /// <summary>
        /// The servicecaller to use when retrieving the consult report part data.
        /// A pager is required to support paging with the servicecaller.
        /// </summary>
        /// <value>
        /// The consult report service caller.
        /// </value>
        public IPager<IEnumerable<IConsultRegistrationPart>> ConsultReportServiceCaller
        {
            get { return _consultReportServiceCaller; }
            set
            {
                _consultReportServiceCaller = value;
                RaisePropertyChanged(nameof(ConsultReportServiceCaller));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the consult report supports editing report registrations.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it supports editing; otherwise, <c>false</c>.
        /// </value>
        public bool? SupportsEditReportRegistration
        {
            get
            {
                // The abstract check runs on the first read only. A false result is cached as
                // well, because only null triggers the call again.
                _supportsEditReportRegistration ??= DetermineEditReportAvailability();
                return _supportsEditReportRegistration;
            }
        }

        /// <summary>
        /// The current patient that is opened.
        /// </summary>
        public IPatientInfo Patient { get; private set; }

        /// <summary>
        /// Resets the consult data to the initial situation.
        /// </summary>
        public AsyncCommand ResetSearchDataCommand { get; set; }

        /// <summary>
        /// Gets or sets the consult report filter, that should be registered at the FilterGroupRegistry and should not be null.
        /// </summary>
        /// <value>
        /// The consult report filter.
        /// </value>
        public BaseConsultFilter ConsultReportFilter { get; set; }

        /// <summary>
        /// The grouping helper. Used to group <see cref="IConsultRegistrationPart"/> objects into <see cref="PartGrouping"/> objects, based on the configuration in the report def
        /// </summary>
        public ConsultReportGroupingHelper GroupingHelper = new ConsultReportGroupingHelper();

        /// <summary>
        /// Gets or sets the current search text.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        /// <summary>
        /// Gets or sets the searchbar visibility status.
        /// </summary>
        public SearchbarVisibilityStatus SearchbarStatus
        {
            get { return _searchbarStatus; }
            set
            {
                _searchbarStatus = value;
                RaisePropertyChanged(nameof(SearchbarStatus));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is filtering with search term.
        /// </summary>
        public bool IsFilteringWithSearchTerm
        {
            get { return _isFilteringWithSearchTerm; }
            set
            {
                _isFilteringWithSearchTerm = value;
                // The searchbar state is derived from this flag, so every change re-evaluates the
                // visibility before notifying.
                UpdateSearchBarStatus();
                RaisePropertyChanged(nameof(IsFilteringWithSearchTerm));
            }
        }

        /// <summary>
        /// Navigates to search page.
        /// </summary>
        public AsyncCommand SearchbarFocusedCommand { get; private set; }

        /// <summary>
        /// List of <see cref="ItemAction"/>s that are shown by the SwipeListView over the rows of the consult report
        /// </summary>
        public List<ItemAction> ItemActions { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseConsultReportViewModel"/> class.
        /// </summary>
        public BaseConsultReportViewModel()
        {
            // Consult report should always be grouped.
            IsGrouped = true;

            SearchbarFocusedCommand = new AsyncCommand(async obj =>
            {
                await NavigateToSearchPageAsync();
            });

            ResetSearchDataCommand = new AsyncCommand(async obj =>
            {
                await ResetConsultDataAsync();
            });

            // The subscription keeps this instance reachable through the messaging service until
            // Dispose unsubscribes it.
            MessagingService.Subscribe<ChangesCommittedMessage>(this, async obj =>
            {
                await RefreshConsultDataAsync(obj);
            });

            ItemActions = new List<ItemAction>
            {
                new ItemAction(
                    ResourceService.GetResource("Application", "Show"),
                    async obj => await EditConsultReportAsync((PartGrouping) obj).WithActivityIndicatorAsync(this),
                    editConsultReportAction =>
                    {
                        // The action is offered only on groups marked editable. That flag is
                        // derived from SupportsEditReportRegistration during grouping.
                        return ((PartGrouping) editConsultReportAction).IsEditable;
                    })
            };
        }

        private async Task EditConsultReportAsync(PartGrouping partGrouping)
        {
            // The editor is looked up by the first part's ObjectId, so the grouping must never be
            // empty.
            IObjectModel objectToEdit = (await ConsultReportRepository.Instance
                .GetObjectToEditServiceCaller(partGrouping.First().ObjectId)
                .ExecuteAsync()).Result;

            // When the service returns no object, nothing opens and no message is shown.
            if (objectToEdit == null)
            {
                return;
            }
            await ShowConsultEditViewAsync(objectToEdit);
        }

        /// <summary>
        /// Performs the navigation to the consult registration editor.
        /// </summary>
        public async Task ShowConsultEditViewAsync(IObjectModel objectToEdit)
        {
            // Unknown class ids fall through silently. CONSULT_REGISTRATION is never edited here
            // and only shows an explanatory alert.
            switch (objectToEdit.ObjectId.ClassId)
            {
                case "CONSULT_REGISTRATION":
                    string title = ResourceService.GetResource("Consult", "EditConsultRegistrationDisabledMessageTitle");
                    string message = ResourceService.GetResource("Consult", "EditConsultRegistrationDisabledMessage");
                    await NavigationService.DisplayAlertAsync(title, message);
                    return;
                case "VRLIJST_LSTOPSLG":
                    await ActionLink.ExecuteAsync("LegacyAnswerSet/EditAnswerSetAsync", objectToEdit.ObjectId, true);
                    break;
                case "MDC_REGISTRATION":
                    await ActionLink.ExecuteAsync("Mdc/GetAndShowMdcRegistrationDetailView", objectToEdit.ObjectId);
                    break;
            }
        }

        private async Task RefreshConsultDataAsync(ChangesCommittedMessage obj)
        {
            // Only commits of CONSULT_REG_DFT refresh the report. Cached CONSULT_REGPART entries
            // are dropped first so that the reload does not serve stale parts.
            if (obj.ClassId == "CONSULT_REG_DFT")
            {
                ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("CONSULT_REGPART");
                 // Messages can arrive before the filter is set. Without this check,
                 // ApplyFilteringAsync would reach DetermineReportServiceCaller with a null
                 // filter.
                 if (ConsultReportFilter != null)
                 {
                     await ApplyFilteringAsync();
                 }
            }
        }

        private void UpdateSearchBarStatus()
        {
            // When the report does not support search, the bar stays hidden whatever the search
            // state is.
            if (!ConsultReportDataHolder.Instance.SupportsSearchInSecondaryCareReport)
            {
                SearchbarStatus = SearchbarVisibilityStatus.Hidden;
                return;
            }

            if (IsFilteringWithSearchTerm)
            {
                SearchbarStatus = SearchbarVisibilityStatus.Expanded;
            }
            else
            {
                SearchbarStatus = SearchbarVisibilityStatus.Collapsed;
            }
        }

        private async Task NavigateToSearchPageAsync()
        {
            string resultSearchText = await ActionLink.ExecuteAsync<string>("ConsultReport/ShowSearchHistoryView", SearchText);
            // An empty result or an unchanged term means the user cancelled or picked the current
            // search, so no reload happens.
            if (string.IsNullOrWhiteSpace(resultSearchText) || resultSearchText.Equals(SearchText))
            {
                return;
            }

            // A new search term changes the stored search history, so its cached copy is
            // invalidated before the report is reloaded.
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("CONSULT_SEARCHIST");
            SearchText = resultSearchText;
            await ApplySearchTermAsync();
        }

        /// <summary>
        /// Applies the search term.
        /// </summary>
        public async Task ApplySearchTermAsync()
        {
            // The flag is set before the caller is built, so later filter changes keep reusing the
            // search term.
            IsFilteringWithSearchTerm = true;
            ConsultReportServiceCaller = DetermineReportServiceCaller(ConsultReportFilter, SearchText);
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        private async Task ResetConsultDataAsync()
        {
            // The text is cleared before the flag is reset. ApplyFilteringAsync then takes the
            // unfiltered branch with an empty search text.
            SearchText = string.Empty;
            IsFilteringWithSearchTerm = false;
            
            // When search result view was shown as "Secundair Verslag" and we are resetting the data
            // Reapply the filters
            // This is done to make sure current filterstate is correctly applied to the report
            await ApplyFilteringAsync();
        }

        /// <summary>
        /// Called when initializing data.
        /// </summary>
        /// <returns>A task that can be awaited.</returns>
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // The search availability must be known before OnInitialized calls
            // UpdateSearchBarStatus.
            await ConsultReportDataHolder.Instance.InitializeAdditionalReportFunctionalityAvailabiltyAsync();
            // ConsultReportFilter must already be assigned by the subclass at this point, or this
            // call throws.
            await InitializeFiltersAsync();
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            UpdateSearchBarStatus();
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // The report data is reloaded before the base class handles the filter change.
            await ApplyFilteringAsync();
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
        }


        /// <inheritdoc />
        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);
            // The filter change is forwarded to the listeners registered in
            // InitializeFiltersAsync.
            await ConsultReportFilter.FilterListenerRegistry.ApplyFilterAsync(filter).WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Initialize your filters, and set them to the ConsultReportFilter property
        /// </summary>
        protected virtual async Task InitializeFiltersAsync()
        {
            await ConsultReportFilter.InitializeFilterDataAsync();
            // The listeners are registered after the filter data is loaded, so they never see an
            // uninitialized filter.
            ConsultReportFilter.RegisterFilterListeners();
            RaisePropertyChanged(nameof(ConsultReportFilter));
        }

        private async Task ApplyFilteringAsync()
        {
            // An active search term takes precedence. Filters are then applied together with the
            // search instead of replacing it.
            if (IsFilteringWithSearchTerm)
            {
                await ApplySearchTermAsync();
            }
            else
            {
                // Without a search, the caller is rebuilt with an empty search text so that only
                // the filter limits the data.
                ConsultReportServiceCaller = DetermineReportServiceCaller(ConsultReportFilter, string.Empty);
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// Determines whether the consult report supports editing report registrations.
        /// </summary>
        /// <returns></returns>
        public abstract bool DetermineEditReportAvailability();

        /// <summary>
        /// The serviceCaller used to retrieve the data of the report
        /// </summary>
        /// <param name="filter">filter used to limit the data returned by the service</param>
        /// <param name="searchText">Text that is on the searchbar</param>
        /// <returns></returns>
        protected abstract IPager<IEnumerable<IConsultRegistrationPart>> DetermineReportServiceCaller(BaseConsultFilter filter, string searchText);

        /// <summary>
        /// Gets the view models to use in the dataloading process.
        /// </summary>
        /// <returns>The data providers.</returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model is its own single data provider, feeding RetrieveDataProviderAsync
            // into the loading process.
            yield return this;
        }

        /// <summary>
        /// Gets the data provider.
        /// </summary>
        /// <returns>The data providers.</returns>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The grouping lambda reads SupportsEditReportRegistration.Value. That value is never
            // null here, because the getter always fills it before returning.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(ConsultReportServiceCaller, result =>
            GroupingHelper.ConvertPartsToGroupedParts((IEnumerable<IObjectModel>)result, SupportsEditReportRegistration.Value)));
        }

        /// <inheritdoc />
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<ChangesCommittedMessage>(this);
            base.Dispose();
        }
    }
}
