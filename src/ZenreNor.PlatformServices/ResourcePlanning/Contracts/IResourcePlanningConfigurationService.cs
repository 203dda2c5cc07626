/*
 * Declares one boolean configuration query twice, once as a blocking service contract and once as
 * a task-based one, and names both alike so they describe the same remote contract and operation.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ResourcePlanning.Contracts
{
    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
    public interface IResourcePlanningConfigurationService
    {
        [OperationContract]
        bool IsNonClientAcitivtyMutationEnabled();
    }

    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS, Name = "IResourcePlanningConfigurationService")]
    public interface IResourcePlanningConfigurationServiceAsync
    {
        /// <summary>
        /// Renaming keeps the wire operation name without the Async suffix, so it matches the
        /// synchronous one.
        /// </summary>
        [OperationContract(Name = "IsNonClientAcitivtyMutationEnabled")]
        Task<bool> IsNonClientAcitivtyMutationEnabledAsync();
    }
}
