/*
 * Shows the paged items of a favorite list chosen through a filter, and opens a patient page when
 * an item is selected. The constructor creates the filter data and builds the filter over that
 * same instance. InitializeDataAsync then loads the data before creating the filter from it. When
 * filters change, the new values are copied into the filter and data is retrieved again. The
 * ShowAll flag decides whether the active-items caller or the all-items caller is used.
 */
namespace ZenreNor.Mobile.Modules.Dossier.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Filtering;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Core.Resources;
    using ZenreNor.Mobile.Modules.Dossier.Models;
    using ZenreNor.Mobile.Modules.Dossier.Repositories;
    using ZenreNor.PlatformServices.Shared.Protocol.Filters;

    public class FavoriteListsViewModel : CollectionViewModel<ObjectModel>, ISupportsDataProvider
    {
        /// <summary>
        /// Resolved from the service locator on every access rather than cached.
        /// </summary>
        protected IApplicationService ApplicationService => ServiceLocator.Default.GetService<IApplicationService>();

        private FavoriteListFilterData _filterData;
        /// <summary>
        /// Gets or sets the favorite list filter data.
        /// </summary>
        /// <value>The favorite list filter data.</value>
        public FavoriteListFilterData FilterData
        {
            get => _filterData;
            private set
            {
                _filterData = value;
                RaisePropertyChanged();
            }
        }

        private FavoriteListFilter _filter;

        /// <summary>
        /// Gets or sets the favorite list filter.
        /// </summary>
        /// <value>The favorite list filter.</value>
        public FavoriteListFilter Filter
        {
            get => _filter;
            private set
            {
                _filter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="FavoriteListsViewModel"/>.
        /// </summary>
        public FavoriteListsViewModel()
        {
            FilterData = new FavoriteListFilterData();
            // The filter reads from this same FilterData instance.
            Filter = new FavoriteListFilter(FilterData);
            SelectionCommand = new AsyncCommand(selectedListObject => SelectListItemAsync(selectedListObject as IFavoriteListItem));
        }

        /// <inheritdoc/>
        protected override async Task InitializeDataAsync()
        {
            // The data must be loaded first, because the filter is created from it.
            await FilterData.InitalizeAsync();
            await Filter.CreateFilterAsync();
        }

        /// <inheritdoc/>
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // The base handling runs first; the changed values are then pushed into the filter
            // before the list is fetched again.
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
            if (!(Filter is null) && !(FilterData is null))
            {
                Filter.SetFilterValues(changedFilters);
                await RetrieveDataAsync();
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc cref="ISupportsDataProvider.RetrieveDataProviderAsync"/>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // A canceled provider is returned only when both the filter and its data are missing.
            if (Filter is null && FilterData is null)
            {
                return Task.FromResult(DataProvider.CreateWithCanceledStatus());
            }

            // When no list is chosen, a faulted provider is returned and no service call is made.
            if (Filter.SelectedFavoriteList is null)
            {
                return Task.FromResult(DataProvider.CreateWithFaultedStatus());
            }

            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(GetFavoriteListItemServiceCaller()));
        }

        private IServiceCaller GetFavoriteListItemServiceCaller()
        {
            // Only an explicit false restricts the result to active items; for example, a null or
            // true ShowAll falls through to the all-items caller.
            if (!(Filter.ShowAll is null) && Filter.ShowAll == false)
            {
                // AsPager wraps the caller so the collection can fetch items page by page.
                return FavoriteListRepository.Instance.GetActiveFavoriteListItemsServiceCaller(Filter.SelectedFavoriteList.ObjectId).AsPager();
            }
            return FavoriteListRepository.Instance.GetFavoriteListItemsServiceCaller(Filter.SelectedFavoriteList.ObjectId).AsPager();
        }

        private async Task SelectListItemAsync(IFavoriteListItem selectedListItem)
        {
            // Hands the item's patient to the application service's authorized-page navigation.
            await ApplicationService.ShowAuthorizedPageAsync(selectedListItem.Patient);
        }
    }
}
