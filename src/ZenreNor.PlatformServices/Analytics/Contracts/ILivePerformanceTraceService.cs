/*
 * Synchronous contract for the live trace service. FindSession returns an LPTSession with start
 * and stop times and an id. LogTrace sends a list of ActivityModel records against a session
 * reference tagged with the LPT_SESSION class id, which is the same tag LPTSession.Id carries.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface ILivePerformanceTraceService
	{
		/// <summary>
		/// Like LogTrace, this operation requires the AuthenticatedUser security level at minimum.
		/// </summary>
		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute]
		[global::ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=global::ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.AuthenticatedUser)]
		global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession FindSession();

		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute]
		[global::ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=global::ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.AuthenticatedUser)]
		void LogTrace([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="LPT_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference session, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.ActivityModel> activities);

	}

}
