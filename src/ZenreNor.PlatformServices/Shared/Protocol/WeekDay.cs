/*
 * Day flags stored in a byte, from Sunday 0x02 through Saturday 0x80; All (0xFE) sets all seven
 * bits and leaves 0x01 clear.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Flags]
	public enum WeekDay : byte
	{
		None = 0x00,
		Monday = 0x04,
		Tuesday = 0x08,
		Wednesday = 0x10,
		Thursday = 0x20,
		Friday = 0x40,
		Saturday = 0x80,
		Sunday = 0x02,
		All = 0xFE
	}
}
