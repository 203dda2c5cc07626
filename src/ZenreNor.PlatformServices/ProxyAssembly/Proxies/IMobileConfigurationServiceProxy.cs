/*
 * Implements the synchronous mobile configuration contract by describing each call as an
 * ActionInfo and passing it to an injected work delegate, which performs the call and returns the
 * result as an object. The methods differ only in name, action URIs, parameters and result type,
 * and each one returns only when the delegate returns.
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
		IMobileConfigurationServiceProxy : ZenreNor.PlatformServices.Mobile.Contracts.IMobileConfigurationService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMobileConfigurationServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Both delegates are stored as given, without null checks, so a null work delegate shows
		/// up only when a contract method is first called, as a NullReferenceException.
		/// </summary>
		public IMobileConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public MobileColorScheme GetMobileColorScheme()
		{
			ActionInfo actionInfo = new ActionInfo("GetMobileColorScheme",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobileColorScheme",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobileColorSchemeResponse",
				new ActionParameterInfo[]
				{},
				typeof(MobileColorScheme), null);

			return (MobileColorScheme) _workFunc(actionInfo);
		}

		public void SetMobilePersonalizationPreference(MobilePersonalizationProfile mobilePersonalizationProfile)
		{
			// The argument is listed under a literal name together with its declared type, so
			// renaming the C# parameter leaves the name in the ActionInfo unchanged.
			ActionInfo actionInfo = new ActionInfo("SetMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/SetMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/SetMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("mobilePersonalizationProfile", typeof(MobilePersonalizationProfile), mobilePersonalizationProfile)},
				typeof(void), null);

			// The void result is declared with typeof(void) and a null last argument, and whatever
			// the delegate returns is discarded.
			_workFunc(actionInfo);
		}

		public MobilePersonalizationProfile GetMobilePersonalizationPreference()
		{
			ActionInfo actionInfo = new ActionInfo("GetMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileConfigurationService/GetMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{},
				typeof(MobilePersonalizationProfile), null);

			return (MobilePersonalizationProfile) _workFunc(actionInfo);
		}
	}
}
