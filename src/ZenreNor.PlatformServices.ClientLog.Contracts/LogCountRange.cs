/*
 * Names the time spans, from Hour up to Year, that the log count operations take as their range.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
	public enum LogCountRange
	{
		Hour = 0,
		Day,
		Week,
		Month,
		Year
	}
}
