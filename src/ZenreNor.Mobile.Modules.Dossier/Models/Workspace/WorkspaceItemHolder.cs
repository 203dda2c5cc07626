using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Dossier.Models.Workspace
{
	/// <summary>
	/// Holder for a workspace item
	/// </summary>
	public class WorkspaceItemHolder : Notifier
	{
		private WorkspaceItem _workspaceItem;

		/// <summary>
		/// Gets or sets the workspace item.
		/// </summary>
		/// <value>The workspace item.</value>
		public WorkspaceItem WorkspaceItem
		{
			get => _workspaceItem;
			set
			{
				_workspaceItem = value;
				RaisePropertyChanged("WorkspaceItem");
			}
		}

		/// <summary>
		/// Initializes a new instance of <see cref="WorkspaceItemHolder"/> class.
		/// </summary>
		/// <param name="workspaceItem">Workspace item</param>
		public WorkspaceItemHolder(WorkspaceItem workspaceItem = null)
		{
			// Goes through the property so the change notification is raised even during
			// construction. Null is allowed.
			WorkspaceItem = workspaceItem;
		}
	}
}
