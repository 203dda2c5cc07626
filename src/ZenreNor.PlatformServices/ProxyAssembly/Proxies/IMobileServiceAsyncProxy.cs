/*
 * Implements the asynchronous mobile service contract, which covers permission checks, performance
 * logging, disabled-action queries and personalization, by describing each call as an ActionInfo
 * and awaiting an injected asynchronous work delegate. Each method builds its description, awaits
 * the delegate with ConfigureAwait(false), and then either casts the returned object to the
 * declared result type or drops it for Task-only methods. The last ActionInfo argument follows the
 * result type: false for bool results, PerformanceLoggingLevel.Off for the logging level, and null
 * for reference and void results. The action URIs omit the Async suffix that the first argument
 * carries.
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
		IMobileServiceAsyncProxy : ZenreNor.PlatformServices.Mobile.Contracts.IMobileServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMobileServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Both delegates are stored as given, without null checks, so a null asynchronous delegate
		/// fails only when a contract method first calls it, as a NullReferenceException.
		/// </summary>
		public IMobileServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async Task<bool> CanRemoveSessionOfOtherUserAsync()
		{
			// CanRemoveSessionOfOtherUser, CanRemovePendingUploads and CanPersonalize share this
			// shape: no parameters, a bool result type and false as the last argument.
			ActionInfo actionInfo = new ActionInfo("CanRemoveSessionOfOtherUserAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemoveSessionOfOtherUser",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemoveSessionOfOtherUserResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			// Unboxing to bool requires the delegate's task to complete with a boxed bool; a null
			// result throws NullReferenceException, and a value of any other type throws
			// InvalidCastException.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> CanRemovePendingUploadsAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanRemovePendingUploadsAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemovePendingUploads",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanRemovePendingUploadsResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<PerformanceLoggingLevel> GetMyPerformanceLoggingLevelAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetMyPerformanceLoggingLevelAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyPerformanceLoggingLevel",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyPerformanceLoggingLevelResponse",
				new ActionParameterInfo[]
				{},
				typeof(PerformanceLoggingLevel), PerformanceLoggingLevel.Off);

			// As with the bool results, a null from the delegate throws NullReferenceException at
			// this unboxing cast rather than producing a default level.
			return (PerformanceLoggingLevel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task PostDetailedPerformanceMeasurementsAsync(PerformanceMeasurementBatch<DetailedPerformanceMeasurement> batch)
		{
			// The batch is described with its closed generic type, so detailed and grouped batches
			// appear as different parameter types even though both carry the name batch.
			ActionInfo actionInfo = new ActionInfo("PostDetailedPerformanceMeasurementsAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostDetailedPerformanceMeasurements",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostDetailedPerformanceMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("batch", typeof(PerformanceMeasurementBatch<DetailedPerformanceMeasurement>), batch)},
				typeof(void), null);

			// Awaiting still rethrows any exception from the delegate's task, while the completed
			// value itself is ignored.
			await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task PostGroupedPerformanceMeasurementsAsync(PerformanceMeasurementBatch<GroupedPerformanceMeasurement> batch)
		{
			ActionInfo actionInfo = new ActionInfo("PostGroupedPerformanceMeasurementsAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostGroupedPerformanceMeasurements",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/PostGroupedPerformanceMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("batch", typeof(PerformanceMeasurementBatch<GroupedPerformanceMeasurement>), batch)},
				typeof(void), null);

			await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMyDisabledActionsAsync(ServiceQueryOptions options)
		{
			// The options object goes into the description as passed; this proxy applies none of
			// its settings itself.
			ActionInfo actionInfo = new ActionInfo("GetMyDisabledActionsAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyDisabledActions",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyDisabledActionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> CanPersonalizeAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanPersonalizeAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanPersonalize",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/CanPersonalizeResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<MobilePersonalizationProfile> GetMyMobilePersonalizationPreferenceAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetMyMobilePersonalizationPreferenceAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/GetMyMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{},
				typeof(MobilePersonalizationProfile), null);

			return (MobilePersonalizationProfile) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> SetMyMobilePersonalizationPreferenceAsync(MobilePersonalizationProfile mobilePersonalizationProfile)
		{
			// Unlike the void setter of the configuration contract, this setter returns a bool, so
			// false is given as the last argument and the result is unboxed in the same way as the
			// other bool calls.
			ActionInfo actionInfo = new ActionInfo("SetMyMobilePersonalizationPreferenceAsync",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/SetMyMobilePersonalizationPreference",
				"http://schemas.platformservices.example/platformservices/servicecontract/IMobileService/SetMyMobilePersonalizationPreferenceResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("mobilePersonalizationProfile", typeof(MobilePersonalizationProfile), mobilePersonalizationProfile)},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
