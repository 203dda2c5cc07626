using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using static ZenreNor.Mobile.Modules.Measurements.Publics.Resources.PlatformMeasurementsConstants;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// Holds the filter state (templates and administration type) for one admittance and reloads
    /// the definition list whenever that state changes.
    /// </summary>
    internal class FluidAdministrationDefinitionSearchViewModel : CollectionViewModel<IFluidAdministrationDefinition>, ISupportsDataProvider
    {
        #region Private Members

        private readonly HiXObjectReference _admittanceReference;
        private HiXCollectionReference _inputTemplateIds;
        private HiXObjectReference _fluidAdministrationTypeId;
        private Task _dataRetrievalTask;
        private CancellationTokenSource _cancellationTokenSource;

        private IList<IInputTemplate> _defaultFilterTemplates;
        private IServiceCaller<IEnumerable<IFluidAdministrationType>> _fluidAdministrationTypeServiceCaller;
        private IServiceCaller<IEnumerable<IInputTemplate>> _inputTemplatesServiceCaller;
        private IFluidAdministrationDefinition _selectedFluidAdministrationDefinition;

        #endregion

        #region Repositories

        /// <summary>
        /// Gets the fluid repository.
        /// </summary>
        private IFluidRepository FluidRepository => RepositoryService.GetRepository<IFluidRepository>();

        /// <summary>
        /// Gets the common objects repository.
        /// </summary>
        private ICommonObjectsRepository CommonObjectsRepository => RepositoryService.GetRepository<ICommonObjectsRepository>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the default filter templates.
        /// </summary>
        public IList<IInputTemplate> DefaultFilterTemplates
        {
            get => _defaultFilterTemplates;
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
        /// Gets or sets the service caller for the fluid administration types.
        /// </summary>
        public IServiceCaller<IEnumerable<IFluidAdministrationType>> FluidAdministrationTypeServiceCaller
        {
            get => _fluidAdministrationTypeServiceCaller;
            set
            {
                if (!Equals(_fluidAdministrationTypeServiceCaller, value))
                {
                    _fluidAdministrationTypeServiceCaller = value;
                    RaisePropertyChanged(nameof(FluidAdministrationTypeServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets the service caller for the input templates.
        /// </summary>
        public IServiceCaller<IEnumerable<IInputTemplate>> InputTemplatesServiceCaller
        {
            get => _inputTemplatesServiceCaller;
            set
            {
                if (!Equals(_inputTemplatesServiceCaller, value))
                {
                    _inputTemplatesServiceCaller = value;
                    RaisePropertyChanged(nameof(InputTemplatesServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected fluid administration definition.
        /// </summary>
        public IFluidAdministrationDefinition SelectedFluidAdministrationDefinition
        {
            get => _selectedFluidAdministrationDefinition;
            set
            {
                if (!Equals(_selectedFluidAdministrationDefinition, value))
                {
                    _selectedFluidAdministrationDefinition = value;
                    RaisePropertyChanged(nameof(SelectedFluidAdministrationDefinition));
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FluidAdministrationDefinitionSearchViewModel"/> class.
        /// </summary>
        /// <param name="admittanceReference">The reference of the current admittance.</param>
        public FluidAdministrationDefinitionSearchViewModel(HiXObjectReference admittanceReference)
        {
            _admittanceReference = admittanceReference;
            _cancellationTokenSource = new CancellationTokenSource();

            // Single selection matches the flow where choosing one item commits and closes at
            // once.
            SelectionMode = CollectionViewSelectionMode.Single;
            SelectionCommand = new AsyncCommand(SelectionChangedAsync);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Initializes the data that is needed for rendering.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            // The callers are assigned through their properties so that property changed is raised
            // and the filters can bind to them.
            InputTemplatesServiceCaller = GetInputTemplatesServiceCaller();
            // With null ids the type caller is not restricted to any input templates until the
            // template filter changes.
            FluidAdministrationTypeServiceCaller = GetFluidAdministrationTypeServiceCaller(null);
            // Both arguments of the default template caller are passed as null.
            ServiceCallResult<IEnumerable<IInputTemplate>> result = await CommonObjectsRepository.GetMyDefaultInputTemplatesServiceCaller(null, null).ExecuteAsync();
            // If the call did not run or returned no result, DefaultFilterTemplates stays as it
            // was, which is null when nothing was set before, and no error is raised.
            if (result.DidExecute && result.Result != null)
            {
                DefaultFilterTemplates = result.Result.ToList();
            }
        }

        /// <summary>
        /// Called when the filter asks the view to refresh.
        /// </summary>
        /// <param name="filter">Filter which changed.</param>
        /// <param name="filterExpressions">The filter expressions.</param>
        /// <returns></returns>
        public override Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            if (filter.Id == HiXFilterConstants.AdministrationInputTemplateFilter)
            {
                // Changing the input template filter rebuilds the type caller with the chosen
                // template ids, so the administration type filter offers only types that fit those
                // templates; a null selection gives a null reference and no template restriction.
                HiXCollectionReference inputTemplateIds = (filter.SelectedObject as IList)?.Cast<IInputTemplate>().ToHiXCollectionReference("METINGEN_INVSJABL");
                FluidAdministrationTypeServiceCaller = GetFluidAdministrationTypeServiceCaller(inputTemplateIds);
            }

            // The base handler still runs for every filter, including the input template filter
            // handled above.
            return base.OnFilterChangedAsync(filter, filterExpressions);
        }

        /// <summary>
        /// Applies the chosen filter.
        /// </summary>
        /// <param name="changedFilters">List of changed filters.</param>
        /// <param name="allFilters">List off all filters.</param>
        /// <param name="set">Set containing the filter expressions.</param>
        /// <returns>Completed task.</returns>
        public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            bool hasChanges = false;

            // Both filters are looked up with Single, so allFilters must contain exactly one
            // filter with each of these ids, or this throws before any state is touched.
            HiXCollectionReference inputTemplateIds = GetInputTemplateIdsForSelectedInputTemplates(allFilters.Single(f => f.Id == HiXFilterConstants.AdministrationInputTemplateFilter).SelectedObject);
            // Equals on the references decides whether a reload happens; this only avoids a reload
            // for an unchanged selection as far as HiXCollectionReference compares by value.
            if (!Equals(inputTemplateIds, _inputTemplateIds))
            {
                _inputTemplateIds = inputTemplateIds;
                hasChanges = true;
            }

            // The cast assumes the selected administration type is an IObjectModel; a cleared
            // selection gives null, which removes the type from the definitions query.
            HiXObjectReference fluidAdministrationTypeId = ((IObjectModel)allFilters.Single(f => f.Id == HiXFilterConstants.FluidAdministrationTypeFilter).SelectedObject)?.ObjectId;
            if (!Equals(fluidAdministrationTypeId, _fluidAdministrationTypeId))
            {
                _fluidAdministrationTypeId = fluidAdministrationTypeId;
                hasChanges = true;
            }

            // Both fields are updated before the reload starts, so RetrieveDataAsync always
            // queries with the latest input templates and type together, even when only one of
            // them changed.
            if (hasChanges)
            {
                // Cancel the task if it is running and create a new CancellationTokenSource.
                if ((_dataRetrievalTask != null) && !_dataRetrievalTask.IsCompleted)
                {
                    // The running load is cancelled and a fresh source replaces the cancelled one,
                    // because a cancelled source cannot be reset and reusing it would cancel the
                    // new load immediately.
                    _cancellationTokenSource.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                // Create new task.
                _dataRetrievalTask = Task.Run(RetrieveDataAsync, _cancellationTokenSource.Token);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Determines the commit result.
        /// </summary>
        /// <returns>Object that should form the commit result.</returns>
        protected override object DetermineCommitResult()
        {
            return SelectedFluidAdministrationDefinition;
        }

        /// <summary>
        /// Gets the data retrievers.
        /// </summary>
        /// <returns>A collection of all view models that support data retrieval.</returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model is its own data provider; RetrieveDataProviderAsync builds the
            // caller from the current filter fields.
            yield return this;
        }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Called when the selected item is changed in the view.
        /// </summary>
        /// <param name="selectedObject">The selected item.</param>
        private Task SelectionChangedAsync(object selectedObject)
        {
            // The view delivers the chosen item as object; anything other than an
            // IFluidAdministrationDefinition throws here instead of committing.
            SelectedFluidAdministrationDefinition = (IFluidAdministrationDefinition)selectedObject;
            // Selecting an item commits right away, and DetermineCommitResult returns this
            // selection as the search result.
            return CommitAndCloseAsync();
        }

        #endregion

        #region ISupportsDataProvider Members

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The caller is created on each request, so it uses whichever _inputTemplateIds and
            // _fluidAdministrationTypeId ApplyFilterAsync set last.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(GetFluidAdministrationDefinitionsServiceCaller()));
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Gets input templates for the administration definitions.
        /// </summary>
        private IServiceCaller<IEnumerable<IInputTemplate>> GetInputTemplatesServiceCaller()
        {
            return CommonObjectsRepository.GetInputTemplatesServiceCaller(viewName: ApplicationInfo.ApplicationViewFolder + ViewConstants.InputTemplateDescription,
                                                                          sortOptions: new[] { new SortOption("UitgebreideOmschrijving", SortDirection.Ascending) });
        }

        /// <summary>
        /// Gets the service caller for the fluid administration types.
        /// </summary>
        /// <param name="inputTemplateIds">The collection reference for the input template filter.</param>
        private IServiceCaller<IEnumerable<IFluidAdministrationType>> GetFluidAdministrationTypeServiceCaller(HiXCollectionReference inputTemplateIds)
        {
            return FluidRepository.GetFluidAdministrationTypesForInputTemplatesServiceCaller(_admittanceReference,
                                                                                             inputTemplateIds,
                                                                                             viewName: ApplicationInfo.ApplicationViewFolder + ViewConstants.FluidAdministrationTypeDescription,
                                                                                             sortOptions: new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
        }

        /// <summary>
        /// Gets the service caller for the fluid administration definitions.
        /// </summary>
        private IServiceCaller<IEnumerable<IFluidAdministrationDefinition>> GetFluidAdministrationDefinitionsServiceCaller()
        {
            // Both filter fields start as null, so until a filter is applied the definitions for
            // the admittance are requested without template or type restrictions.
            return FluidRepository.GetFluidAdministrationDefinitionsServiceCaller(_admittanceReference,
                                                                                  _inputTemplateIds,
                                                                                  _fluidAdministrationTypeId,
                                                                                  viewName: ApplicationInfo.ApplicationViewFolder + ViewConstants.FluidAdministrationDefinitionDescription,
                                                                                  sortOptions: new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
        }

        /// <summary>
        /// Gets the input template id's for the given object collection.
        /// </summary>
        /// <param name="inputTemplates">The collection of selected input templates or an empty collection.</param>
        /// <returns>The input template id's for the selected input templates.</returns>
        private HiXCollectionReference GetInputTemplateIdsForSelectedInputTemplates(object inputTemplates)
        {
            // Input template objects are stored in an IList, therefore this IList needs to be casted to an IList<IInputTemplate>.
            IList inputTemplateList = inputTemplates != null
                                              ? (IList)inputTemplates
                                              : new List<object>();

            // Every item must be an IInputTemplate, or Cast throws when the reference is built.
            return inputTemplateList.Cast<IInputTemplate>().ToHiXCollectionReference("METINGEN_INVSJABL");
        }

        #endregion
    }
}
