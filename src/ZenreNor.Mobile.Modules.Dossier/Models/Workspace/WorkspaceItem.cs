using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models.Workspace
{
	/// <summary>
    /// Dossier workspace item.
    /// </summary>
    [Model("DOSSIER_WSITEM")]
	public class WorkspaceItem : ObjectModel
	{
		private WorkspacePatient _workspacePatient;
        private string _contentDescription;

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkspaceItem"/> class.
		/// </summary>
		/// <param name="dataSource">The data source which holds the information about the object.</param>
		public WorkspaceItem(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the workspace patient.
		/// </summary>
		/// <value>The workspace patient.</value>
		public WorkspacePatient WorkspacePatient
		{
			get
			{
				// The patient is read from the data source on first access and then cached, so
				// later changes to the source are not seen.
				if (_workspacePatient == null)
				{
					_workspacePatient = (WorkspacePatient)this[nameof(WorkspacePatient)].Value;
				}

				return _workspacePatient;
			}
        }

        /// <summary>
        /// Gets or sets the contents display value.
        /// </summary>
        /// <value>The contents display value.</value>
        public string ContentDescription
        {
            get
            {
                // An empty value counts as unset, so setting "" makes the next get load the data
                // source value again.
                if (string.IsNullOrEmpty(_contentDescription))
                {
                    _contentDescription = this["ContentObjectDescription"].DisplayValue;
                }

                return _contentDescription;
            }
            set
            {
                _contentDescription = value;
                RaisePropertyChanged(nameof(ContentDescription));
            }
        }
    }
}
