/*
 * Synchronous contract that opens a session from a SessionData snapshot of the client. It returns
 * a reference tagged PERFLOG_SESSION, which is the tag the performance logging operations expect
 * on their session argument.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface ISessionService
	{
		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute]
		[return: global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PERFLOG_SESSION")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference CreateSession(global::ZenreNor.PlatformServices.Analytics.Contracts.SessionData data);

	}

}
