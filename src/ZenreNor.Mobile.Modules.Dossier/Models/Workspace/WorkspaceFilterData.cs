using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models.Workspace
{
	/// <summary>
	/// Filter data model for workspace filter.
	/// </summary>
	public class WorkspaceFilterData : Notifier
	{
		private IEnumerable<IObjectModel> _counterDefinitionTypes;
		private IEnumerable<IObjectModel> _workspaceDateFilterOptions;
		private IEnumerable<IObjectModel> _counters;
		private readonly HiXObjectReference _workspaceDefinitionId;

		/// <summary>
		/// Gets or sets the type of the filter options.
		/// </summary>
		/// <value>The type of the filter options.</value>
		public IEnumerable<IObjectModel> CounterDefinitionTypes
		{
			get => _counterDefinitionTypes;
			set
			{
				_counterDefinitionTypes = value;
				RaisePropertyChanged("CounterDefinitionTypes");
			}
		}

		/// <summary>
		/// Gets or sets date range Workspace filter options.
		/// </summary>
		/// <value>The date filter option.</value>
		public IEnumerable<IObjectModel> WorkspaceDateFilterOptions
		{
			get => _workspaceDateFilterOptions;
			set
			{
				_workspaceDateFilterOptions = value;
				RaisePropertyChanged("WorkspaceDateFilterOptions");
			}
		}

		/// <summary>
		/// Gets or sets counter definitions
		/// </summary>
		/// <value>The counters.</value>
		public IEnumerable<IObjectModel> Counters
		{
			get => _counters;
			set
			{
				_counters = value;
				RaisePropertyChanged("Counters");
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkspaceFilterData" /> class.
		/// </summary>
		/// <param name="workspaceDefinitionId">The Workspace definition identifier.</param>
		public WorkspaceFilterData(HiXObjectReference workspaceDefinitionId)
		{
			_workspaceDefinitionId = workspaceDefinitionId;
		}

		/// <summary>
		/// Retrieves the counter definition type filter options.
		/// </summary>
		public async Task GetCounterDefinitionTypeFilterOptionsAsync(HiXObjectReference workspacePatientObjectId)
		{
			var result = await WorkspaceRepository.Instance.GetCounterDefinitionTypeFilterOptionsServiceCaller(workspacePatientObjectId).ExecuteAsync();

			// If the call did not execute, the previous options are kept. Callers cannot tell a
			// failure from "no change".
			if (result.DidExecute)
			{
				CounterDefinitionTypes = result.Result;
			}
		}

		/// <summary>
		/// Gets the workspace date filter options asynchronous.
		/// </summary>
		public async Task GetWorkspaceDateFilterOptionsAsync()
		{
			var serviceResult = await WorkspaceRepository.Instance.GetWorkspaceDateFilterOptionFilterOptionsServiceCaller().ExecuteAsync();

			if (serviceResult.DidExecute)
			{
				// Date options whose object id contains "C" are left out. Result is assumed
				// non-null whenever DidExecute is true.
				var workspaceFilterOptions = serviceResult.Result.Where(option => !option.ObjectId.ToString().Contains("C")).ToList();
				WorkspaceDateFilterOptions = workspaceFilterOptions;
			}
		}

		/// <summary>
		/// Gets the counters filter options asynchronous.
		/// </summary>
		/// <param name="workspaceDateFilterOption">The date filter option.</param>
		public async Task GetCountersFilterOptionsAsync(IObjectModel workspaceDateFilterOption, IObjectModel counterDefinitionType)
		{
			// Both the date option and the counter type must be selected, because their ObjectIds
			// are read without null checks.
			var serviceResult = await WorkspaceRepository.Instance.GetCounterDefinitionFilterOptionsServiceCaller(workspaceDateFilterOption.ObjectId, counterDefinitionType.ObjectId, _workspaceDefinitionId).ExecuteAsync();

			if (serviceResult.DidExecute)
			{
				Counters = serviceResult.Result;
			}
		}
	}
}
