/*
 * Declares a contract for types that expose a HiXObjectReference through a read-only HiXId
 * property.
 */
using ZenreNor.PlatformServices.Shared.Common;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public interface IHiXObjectReferenceHolder
	{
		HiXObjectReference HiXId
		{
			get;
		}
	}
}
