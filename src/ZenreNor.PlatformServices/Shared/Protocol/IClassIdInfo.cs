/*
 * Declares an assembly-internal contract for types that expose a string ClassId.
 */
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	interface IClassIdInfo
	{
		string ClassId { get; }
	}
}
