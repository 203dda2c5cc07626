using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models.Workspace
{
    /// <summary>
    /// Model for a workspace patient.
    /// </summary>
    [Model("DOSSIER_WSPATIENT")]
	public class WorkspacePatient : ObjectModel
	{
		/// <summary>
		/// Starts as an empty list, so the getter returns non-null unless a caller assigns null.
		/// Adding to the list raises no change notification; only replacing it does.
		/// </summary>
		private List<WorkspaceItem> _workspaceItems = new List<WorkspaceItem>();
		private bool _showWorkspaceItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkspacePatient"/> class.
		/// </summary>
		/// <param name="dataSource">The data source which holds the information about the object.</param>
		public WorkspacePatient(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the patient of the workspace object.
		/// </summary>
		/// <value>The patient.</value>
		public IPatientObject Patient => (IPatientObject)this["Patient"].Value;

        /// <summary>
        /// Gets or sets a value indicating whether this workspace patient has WorkspaceItems visible.
        /// </summary>
		public bool ShowWorkspaceItems
        {
            get => _showWorkspaceItems;
            set
            {
                _showWorkspaceItems = value;
                RaisePropertyChanged(nameof(ShowWorkspaceItems));
            }
        }

        /// <summary>
        /// Gets or sets a list of WorkspaceItems
        /// </summary>
        /// <value>The list of WorkspaceItems.</value>
		public List<WorkspaceItem> WorkspaceItems
        {
            get => _workspaceItems;
            set
            {
                _workspaceItems = value;
                RaisePropertyChanged(nameof(WorkspaceItems));
            }
        }
    }
}
