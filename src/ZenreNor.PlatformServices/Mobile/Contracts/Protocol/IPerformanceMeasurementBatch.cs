/*
 * Non-generic view of a measurement batch, so code can read app and device fields without knowing
 * the measurement type.
 */
namespace ZenreNor.PlatformServices.Mobile.Contracts.Protocol
{
	public interface IPerformanceMeasurementBatch
	{
		string AppId { get; set; }

		string AppVersion { get; set; }

		string Context { get; }

		string DeviceId { get; set; }

		string Platform { get; set; }

		string ProcessorArchitecture { get; set; }
	}
}
