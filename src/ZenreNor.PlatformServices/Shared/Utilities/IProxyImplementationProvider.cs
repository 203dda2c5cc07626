/*
 * Exposes a read-only proxy implementation of type T and a settable Action string.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IProxyImplementationProvider<T>
	{
		T ProxyImplementation { get; }
		string Action { get; set; }
	}
}
