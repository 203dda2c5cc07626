/*
 * Holds the performance-logging switch, and Clone returns an independent copy so each holder keeps
 * its own settings.
 */
namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
	public sealed class CryptoServiceOptions
	{
		public bool EnablePerformanceLogging { get; set; }

		public CryptoServiceOptions Clone()
		{
			return new CryptoServiceOptions
			{
				EnablePerformanceLogging = EnablePerformanceLogging
			};
		}
	}
}
