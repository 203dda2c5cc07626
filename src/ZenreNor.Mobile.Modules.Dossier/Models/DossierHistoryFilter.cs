using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Filter to retrieve the correct dossier information.
	/// </summary>
	public class DossierHistoryFilter
	{
		private const string GenericDossierFilterId = "GenericDossier";
		/// <summary>
		/// Object containing the selected object
		/// </summary>
		public IObjectModel SelectedObject { get; set; }

		/// <summary>
		/// Sets the filter values.
		/// </summary>
		/// <param name="changedFilters">Changed filters.</param>
		public void SetFilterValues(List<IFilter> changedFilters)
		{
			// Only the filter with Id "GenericDossier" is used and the others are ignored. If it
			// appears more than once, the last one wins; with no match, SelectedObject keeps its
			// previous value.
			foreach (var changedFilter in changedFilters)
			{
				if (changedFilter.Id == GenericDossierFilterId)
				{
					// The cast throws if the filter's selected object is not an IObjectModel. A
					// null value clears the selection.
					SelectedObject = (IObjectModel) changedFilter.SelectedObject;
				}
			}
		}
	}
}
