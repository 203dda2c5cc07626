using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Repositories
{
    /// <summary>
    /// Requests bed occupations, maintains the user's own bed collection, and reports which server
    /// operations exist so callers can choose between single add and remove calls and one batched
    /// change.
    /// </summary>
    public interface IBedOccupationRepository : IRepository
    {
        /// <summary>
        /// Gets a <see cref="IBasicServiceCaller{BedOccupationResult}"/> containing a collection of all bed occupations retrieved by the server and separates 
        /// </summary>
        /// <param name="organisationalUnits"><see cref="IOrganisationalUnit"/>s which will be used to get all beds from a organisational unit</param>
        /// <param name="wardLocation">The location these organisational units are a part of</param>
        /// <param name="showPlanned">Whether the planned admittances should be (de)activated</param>
        /// <returns><see cref="IBasicServiceCaller{BedOccupationResult}"/> for all <see cref="IBedOccupationObject"/> BedOccupations and separates these between occupations and user's beds</returns>
        IServiceCaller<BedOccupationResult> GetBedOccupationWithBedOccupationResultServiceCaller(IEnumerable<IOrganisationalUnit> organisationalUnits, ILocation wardLocation, bool showPlanned);

        /// <summary>
        /// Checks if the service operation Bedoccupations combined with BedoccupationCollection are available
        /// </summary>
        /// <returns><see cref="Task"/> containing a <see cref="bool"/> indicating availability of a service operation</returns>
        Task<bool> IsBedOccupationsServiceCallerAvailable();
        
        /// <summary>
        /// Checks if the service operation Bedoccupations combined with BedoccupationCollection are available
        /// </summary>
        /// <returns><see cref="Task"/> containing a <see cref="bool"/> indicating availability of a service operation</returns>
        Task<bool> IsBedOccupationServiceCallerAvailable();

        /// <summary>
        /// Checks if the service operation BedoccupationCollection is available
        /// </summary>
        /// <returns><see cref="Task"/> containing a <see cref="bool"/> indicating availability of a service operation</returns>
        Task<bool> IsBedOccupationCollectionServiceCallerAvailable();

        /// <summary>
        /// Adds a bed occupation to the user's own beds
        /// </summary>
        /// <param name="bedOccupation">bed occupation element containing a <see cref="BedOccupationObject"/></param>
        /// <returns>A <see cref="IBasicServiceCaller{IObjectModel}"/> which can add the bed occupation</returns>
        IServiceCaller AddToMyBedsServiceCaller(IBedOccupationWithLocation bedOccupation);

        /// <summary>
        /// Removes a bed occupation to the user's own beds
        /// </summary>
        /// <param name="bedOccupation">bed occupation element containing a <see cref="BedOccupationObject"/></param>
        /// <returns>A <see cref="IBasicServiceCaller{IObjectModel}"/> which can remove the bed occupation</returns>
        IServiceCaller RemoveFromMyBedsServiceCaller(IBedOccupationWithLocation bedOccupation);

        /// <summary>
        /// Change my bed collection by posting the beds to remove or to add to the service
        /// </summary>
        /// <param name="bedsToAdd">The beds to be added to the collection</param>
        /// <param name="bedsToRemove">The beds to be removed from the collection</param>
        /// <returns>A <see cref="IBasicServiceCaller{IObjectModel}"/> which can update the bed collection of the user</returns>
        IServiceCaller<bool> ChangeMyBedCollectionServiceCaller(IEnumerable<IBedOccupationWithLocation> bedsToAdd, IEnumerable<IBedOccupationWithLocation> bedsToRemove);

        /// <summary>
        /// Turns a raw exchange object received from the server into a bed occupation model,
        /// letting callers build occupations outside the service callers above.
        /// </summary>
        IBedOccupationObject CreateBedOccupationObject(ExchangeObject exchangeObject);
    }
}
