/*
 * Implements the asynchronous web integration configuration contract by describing each call as an
 * ActionInfo, awaiting the asynchronous work delegate and casting the result. Listing web links
 * takes query options and returns an ExchangeCollection. Fetching a single link takes its object
 * reference plus view options and returns an ExchangeObject.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;
using System;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IWebIntegrationConfigurationServiceAsyncProxy : IWebIntegrationConfigurationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;

		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IWebIntegrationConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IWebIntegrationConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			// The fields are set once here and are not checked for null, so a null _workAsyncFunc
			// only fails when a method is first called.
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetWebLinksAsync(ServiceQueryOptions options)
		{
			ActionInfo obj = new ActionInfo("GetWebLinksAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLinks", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLinksResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
			}, typeof(ExchangeCollection), null);
			// Awaits without resuming on the captured context; a result of any other type makes
			// the cast throw.
			return (ExchangeCollection)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		/// <summary>
		/// The HiXClassId attribute on webLinkId is declared on the signature only. The proxy does
		/// no checking of its own and forwards the reference as given, typed as HiXObjectReference,
		/// ahead of the options.
		/// </summary>
		public async Task<ExchangeObject> GetWebLinkAsync([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, ServiceViewOptions options)
		{
			ActionInfo obj = new ActionInfo("GetWebLinkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLink", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLinkResponse", new ActionParameterInfo[2]
			{
				new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId),
				new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
			}, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}
	}
}
