/*
 * Defines the contract for a bed occupation filter: filter groups, selectable ward locations with
 * a current ward, a planned-items toggle, a listener registry, async initialization, and
 * initial-value setup taking the changed filters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
	public interface IBedOccupationFilter
	{
		IEnumerable<FilterGroup> FilterGroups { get; }

		IEnumerable<ILocation> WardLocations { get; }
		/// <summary>
		/// Nullable, so no ward may be selected.
		/// </summary>
		ILocation? WardLocation { get; set; }
		bool ShowPlanned { get; set; }

		FilterListenerRegistry FilterListenerRegistry { get; }

		bool HasWardLocation();
		Task InitializeAsync();

		bool CanSetInitialFilterValue();
		void SetInitialFilterValue(List<IFilter> changedFilters);
	}
}
