using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Repositories
{
    /// <summary>
    /// De repository voor de WardLocation met de functies:
    /// * WardLocationServiceCaller
    /// </summary>
    public class WardLocationRepository : Repository, IWardLocationRepository
    {
        /// <summary>
        /// Resolved on every access; yields null if the registered IWardLocationRepository is of
        /// another type.
        /// </summary>
        public static WardLocationRepository Instance => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IWardLocationRepository>() as WardLocationRepository;

        /// <summary>
        /// Controleert de of de afdelingen service caller beschikbaar is.
        /// </summary>
        /// <returns>Boolean</returns>
        public async Task<bool> IsWardLocationServiceCallerAvailable()
        {
            return await VersionChecker.IsAvailableAsync<GetWardLocationsServiceCallDefinition>();
        }

        /// <summary>
        /// Construeert service caller voor de WardLocations
        /// </summary>
        /// <returns>IServiceCaller voor WardLocations</returns>
        public IServiceCaller<IEnumerable<ILocation>> WardLocationServiceCaller()
        {
            // The cast to ILocation throws if ObjectModel.For returns a model that does not
            // implement ILocation.
            return Factory.CreateCollectionServiceCaller(new GetWardLocationsServiceCallDefinition(), obj => (ILocation)ObjectModel.For(obj));
        }

        /// <summary>
        /// Construeert de ServiceCaller voor het ophalen van de Afdelingen
        /// </summary>
        public IServiceCaller<IEnumerable<ILocation>> WardLocationFromOrganisationalUnitServiceCaller(IEnumerable<IOrganisationalUnit> organisationalUnits)
        {
            // Narrows ward locations to the given organisational units and maps results the same
            // way as WardLocationServiceCaller.
            return Factory.CreateCollectionServiceCaller(new GetWardLocationsFromOrganisationalUnitsServiceCallDefinition(organisationalUnits), obj => (ILocation)ObjectModel.For(obj));
        }

        /// <summary>
        /// Construeert de ServiceCaller voor het ophalen van de Organisatorische eenheden.
        /// </summary>
        /// <returns>IServiceCaller met als resultaat een lijst met organisatorische eenheden</returns>
        public IServiceCaller<IEnumerable<IOrganisationalUnit>> OrganisationalUnitServiceCaller()
        {
            // Availability can be checked with IsOrganisationalUnitServiceCallerAvailable.
            return Factory.CreateCollectionServiceCaller<IOrganisationalUnit, OrganisationalUnit>(new GetOrganisationalUnitsServiceCallDefinition());
        }

        /// <summary>
        /// Controleert of de organisatorische eenheden service caller beschikbaar is.
        /// </summary>
        /// <returns>Boolean</returns>
        public async Task<bool> IsOrganisationalUnitServiceCallerAvailable()
        {
            return await VersionChecker.IsAvailableAsync<GetOrganisationalUnitsServiceCallDefinition>();
        }
    }
}
