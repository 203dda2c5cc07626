using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Repositories
{
    /// <summary>
    /// Makes radiology requests and reads their definitions.
    /// </summary>
    public interface IRadiologyRequestRepository : IRepository
    {
        /// <summary>
        /// Makes a radiology request for a request definition.
        /// </summary>
        Task<IRadiologyRequest> CreateRadiologyRequestAsync(HiXObjectReference definitionId);

        /// <summary>
        /// Reads a radiology request definition.
        /// </summary>
        Task<IRadiologyRequestDefinition> GetRadiologyRequestDefinitionAsync(HiXObjectReference definitionId);
    }
}
