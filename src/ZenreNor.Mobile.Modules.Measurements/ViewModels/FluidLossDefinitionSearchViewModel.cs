/*
 * Backs a searchable list from which the user picks one fluid loss definition, narrowed by an
 * input template filter and a fluid loss type filter. InitializeDataAsync prepares the callers
 * that feed both filters and loads the user's default input templates for preselection. When the
 * template filter changes, the fluid loss type caller is rebuilt so it covers only the chosen
 * templates. When filters are applied, the chosen template ids and type id are stored; if either
 * changed, a background retrieval starts, and its data provider builds the definition caller from
 * those stored ids. Picking an item stores it and commits, so committing returns the selected
 * definition and discarding returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// Acts as its own single data provider, so the list contents come from
    /// RetrieveDataProviderAsync.
    /// </summary>
    internal class FluidLossDefinitionSearchViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        /// <summary>
        /// Template ids from the last applied filter; GetFluidLossDefinitionServiceCaller reads
        /// them, and each apply compares against them to decide whether to fetch.
        /// </summary>
        private HiXCollectionReference _inputTemplateIds;
        /// <summary>
        /// Type id from the last applied filter; null when no type is chosen.
        /// </summary>
        private HiXObjectReference _fluidLossTypeId;
        private IList<IInputTemplate> _defaultFilterTemplates;
        private IServiceCaller<IEnumerable<IFluidLossType>> _fluidLossTypeServiceCaller;
        private IServiceCaller<IEnumerable<IInputTemplate>> _inputTemplateServiceCaller;
        private IServiceCaller<IEnumerable<IFluidLossDefinition>> _fluidLossDefinitionServiceCaller;
        private IFluidLossDefinition _selectedFluidLossDefinition;
        /// <summary>
        /// Last background retrieval started by ApplyFilterAsync, checked so its token source can
        /// be cancelled before a newer one starts.
        /// </summary>
        private Task _dataRetrievalTask;
        /// <summary>
        /// Replaced on each new retrieval; only the source for the latest task is kept.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Looked up through RepositoryService on every access rather than cached.
        /// </summary>
        private IFluidRepository FluidRepository => RepositoryService.GetRepository<IFluidRepository>();

        private ICommonObjectsRepository CommonObjectsRepository => RepositoryService.GetRepository<ICommonObjectsRepository>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public FluidLossDefinitionSearchViewModel()
        {
            // Selecting a list item runs SelectionChangedAsync, which commits and closes the view.
            SelectionCommand = new AsyncCommand(SelectionChangedAsync);
        }

        private Task SelectionChangedAsync(object selectedObject)
        {
            // The cast throws if the selected object is not an IFluidLossDefinition; null passes
            // through and commits null.
            SelectedFluidLossDefinition = (IFluidLossDefinition)selectedObject;
            return CommitAndCloseAsync();
        }

        /// <summary>
        /// Gets or sets input templates that are initially selected in the input template filter
        /// </summary>
        public IList<IInputTemplate> DefaultFilterTemplates
        {
            get { return _defaultFilterTemplates; }
            set
            {
                if (!Equals(_defaultFilterTemplates, value))
                {
                    _defaultFilterTemplates = value;
                    RaisePropertyChanged(nameof(DefaultFilterTemplates));
                }
            }
        }

        /// <summary>
        /// Gets or sets service caller to retrieve list of fluid loss types
        /// </summary>
        public IServiceCaller<IEnumerable<IFluidLossType>> FluidLossTypeServiceCaller
        {
            get { return _fluidLossTypeServiceCaller; }
            set
            {
                if (!Equals(_fluidLossTypeServiceCaller, value))
                {
                    _fluidLossTypeServiceCaller = value;
                    RaisePropertyChanged(nameof(FluidLossTypeServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets service caller to retrieve list of input templates
        /// </summary>
        public IServiceCaller<IEnumerable<IInputTemplate>> InputTemplatesServiceCaller
        {
            get { return _inputTemplateServiceCaller; }
            set
            {
                if (!Equals(_inputTemplateServiceCaller, value))
                {
                    _inputTemplateServiceCaller = value;
                    RaisePropertyChanged(nameof(InputTemplatesServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets service caller to retrieve list of fluid loss definitions
        /// <para>
        /// Calling Set will cause a retrieval of fluid loss definitions
        /// </para>
        /// </summary>
        public IServiceCaller<IEnumerable<IFluidLossDefinition>> FluidLossDefinitionServiceCaller
        {
            get { return _fluidLossDefinitionServiceCaller; }
            set
            {
                if (!Equals(_fluidLossDefinitionServiceCaller, value))
                {
                    _fluidLossDefinitionServiceCaller = value;
                    RaisePropertyChanged(nameof(FluidLossDefinitionServiceCaller));

                    // Fire-and-forget: the setter returns before the call finishes, and nothing
                    // here observes its outcome.
                    if (_fluidLossDefinitionServiceCaller != null)
                        Task.Run(() => _fluidLossDefinitionServiceCaller.ExecuteAsync());
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected fluid loss definition
        /// </summary>
        public IFluidLossDefinition SelectedFluidLossDefinition
        {
            get { return _selectedFluidLossDefinition; }
            set
            {
                if (!Equals(_selectedFluidLossDefinition, value))
                {
                    _selectedFluidLossDefinition = value;
                    RaisePropertyChanged(nameof(SelectedFluidLossDefinition));
                }
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The template list is sorted ascending by the "UitgebreideOmschrijving" field.
            InputTemplatesServiceCaller = CommonObjectsRepository.GetInputTemplatesServiceCaller(null,
                string.Concat(ApplicationInfo.ApplicationViewFolder, "InputTemplateDescription"),
                new[] { new SortOption("UitgebreideOmschrijving", SortDirection.Ascending) });
            // Starts unfiltered with null template ids, the same state as when the template filter
            // holds no list.
            FluidLossTypeServiceCaller = GetFluidLossTypeServiceCaller(null);

            // If the call did not execute or returned null, DefaultFilterTemplates keeps its
            // previous value.
            var serviceCall = await CommonObjectsRepository.GetMyDefaultInputTemplatesServiceCaller().ExecuteAsync();
            if (serviceCall.DidExecute && serviceCall.Result != null)
            {
                DefaultFilterTemplates = serviceCall.Result.ToList();
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Returning this makes RetrieveDataProviderAsync the source of the list data.
            yield return this;
        }

        private IServiceCaller<IEnumerable<IFluidLossType>> GetFluidLossTypeServiceCaller(HiXCollectionReference inputTemplateIds)
        {
            return FluidRepository.GetFluidLossTypeForInputTemplatesServiceCaller(inputTemplateIds, null, 
                string.Concat(ApplicationInfo.ApplicationViewFolder, "FluidLossTypeDescription"),
                new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
        }

        private IServiceCaller<IEnumerable<IFluidLossDefinition>> GetFluidLossDefinitionServiceCaller()
        {
            return FluidRepository.GetFluidLossDefinitionsServiceCaller(
                _inputTemplateIds,
                _fluidLossTypeId,
                null,
                string.Concat(ApplicationInfo.ApplicationViewFolder, "FluidLossDefinitionDescription"),
                new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
        }

        /// <inheritdoc />
        public override Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            // Only the template filter changes the type filter's options; every filter change
            // still goes on to the base class.
            if (filter.Id == "InputTemplateFilter")
            {
                // A selection that is not a list, including null, falls back to the unfiltered
                // type caller.
                if (filter.SelectedObject is IList list)
                {
                    // Same conversion and tag as GetInputTemplateIdsForSelectedInputTemplates, but
                    // reached only when the value is a list.
                    var inputTemplateIds = list.Cast<IInputTemplate>().ToHiXCollectionReference("METINGEN_INVSJABL");
                    FluidLossTypeServiceCaller = GetFluidLossTypeServiceCaller(inputTemplateIds);
                }
                else
                {
                    FluidLossTypeServiceCaller = GetFluidLossTypeServiceCaller(null);
                }
            }

            return base.OnFilterChangedAsync(filter, filterExpressions);
        }

        /// <inheritdoc />
        public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            var fetchData = false;
            // Single throws unless exactly one filter has this id, so both named filters must be
            // present in allFilters.
            var inputTemplateFilterValue = allFilters.Single(f => f.Id == "InputTemplateFilter").SelectedObject;
            var selectedInputTemplateIds = GetInputTemplateIdsForSelectedInputTemplates(inputTemplateFilterValue);

            // Compared with Equals against the stored reference; when they match and the type is
            // unchanged, nothing is fetched.
            if (!Equals(selectedInputTemplateIds, _inputTemplateIds))
            {
                fetchData = true;
                _inputTemplateIds = selectedInputTemplateIds;
            }

            // The cast throws if the type filter holds something other than an IObjectModel; a
            // null selection yields a null type id.
            var fluidLossTypeFilterValue = (IObjectModel)allFilters.Single(f => f.Id == "FluidLossTypeFilter").SelectedObject;

            var selectedFluidLossType = fluidLossTypeFilterValue?.ObjectId;

            if (selectedFluidLossType != _fluidLossTypeId)
            {
                fetchData = true;
                _fluidLossTypeId = selectedFluidLossType;
            }

            if (fetchData)
            {
                // Only a retrieval that has not finished has its token source cancelled; a
                // completed one needs nothing.
                if (_dataRetrievalTask != null && !_dataRetrievalTask.IsCompleted)
                {
                    _cancellationTokenSource.Cancel();
                }

                _cancellationTokenSource = new CancellationTokenSource();
                // The stored ids must be set above before this starts, because the provider reads
                // them when it builds its caller.
                _dataRetrievalTask = Task.Run(DoRetrieveDataAsync, _cancellationTokenSource.Token);
            }

            // Returns at once; the data arrives later through the background task.
            return Task.CompletedTask;
        }

        private async Task DoRetrieveDataAsync()
        {
            try
            {
                await RetrieveDataAsync();
            }
            catch (Exception e)
            {
                // Errors are logged and shown as an error toast rather than escaping the unawaited
                // task.
                ServiceLocator.Default.GetService<ILogService>().LogException(e);
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "GetDataFailed"), true, 4000, ToastType.Error);
            }
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // Null when nothing was selected.
            return SelectedFluidLossDefinition;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            return null;
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Built fresh on each request so it uses the current _inputTemplateIds and
            // _fluidLossTypeId.
            var caller = GetFluidLossDefinitionServiceCaller();
            SetCallingContext(caller);
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(caller));
        }

        private HiXCollectionReference GetInputTemplateIdsForSelectedInputTemplates(object inputTemplates)
        {
            // A null filter value becomes an empty list, so choosing no templates yields an empty
            // reference rather than null.
            var selectedTemplates = (IList)inputTemplates ?? new List<object>();
            return selectedTemplates.Cast<IInputTemplate>().ToHiXCollectionReference("METINGEN_INVSJABL");
        }
    }
}
