using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Dossier.Classes
{
	/// <summary>
	/// Filter of the physician workspace: a date option, a counter definition type and the counters
	/// of that type, with their options loaded through <see cref="WorkspaceFilterData"/>.
	/// </summary>
	public class WorkspaceFilter : Notifier
	{
		private readonly HiXObjectReference _workspaceDefinitionId;
		private readonly WorkspaceFilterData _filterData;
		private IEnumerable<FilterGroup> _filterGroups = new List<FilterGroup>();
		private ObjectFilterOption _workspaceDateFilter;
		private ObjectFilterOption _counterDefinitionTypeFilter;
		private CollectionFilterOption _counterFilter;
		private bool _canSetInitialFilterValue = true;

		/// <summary>
		/// Gets the resource service.
		/// </summary>
		protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		/// <summary>
		/// Gets the registry that keeps the selected values in step with the applied filters.
		/// </summary>
		public FilterListenerRegistry FilterListenerRegistry { get; } = new FilterListenerRegistry();

		/// <summary>
		/// Gets the filter groups shown by the view.
		/// </summary>
		public IEnumerable<FilterGroup> FilterGroups
		{
			get => _filterGroups;
			private set
			{
				_filterGroups = value;
				RaisePropertyChanged(nameof(FilterGroups));
			}
		}

		/// <summary>
		/// Gets or sets the selected date filter option.
		/// </summary>
		public IObjectModel SelectedWorkspaceDateFilteroption
		{
			get => _workspaceDateFilter?.SelectedObject as IObjectModel;
			set => _workspaceDateFilter.SelectedObject = value;
		}

		/// <summary>
		/// Gets or sets the selected counter definition type.
		/// </summary>
		public IObjectModel SelectedCounterDefinitionType
		{
			get => _counterDefinitionTypeFilter?.SelectedObject as IObjectModel;
			set => _counterDefinitionTypeFilter.SelectedObject = value;
		}

		/// <summary>
		/// Gets the selected counters; empty when none is selected.
		/// </summary>
		public IEnumerable<IObjectModel> SelectedCounters => (_counterFilter?.SelectedObject as IEnumerable<object>)?.OfType<IObjectModel>().ToList() ?? new List<IObjectModel>();

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkspaceFilter"/> class.
		/// </summary>
		/// <param name="workspaceDefinitionId">The workspace definition identifier.</param>
		public WorkspaceFilter(HiXObjectReference workspaceDefinitionId)
		{
			_workspaceDefinitionId = workspaceDefinitionId;
			_filterData = new WorkspaceFilterData(workspaceDefinitionId);

			FilterListenerRegistry.RegisterFilterListener<IObjectModel>(WorkspaceFilterIds.WorkspaceDateFilter, obj => { if (!Equals(SelectedWorkspaceDateFilteroption, obj)) SelectedWorkspaceDateFilteroption = obj; });
			FilterListenerRegistry.RegisterFilterListener<IObjectModel>(WorkspaceFilterIds.WorkspaceCounterDefinitionTypeFilter, obj => { if (!Equals(SelectedCounterDefinitionType, obj)) SelectedCounterDefinitionType = obj; });
			FilterListenerRegistry.RegisterFilterListener<List<object>>(WorkspaceFilterIds.WorkspaceCounterFilter, obj => _counterFilter.SelectedObject = obj);
		}

		/// <summary>
		/// Loads the date options and the counter definition types and builds the filter groups.
		/// </summary>
		public async Task InitializeFilterData()
		{
			await _filterData.GetWorkspaceDateFilterOptionsAsync();
			await _filterData.GetCounterDefinitionTypeFilterOptionsAsync(_workspaceDefinitionId);

			_workspaceDateFilter = new ObjectFilterOption(WorkspaceFilterIds.WorkspaceDateFilter, ResourceService.GetResource("Dossier", "Workspace_DateFilter_Title"), _filterData.WorkspaceDateFilterOptions, "[Description]", string.Empty, null, null, FilterOperator.Equal, true);
			_counterDefinitionTypeFilter = new ObjectFilterOption(WorkspaceFilterIds.WorkspaceCounterDefinitionTypeFilter, ResourceService.GetResource("Dossier", "Workspace_CounterDefinitionTypeFilter_Title"), _filterData.CounterDefinitionTypes, "[Description]", string.Empty, null, null, FilterOperator.Equal, true);
			_counterFilter = new CollectionFilterOption(WorkspaceFilterIds.WorkspaceCounterFilter, ResourceService.GetResource("Dossier", "Workspace_CounterFilter_Title"), null, "[Description]", string.Empty, new List<object>());

			var filterGroup = new FilterGroup(string.Empty, FilterType.Default) { _workspaceDateFilter, _counterDefinitionTypeFilter, _counterFilter };
			FilterGroups = new List<FilterGroup> { filterGroup };
		}

		/// <summary>
		/// Determines whether the initial values can be set: once, after the options are loaded and
		/// while nothing is selected.
		/// </summary>
		public bool CanSetInitialFilterValue()
		{
			return _canSetInitialFilterValue &&
				_filterData.WorkspaceDateFilterOptions?.Any() == true &&
				_filterData.CounterDefinitionTypes?.Any() == true &&
				!HasFilledValues();
		}

		/// <summary>
		/// Sets the initial values: those of the changed filters, else the last-week date option
		/// (or the first one) and the first counter definition type.
		/// </summary>
		/// <param name="changedFilters">The changed filters.</param>
		public void SetInitialFilterValue(List<IFilter> changedFilters)
		{
			var dateOption = changedFilters.FirstOrDefault(filter => filter.Id == WorkspaceFilterIds.WorkspaceDateFilter)?.SelectedObject as IObjectModel;
			var counterDefinitionType = changedFilters.FirstOrDefault(filter => filter.Id == WorkspaceFilterIds.WorkspaceCounterDefinitionTypeFilter)?.SelectedObject as IObjectModel;

			SelectedWorkspaceDateFilteroption = dateOption
				?? _filterData.WorkspaceDateFilterOptions.FirstOrDefault(option => option.ObjectId.ObjectIds.Contains(WorkspaceDateFilterOptionCodes.LastWeekCode))
				?? _filterData.WorkspaceDateFilterOptions.FirstOrDefault();
			SelectedCounterDefinitionType = counterDefinitionType ?? _filterData.CounterDefinitionTypes.FirstOrDefault();

			_canSetInitialFilterValue = false;
		}

		/// <summary>
		/// Returns whether the date option and the counter definition type are both selected.
		/// </summary>
		public bool HasFilledValues()
		{
			return SelectedWorkspaceDateFilteroption != null && SelectedCounterDefinitionType != null;
		}

		/// <summary>
		/// Reloads the counter options for the selected date option and counter definition type.
		/// </summary>
		public async Task UpdateCounterFilterOptionsAsync()
		{
			await _filterData.GetCountersFilterOptionsAsync(SelectedWorkspaceDateFilteroption, SelectedCounterDefinitionType);
			_counterFilter.ItemsSource = _filterData.Counters;
		}
	}
}
