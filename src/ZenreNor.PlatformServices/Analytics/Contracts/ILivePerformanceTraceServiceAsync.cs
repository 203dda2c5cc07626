/*
 * Task-based twin of ILivePerformanceTraceService. The Name settings on the contract and on each
 * operation map it to the same service and operation names as the synchronous interface, so
 * FindSessionAsync and LogTraceAsync stand for FindSession and LogTrace.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract", Name = "ILivePerformanceTraceService")]
	public interface ILivePerformanceTraceServiceAsync
	{
		/// <summary>
		/// The proxy's action identifiers use this Name, not the method name with its Async suffix.
		/// The security level matches the synchronous contract.
		/// </summary>
		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name = "FindSession")]
		[global::ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=global::ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.AuthenticatedUser)]
		global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession> FindSessionAsync();

		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name = "LogTrace")]
		[global::ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=global::ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.AuthenticatedUser)]
		global::System.Threading.Tasks.Task LogTraceAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="LPT_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference session, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.ActivityModel> activities);

	}

}
