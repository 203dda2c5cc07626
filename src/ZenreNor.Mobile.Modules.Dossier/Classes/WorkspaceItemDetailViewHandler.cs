using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;
using ZenreNor.Mobile.Modules.Dossier.Repositories;

namespace ZenreNor.Mobile.Modules.Dossier.Classes
{
	/// <summary>
	/// Holds the workspace items of one workspace patient, one holder per tab, and loads the
	/// details of the item shown.
	/// </summary>
	public class WorkspaceItemDetailViewHandler : Notifier
	{
		private readonly WorkspacePatient _workspacePatient;
		private List<WorkspaceItemHolder> _workspaceItemHolders = new List<WorkspaceItemHolder>();
		private int _currentListItemIndex;

		/// <summary>
		/// Gets the holders of the workspace items, one per tab.
		/// </summary>
		public List<WorkspaceItemHolder> WorkspaceItemHolders
		{
			get => _workspaceItemHolders;
			private set
			{
				_workspaceItemHolders = value;
				RaisePropertyChanged(nameof(WorkspaceItemHolders));
			}
		}

		/// <summary>
		/// Gets or sets the index of the tab shown.
		/// </summary>
		public int CurrentListItemIndex
		{
			get => _currentListItemIndex;
			set
			{
				_currentListItemIndex = value;
				RaisePropertyChanged(nameof(CurrentListItemIndex));
				RaisePropertyChanged(nameof(CurrentWorkspaceItemHolder));
			}
		}

		/// <summary>
		/// Gets the holder of the tab shown.
		/// </summary>
		public WorkspaceItemHolder CurrentWorkspaceItemHolder => WorkspaceItemHolders[CurrentListItemIndex];

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkspaceItemDetailViewHandler"/> class.
		/// </summary>
		/// <param name="workspacePatient">The workspace patient whose items are shown.</param>
		public WorkspaceItemDetailViewHandler(WorkspacePatient workspacePatient)
		{
			_workspacePatient = workspacePatient;
		}

		/// <summary>
		/// Retrieves the workspace items of the patient and makes one holder per item.
		/// </summary>
		public async Task InitializeWorkspaceItemHoldersAsync()
		{
			var result = await WorkspaceRepository.Instance.GetWorkspaceItemsForPatientServiceCaller(_workspacePatient.ObjectId).ExecuteAsync();

			if (result.DidExecute && result.Result != null)
			{
				WorkspaceItemHolders = result.Result.Select(item => new WorkspaceItemHolder(item)).ToList();
			}
		}

		/// <summary>
		/// Retrieves the details of the given workspace item and puts them in its holder.
		/// </summary>
		/// <param name="workspaceItem">The workspace item.</param>
		public async Task GetWorkspaceItemDetailsAsync(WorkspaceItem workspaceItem)
		{
			var result = await WorkspaceRepository.Instance.GetWorkspaceItemServiceCaller(workspaceItem.ObjectId).ExecuteAsync();

			if (result.DidExecute && result.Result != null)
			{
				var holder = WorkspaceItemHolders.FirstOrDefault(h => h.WorkspaceItem == workspaceItem);
				if (holder != null)
				{
					holder.WorkspaceItem = result.Result;
				}
			}
		}
	}
}
