/*
 * Turns calls on the asynchronous menu configuration contract into ActionInfo descriptions and
 * hands them to a delegate supplied at construction, so the proxy itself does no transport or
 * serialization. NewProxyDelegate or NewProxy builds an instance from the two delegates. Each
 * contract method packs its name, its request and response action URIs, its arguments and its
 * expected result type, then awaits the async delegate and casts what it returns.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Nutrition.Contracts;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;

	public sealed class IMenuConfigurationServiceAsyncProxy : IMenuConfigurationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every contract method in this class goes through this delegate, so it must produce an
		/// ExchangeCollection or null, or the casts below throw InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			// The method group NewProxy converts to CreateServiceProxyDelegate, so callers can
			// create proxies without naming this type.
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMenuConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IMenuConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetExtraMenuTemplatesAsync(ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetExtraMenuTemplatesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetExtraMenuTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetExtraMenuTemplatesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context.
			return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

		}

		public async Task<ExchangeCollection> GetCustomMenuTemplatesAsync(ServiceQueryOptions options)
		{
			// The request action drops the Async suffix from the method name, and the response
			// action adds Response to it.
			var actionInfo = new ActionInfo("GetCustomMenuTemplatesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetCustomMenuTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetCustomMenuTemplatesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

		}
	}
}
