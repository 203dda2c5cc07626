/*
 * Declares the synchronous service contract with four operations: handshake, token issue, a token
 * for a role reference, and cancel. Each takes one contract object and returns one response.
 */
namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface ISecurityTokenService
    {
        [OperationContract]
        ServerHello InitHandshake(ClientHello clientHello);

        [OperationContract]
        RequestSecurityTokenResponse Issue(RequestSecurityToken request);

        [OperationContract]
        RequestSecurityTokenResponse GetTokenForContextFilterRole([HiXParameter(AllowNull = true), HiXClassId("ZISCON_INVCONROL")] HiXObjectReference role);

        /// <summary>
        /// Cancel alone carries a RequiredSecurityLevel attribute, set to
        /// ServiceSecurityLevel.None; the other three operations have none.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        CancelSecurityTokenResponse Cancel(CancelSecurityToken cancel);
    }
}
