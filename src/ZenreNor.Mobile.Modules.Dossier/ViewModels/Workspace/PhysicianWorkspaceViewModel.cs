/*
 * Lists the patients of one workspace definition. WorkspaceFilter holds the filter state: it is
 * initialized first, filter changes go through its listener registry, and applying filters seeds
 * initial values and then refreshes. The view model is its own data provider and builds the
 * patients service caller from the filter's selections. Selecting a patient asks an action link
 * for a detail view and shows it as an authorized page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Dossier.Classes;
using ZenreNor.Mobile.Modules.Dossier.Messages;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.Workspace
{
	public class PhysicianWorkspaceViewModel : CollectionViewModel<WorkspacePatient>, ISupportsDataProvider
	{
		private readonly HiXObjectReference _workspaceDefinitionId;

		private WorkspaceFilter _workspaceFilter;

		private IServiceCaller<IEnumerable<WorkspacePatient>> _workspacePatientsserviceCaller;

		public WorkspaceFilter WorkspaceFilter
		{
			get
			{
				return _workspaceFilter;
			}
			set
			{
				_workspaceFilter = value;
				RaisePropertyChanged(nameof(WorkspaceFilter));
			}
		}

		/// <summary>
		/// Reads through WorkspaceFilter, so it depends on the filter the constructor assigns.
		/// </summary>
		protected FilterListenerRegistry FilterListenerRegistry
		{
			get
			{
				return WorkspaceFilter.FilterListenerRegistry;
			}
		}

		private Dictionary<string, Func<object, Task>> _filterListeners = new Dictionary<string, Func<object, Task>>();

		public PhysicianWorkspaceViewModel(HiXObjectReference workspaceDefinition)
		{
			SelectionCommand = new AsyncCommand(obj => SelectedPatientAsync((WorkspacePatient)obj));
			_workspaceDefinitionId = workspaceDefinition;
			WorkspaceFilter = new WorkspaceFilter(_workspaceDefinitionId);
		}

		protected override async Task InitializeDataAsync()
		{
			await WorkspaceFilter.InitializeFilterData();
			// Raised again so bindings pick up the filter's newly loaded data, since the instance
			// itself has not changed.
			RaisePropertyChanged(nameof(WorkspaceFilter));
		}

		public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
		{
			await base.OnFilterChangedAsync(filter, filterExpressions);

			// Base handling runs first. The registry then applies the changed filter while the
			// activity indicator shows.
			await FilterListenerRegistry.ApplyFilterAsync(filter).WithActivityIndicatorAsync(this);
		}

		public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
		{
			// Initial values are set only when the filter allows it, and the refresh runs either
			// way.
			if (WorkspaceFilter.CanSetInitialFilterValue())
			{
				WorkspaceFilter.SetInitialFilterValue(changedFilters);
			}

			return ((ISupportsRefresh)this).RefreshAsync();
		}

		private async Task SelectedPatientAsync(WorkspacePatient selectedWorkspacePatient)
		{
			var applicationService = ServiceLocator.Default.GetService<IApplicationService>();
			var patient = selectedWorkspacePatient.Patient;
			// An action link builds the detail view from the selected item, and
			// ShowAuthorizedPageAsync receives the patient together with that view.
			var viewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Workspace/GetWorkspaceItemDetailView", selectedWorkspacePatient);
			await applicationService.ShowAuthorizedPageAsync(patient, viewViewModelPair);
		}

		public async Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Until the filter reports filled values, a canceled provider is returned and no
			// service caller is built.
			if (!WorkspaceFilter.HasFilledValues())
			{
				return await Task.FromResult(DataProvider.CreateWithCanceledStatus());
			}
			// Selected counters become a collection reference tagged DOSSIER_WCFILTER, which is
			// passed to the service caller.
			var equipmentFilterValues = WorkspaceFilter.SelectedCounters.ToHiXCollectionReference("DOSSIER_WCFILTER");

			_workspacePatientsserviceCaller = WorkspaceRepository.Instance.GetWorkspacePatientsServiceCaller(
				WorkspaceFilter.SelectedWorkspaceDateFilteroption.ObjectId,
				WorkspaceFilter.SelectedCounterDefinitionType.ObjectId,
				equipmentFilterValues, _workspaceDefinitionId);

			// Counter options are updated on every retrieval, after the caller is built and before
			// the provider is returned.
			await WorkspaceFilter.UpdateCounterFilterOptionsAsync();

			return await Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_workspacePatientsserviceCaller));
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}
	}
}
