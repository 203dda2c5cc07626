using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Factories;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Repositories
{/// <summary>
 /// Repository for BedOccupations
 /// </summary>
    public class BedOccupationRepository : Repository, IBedOccupationRepository
    {
        /// <summary>
        /// Resolved on every access; yields null if the registered IBedOccupationRepository is not
        /// this class, so callers must handle null.
        /// </summary>
        public static BedOccupationRepository Instance => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IBedOccupationRepository>() as BedOccupationRepository;

        /// <summary>
        /// Construeert de servicecaller voor een collectie aan MyBoccupations.
        /// </summary>
        /// <returns>De servicecaller voor een collectie aan MyBoccupations.</returns>
        public IServiceCaller<IEnumerable<IBedOccupationObject>> GetMyBedOccupationsServiceCaller(IEnumerable<IOrganisationalUnit> organisationalUnits, ILocation wardLocation, bool showPlanned)
        {
            // Each returned exchange object is mapped through CreateBedOccupationObject, so both
            // bed lists build objects the same way.
            return Factory.CreateCollectionServiceCaller(new GetMyBedOccupationsServiceCallDefinition(organisationalUnits, wardLocation, showPlanned), obj => CreateBedOccupationObject(obj));
        }

        /// <summary>
        /// Construeert de servicecaller voor een collectie aan BedOccupations.
        /// </summary>
        /// <returns>De servicecaller voor een collectie aan BedOccupations.</returns>
        public IServiceCaller<IEnumerable<IBedOccupationObject>> GetBedOccupationsServiceCaller(
            IEnumerable<IOrganisationalUnit> organisationalUnits,
            ILocation wardLocation,
            bool showPlanned)
        {
            return Factory.CreateCollectionServiceCaller(new GetBedOccupationsServiceCallDefinition(organisationalUnits, wardLocation, showPlanned), obj => CreateBedOccupationObject(obj));
        }

        /// <summary>
        /// Controleert de of de BedOccupationsServiceCaller beschikbaar is.
        /// </summary>
        /// <returns>Boolean</returns>
        public Task<bool> IsBedOccupationsServiceCallerAvailable()
        {
            // Only checks the general bed occupations call; GetMyBedOccupationsServiceCaller has
            // its own check further down.
            return VersionChecker.IsAvailableAsync<GetBedOccupationsServiceCallDefinition>();
        }

        /// <summary>
        /// Construeert de servicecaller voor alle bedden met OccupationResult.
        /// </summary>
        /// <returns>De servicecaller voor alle bedden met BedOccupationResult.</returns>
        public IServiceCaller<BedOccupationResult> GetBedOccupationWithBedOccupationResultServiceCaller(
             IEnumerable<IOrganisationalUnit> organisationalUnits,
             ILocation wardLocation,
             bool showPlanned)
        {
            // Returns one BedOccupationResult rather than a collection; this overload narrows by
            // organisational units as well as ward location.
            return Factory.CreateServiceCaller(new GetBedOccupationForOrganisationalUnitsServiceCallDefinition(organisationalUnits, wardLocation, showPlanned));
        }

        /// <summary>
        /// Construeert de servicecaller voor alle bedden met OccupationResult.
        /// </summary>
        /// <returns>De servicecaller voor alle bedden met BedOccupationResult.</returns>
        public IServiceCaller<BedOccupationResult> GetBedOccupationWithBedOccupationResultServiceCaller(
            ILocation wardLocation,
            bool showPlanned)
        {
            // Overload without organisational units; its availability is checked by
            // IsBedOccupationServiceCallerAvailable.
            return Factory.CreateServiceCaller(new GetBedOccupationServiceCallDefinition(wardLocation, showPlanned));
        }

        /// <summary>
        /// Construeert de servicecaller voor het toevoegen van een bed aan MyBeds
        /// </summary>
        /// <param name="bedOccupation"></param>
        /// <returns></returns>
        public IServiceCaller AddToMyBedsServiceCaller(IBedOccupationWithLocation bedOccupation)
        {
            // Adds a single bed; ChangeMyBedCollectionServiceCaller handles several adds and
            // removals in one call.
            return Factory.CreateServiceCaller(new AddToMyBedsServiceCallDefinition(bedOccupation));
        }

        /// <summary>
        /// Construeert de servicecaller voor het verwijderen van een bed uit MyBeds
        /// </summary>
        /// <param name="bedOccupation"></param>
        /// <returns></returns>
        public IServiceCaller RemoveFromMyBedsServiceCaller(IBedOccupationWithLocation bedOccupation)
        {
            return Factory.CreateServiceCaller(new DeleteFromMyBedsServiceCallDefinition(bedOccupation));
        }

        /// <summary>
        /// Construeert de servicecaller voor het aanpassen van een Collectie van MyBeds.
        /// </summary>
        /// <param name="bedsToAdd"></param>
        /// <param name="bedsToRemove"></param>
        /// <returns></returns>
        public IServiceCaller<bool> ChangeMyBedCollectionServiceCaller(IEnumerable<IBedOccupationWithLocation> bedsToAdd, IEnumerable<IBedOccupationWithLocation> bedsToRemove)
        {
            // Adds and removals travel in one definition, and its result is a bool.
            return this.Factory.CreateServiceCaller(new ChangeMyBedCollectionServiceCallDefinition(bedsToAdd, bedsToRemove));
        }
        /// <summary>
        /// Controleert de of de FetchBedOccupationServiceCaller beschikbaar is.
        /// </summary>
        /// <returns>Boolean</returns>
        public Task<bool> IsBedOccupationServiceCallerAvailable()
        {
            return VersionChecker.IsAvailableAsync<GetBedOccupationServiceCallDefinition>();
        }

        /// <summary>
        /// Controleert de of de ChangeMyBedCollectionServiceCaller beschikbaar is.
        /// </summary>
        /// <returns>Boolean</returns>
        public Task<bool> IsBedOccupationCollectionServiceCallerAvailable()
        {
            // Check this before using ChangeMyBedCollectionServiceCaller.
            return VersionChecker.IsAvailableAsync<ChangeMyBedCollectionServiceCallDefinition>();
        }

        /// <summary>
        /// Controleert de of de MyBedsServiceCaller beschikbaar is.
        /// </summary>
        /// <returns>Boolean</returns>
        public Task<bool> IsMyBedOccupationCollectionServiceCallerAvailableAsync()
        {
            // Check this before using GetMyBedOccupationsServiceCaller.
            return VersionChecker.IsAvailableAsync<GetMyBedOccupationsServiceCallDefinition>();
        }

        /// <summary>
        /// Maakt een object van het type IBedOccupationObject aan op basis van een platformservice object.
        /// </summary>
        /// <param name="exchangeObject">Het platformservice object</param>
        /// <returns>Een object van het type IBedOccupationObject</returns>
        public IBedOccupationObject CreateBedOccupationObject(ExchangeObject exchangeObject)
        {
            // A new factory is made for every object, with null as its constructor argument.
            return new BedOccupationWithHeaderFactory(null).CreateBedOccupationObject(exchangeObject);
        }
    }
}
