/*
 * Task-returning form of the same contract. The contract Name and every OperationContract Name
 * drop the Async suffix, so both interfaces describe the same operations under the same contract
 * name.
 */
namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "ISecurityTokenService")]
    public interface ISecurityTokenServiceAsync
    {
        [OperationContract(Name = "InitHandshake")]
        Task<ServerHello> InitHandshakeAsync(ClientHello clientHello);

        [OperationContract(Name = "Issue")]
        Task<RequestSecurityTokenResponse> IssueAsync(RequestSecurityToken request);

        [OperationContract(Name = "GetTokenForContextFilterRole")]
        Task<RequestSecurityTokenResponse> GetTokenForContextFilterRoleAsync([HiXParameter(AllowNull = true), HiXClassId("ZISCON_INVCONROL")] HiXObjectReference role);

        /// <summary>
        /// Keeps the same ServiceSecurityLevel.None attribute as the synchronous Cancel, so both
        /// forms declare it alike.
        /// </summary>
        [OperationContract(Name = "Cancel")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        Task<CancelSecurityTokenResponse> CancelAsync(CancelSecurityToken cancel);
    }
}
