using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Flags]
	public enum ServiceDataOptions
	{
		None,
		/// <summary>
		/// This is a flag value, so it can be combined with further options; None means no options.
		/// </summary>
		ExcludeTraceableImageData = 0x01,
		IncludeObjectId = 0x02,
		BinaryData = 0x04,
	}
}
