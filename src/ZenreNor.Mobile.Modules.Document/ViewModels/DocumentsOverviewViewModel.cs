/*
 * Shows a paged list of documents that can be filtered by specialism. OnFilterChangedAsync records
 * the selected specialism code and marks the filters as changed only when the code differs.
 * ApplyFilterAsync then rebuilds the shared FilterSet, cancels any retrieval still running, and
 * starts RetrieveDataAsync. The same _filter instance is handed to the documents service caller,
 * so rebuilding it changes what later pages request. The view model acts as its own single data
 * provider.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Document.ViewModels
{
    /// <summary>
    /// The overview of the list of the documents.
    /// </summary>
    internal class DocumentsOverviewViewModel : CollectionViewModel<IDocumentObject>, ISupportsDataProvider
    {
        private Task _dataRetrievalTask;
        /// <summary>
        /// This is replaced after each cancel, because a cancelled source stays cancelled.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private FilterSet _filter;
        private string _selectedSpecialismCode;
        /// <summary>
        /// This starts as true, so the first ApplyFilterAsync starts a retrieval even if no filter
        /// has changed yet.
        /// </summary>
        private bool _hasChangedFilters = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentsOverviewViewModel"/> class.
        /// </summary>
        public DocumentsOverviewViewModel()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            SelectionCommand = new AsyncCommand(obj => DocumentSelectedCommandAsync(obj));
            // The specialism service caller is created once per instance, with a null argument.
            SpecialismServiceCaller = RepositoryService.GetRepository<ISpecialismRepository>().GetSpecialismsServiceCaller(null);
            _filter = new FilterSet(FilterType.Filter);
        }

        /// <summary>
        /// Gets or sets the specialism ServiceCaller
        /// </summary>
        public IServiceCaller SpecialismServiceCaller { get; set; }

        private Task DocumentSelectedCommandAsync(object obj)
        {
            // The selected item is passed unchanged as the argument to the DocumentContent action.
            return ActionLink.ExecuteAsync(@"Document/DocumentContent", obj);
        }

        /// <inheritdoc/>
        public override Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            // Only the filter with id "Specialism" is considered. Changes to other filters do not
            // mark the filters as changed.
            if (filter.Id == "Specialism")
            {
                // Clearing the selection gives a null code. If a code was set before, this counts
                // as a change, and the next apply leaves the FilterSet empty.
                string specialismCode = ((ISpecialism)filter.SelectedObject)?.Code;
                if (!Equals(specialismCode, _selectedSpecialismCode))
                {
                    _hasChangedFilters = true;
                    _selectedSpecialismCode = specialismCode;
                }
            }

            return Task.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task ApplyFilterAsync(
            List<IFilter> changedFilters,
            IEnumerable<IFilter> allFilters,
            FilterSet set)
        {
            if (_hasChangedFilters)
            {
                _hasChangedFilters = false;
                // Clearing first means at most one specialism expression is ever in the set.
                _filter.Filters.Clear();

                if (!string.IsNullOrEmpty(_selectedSpecialismCode))
                {
                    // For example, selecting a specialism with code "X" adds the expression
                    // Specialisme.Code Equal "X".
                    AddFilter("Specialisme.Code", FilterOperator.Equal, new FilterStringValue(_selectedSpecialismCode));
                }

                // A retrieval is cancelled only if it is still running. A finished task keeps its
                // token source.
                if (_dataRetrievalTask != null && !_dataRetrievalTask.IsCompleted)
                {
                    _cancellationTokenSource.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                // The task is not awaited, so ApplyFilterAsync returns before the data arrives.
                // The token given to Task.Run can stop the task only before it begins running.
                _dataRetrievalTask = Task.Run(RetrieveDataAsync, _cancellationTokenSource.Token);
            }

            return Task.CompletedTask;
        }

        private void AddFilter(string fieldPath, FilterOperator filterOperator, FilterValueBase valueBase)
        {
            _filter.Filters.Add(new FilterExpression(fieldPath, filterOperator, valueBase));
        }

        private IPager<IEnumerable<IDocumentObject>> GetDocumentsServiceCaller()
        {
            // Each call builds a new pager over the DocumentOverview view, bound to the current
            // _filter instance.
            return Pager.AsPager(
                RepositoryService.GetRepository<IDocumentRepository>()
                .GetDocumentsServiceCaller(
                    $"{ApplicationInfo.ApplicationViewFolder}DocumentOverview",
                    _filter));
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The data provider is created already completed and reports the pager's service
            // caller status.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(GetDocumentsServiceCaller()));
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model yields only itself, so RetrieveDataProviderAsync supplies all of the
            // collection's data.
            yield return this;
        }
    }
}
