using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Repositories
{
    /// <summary>
    /// Repository to fetch a sub level (Ward) location
    /// </summary>
    public interface IWardLocationRepository : IRepository
    {
        /// <summary>
        /// Returns a <see cref="IBasicServiceCaller{IEnumerable}"/> of <see cref="ILocation"/> whereby the type is 'Section'
        /// </summary>
        /// <returns>A <see cref="IBasicServiceCaller{IEnumerable}"/> of <see cref="ILocation"/> whereby the type is 'Section'</returns>
        IServiceCaller<IEnumerable<ILocation>> WardLocationServiceCaller();

        /// <summary>
        /// Narrows ward locations to those belonging to the given organisational units, so units
        /// are usually fetched first with OrganisationalUnitServiceCaller.
        /// </summary>
        IServiceCaller<IEnumerable<ILocation>> WardLocationFromOrganisationalUnitServiceCaller(IEnumerable<IOrganisationalUnit> organisationalUnits);

        /// <summary>
        /// Supplies the units that can be passed to WardLocationFromOrganisationalUnitServiceCaller
        /// and to bed occupation requests.
        /// </summary>
        IServiceCaller<IEnumerable<IOrganisationalUnit>> OrganisationalUnitServiceCaller();

        /// <summary>
        /// Check these before creating the matching service callers, because the server may not
        /// offer the operation.
        /// </summary>
        Task<bool> IsWardLocationServiceCallerAvailable();

        Task<bool> IsOrganisationalUnitServiceCallerAvailable();
    }
}
