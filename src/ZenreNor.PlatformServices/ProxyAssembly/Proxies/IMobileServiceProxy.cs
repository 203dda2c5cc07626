/*
 * Implements the synchronous mobile service contract by describing each call as an ActionInfo and
 * running it through an injected work delegate, whose object result is cast to the declared return
 * type. The operations mirror the asynchronous proxy one for one and use the same action URIs, so
 * the two proxies differ only in the first ActionInfo argument and in which delegate they call.
 * Bool results carry false as the last argument, the logging level carries
 * PerformanceLoggingLevel.Off, and all other results carry null.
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
		IMobileServiceProxy : ZenreNor.PlatformServices.Mobile.Contracts.IMobileService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns NewProxy as a factory delegate so callers can create this proxy without naming
		/// the class; NewProxy's signature has to stay compatible with CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMobileServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Both delegates are stored without null checks, so a null work delegate fails only at the
		/// first contract call, as a NullReferenceException.
		/// </summary>
		public IMobileServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public bool CanRemoveSessionOfOtherUser()
		{
			ActionInfo actionInfo = new ActionInfo("CanRemoveSessionOfOtherUser",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemoveSessionOfOtherUser",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemoveSessionOfOtherUserResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			// Unboxing to bool requires the delegate to return a boxed bool; null throws
			// NullReferenceException, and any other type throws InvalidCastException.
			return (bool) _workFunc(actionInfo);
		}

		public bool CanRemovePendingUploads()
		{
			ActionInfo actionInfo = new ActionInfo("CanRemovePendingUploads",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemovePendingUploads",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemovePendingUploadsResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) _workFunc(actionInfo);
		}

		public PerformanceLoggingLevel GetMyPerformanceLoggingLevel()
		{
			ActionInfo actionInfo = new ActionInfo("GetMyPerformanceLoggingLevel",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyPerformanceLoggingLevel",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyPerformanceLoggingLevelResponse",
				new ActionParameterInfo[]
				{},
				typeof(PerformanceLoggingLevel), PerformanceLoggingLevel.Off);

			// A null from the delegate throws NullReferenceException at this unboxing cast instead
			// of yielding PerformanceLoggingLevel.Off.
			return (PerformanceLoggingLevel) _workFunc(actionInfo);
		}

		public void PostDetailedPerformanceMeasurements(PerformanceMeasurementBatch<DetailedPerformanceMeasurement> batch)
		{
			// This proxy does not check the batch for null; whatever the caller passes goes into
			// the description as is.
			ActionInfo actionInfo = new ActionInfo("PostDetailedPerformanceMeasurements",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostDetailedPerformanceMeasurements",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostDetailedPerformanceMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("batch", typeof(PerformanceMeasurementBatch<DetailedPerformanceMeasurement>), batch)},
				typeof(void), null);

			// The delegate's return value is discarded, so the call either completes or lets the
			// delegate's exception propagate to the caller.
			_workFunc(actionInfo);
		}

		public void PostGroupedPerformanceMeasurements(PerformanceMeasurementBatch<GroupedPerformanceMeasurement> batch)
		{
			ActionInfo actionInfo = new ActionInfo("PostGroupedPerformanceMeasurements",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostGroupedPerformanceMeasurements",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostGroupedPerformanceMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("batch", typeof(PerformanceMeasurementBatch<GroupedPerformanceMeasurement>), batch)},
				typeof(void), null);

			_workFunc(actionInfo);
		}

		public ExchangeCollection GetMyDisabledActions(ServiceQueryOptions options)
		{
			// The options object goes into the description as passed; this proxy applies none of
			// its settings itself.
			ActionInfo actionInfo = new ActionInfo("GetMyDisabledActions",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyDisabledActions",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyDisabledActionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public bool CanPersonalize()
		{
			ActionInfo actionInfo = new ActionInfo("CanPersonalize",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanPersonalize",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanPersonalizeResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) _workFunc(actionInfo);
		}

		public MobilePersonalizationProfile GetMyMobilePersonalizationPreference()
		{
			ActionInfo actionInfo = new ActionInfo("GetMyMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{},
				typeof(MobilePersonalizationProfile), null);

			return (MobilePersonalizationProfile) _workFunc(actionInfo);
		}

		public bool SetMyMobilePersonalizationPreference(MobilePersonalizationProfile mobilePersonalizationProfile)
		{
			// This setter reports a bool, so false is given as the last argument, and the
			// delegate's result must unbox to bool like the other bool calls.
			ActionInfo actionInfo = new ActionInfo("SetMyMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/SetMyMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/SetMyMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("mobilePersonalizationProfile", typeof(MobilePersonalizationProfile), mobilePersonalizationProfile)},
				typeof(bool), false);

			return (bool) _workFunc(actionInfo);
		}
	}
}
