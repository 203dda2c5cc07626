/*
 * Implements the asynchronous mobile configuration contract by turning each call into an
 * ActionInfo and handing it to an injected asynchronous work delegate, which performs the call and
 * yields the result as an object. Each method fills in its own name, a request and a response
 * action URI, its arguments and its result type, then awaits the delegate and casts what comes
 * back. The action URIs carry no Async suffix and are the same as those in the synchronous
 * configuration proxy, so both proxies describe the same remote operations.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Mobile.Contracts;
using ZenreNor.PlatformServices.Mobile.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class
		IMobileConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Mobile.Contracts.IMobileConfigurationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every contract method in this class awaits this delegate, so its task must complete with
		/// an object of the method's declared result type, or null for reference results.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns NewProxy as a factory delegate so callers can create this proxy without naming
		/// the class; NewProxy's signature has to stay compatible with CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMobileConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IMobileConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async Task<MobileColorScheme> GetMobileColorSchemeAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetMobileColorSchemeAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobileColorScheme",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobileColorSchemeResponse",
				new ActionParameterInfo[]
				{},
				typeof(MobileColorScheme), null);

			// The cast runs after the await, and ConfigureAwait(false) lets it continue without
			// returning to the caller's synchronization context; a result of any other type throws
			// InvalidCastException here.
			return (MobileColorScheme) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task SetMobilePersonalizationPreferenceAsync(MobilePersonalizationProfile mobilePersonalizationProfile)
		{
			ActionInfo actionInfo = new ActionInfo("SetMobilePersonalizationPreferenceAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/SetMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/SetMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("mobilePersonalizationProfile", typeof(MobilePersonalizationProfile), mobilePersonalizationProfile)},
				typeof(void), null);

			await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<MobilePersonalizationProfile> GetMobilePersonalizationPreferenceAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetMobilePersonalizationPreferenceAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{},
				typeof(MobilePersonalizationProfile), null);

			return (MobilePersonalizationProfile) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
