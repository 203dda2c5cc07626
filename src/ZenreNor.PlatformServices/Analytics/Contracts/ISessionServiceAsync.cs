/*
 * Task-based counterpart of ISessionService, mapped by its Name settings onto the same contract
 * and the same CreateSession operation. The returned reference keeps the PERFLOG_SESSION tag
 * through the return-value attribute.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract", Name = "ISessionService")]
	public interface ISessionServiceAsync
	{
		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name = "CreateSession")]
		[return: global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PERFLOG_SESSION")]
		global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference> CreateSessionAsync(global::ZenreNor.PlatformServices.Analytics.Contracts.SessionData data);

	}

}
