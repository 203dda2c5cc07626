/*
 * Logging levels a client receives from GetMyPerformanceLoggingLevel, ranging from none to full
 * detail.
 */
namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	public enum PerformanceLoggingLevel
	{
		Off,
		Minimal,
		Detailed
	}
}
