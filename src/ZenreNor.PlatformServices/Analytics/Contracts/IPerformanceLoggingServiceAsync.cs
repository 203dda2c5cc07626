/*
 * Task-based counterpart of IPerformanceLoggingService. Its contract Name and operation Name map
 * LogActionMeasurementsAsync onto the same LogActionMeasurements operation, with the same
 * PERFLOG_SESSION-tagged session reference, flush number and measurement list.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IPerformanceLoggingService")]
	public interface IPerformanceLoggingServiceAsync
	{
		[global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name = "LogActionMeasurements")]
		global::System.Threading.Tasks.Task LogActionMeasurementsAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PERFLOG_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sessionId, int flushId, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.ActionMeasurement> measurements);

	}

}
