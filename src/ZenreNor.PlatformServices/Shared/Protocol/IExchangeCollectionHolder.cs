/*
 * Declares a contract for types that expose an ExchangeCollection through a read-only property.
 */
using ZenreNor.PlatformServices.Shared.Common;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public interface IExchangeCollectionHolder
	{
		ExchangeCollection Collection { get; }
	}
}
