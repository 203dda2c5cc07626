/*
 * Synchronous contract for uploading timing data. LogActionMeasurements sends ActionMeasurement
 * records with a flush number under a session reference tagged PERFLOG_SESSION, the tag
 * ISessionService.CreateSession puts on the reference it returns.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IPerformanceLoggingService
	{
		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute]
		void LogActionMeasurements([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PERFLOG_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sessionId, int flushId, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.ActionMeasurement> measurements);

	}

}
