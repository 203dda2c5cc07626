/*
 * Declares a contract for types that expose an ExchangeObject through a read-only property.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public interface IExchangeObjectHolder
	{
		ExchangeObject Object { get; }
	}
}
