/*
 * Supplies radiology requests and their definitions. Creating a request only builds a local model
 * from the definition reference, with no service call. Fetching a definition sends a service call
 * built for that reference and returns the mapped result.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Radiology.Repositories
{
    /// <inheritdoc cref="IRadiologyRequestRepository"/>
    internal class RadiologyRequestRepository : Repository, IRadiologyRequestRepository
    {
        /// <inheritdoc/>
        public async Task<IRadiologyRequest> CreateRadiologyRequestAsync(HiXObjectReference definitionId)
        {
            // Builds the model on the thread pool, so the caller gets an awaitable like the other
            // repository methods.
            return await Task.Run(() => new RadiologyRequest(definitionId));
        }

        /// <inheritdoc/>
        public async Task<IRadiologyRequestDefinition> GetRadiologyRequestDefinitionAsync(HiXObjectReference definitionId)
        {
            GetRadiologyRequestServiceCallDefinition getRadiologyRequestServiceCallDefinition
                    = new GetRadiologyRequestServiceCallDefinition(definitionId);

            // The caller maps the response to RadiologyRequestDefinition and exposes it through
            // the interface; the awaited call's Result is returned unchanged.
            return (await ServiceCallerFactory.Default.CreateObjectServiceCaller<IRadiologyRequestDefinition, RadiologyRequestDefinition>(
                getRadiologyRequestServiceCallDefinition).ExecuteAsync()).Result;
        }
    }
}
