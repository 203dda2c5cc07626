/*
 * Turns each IInfusionServiceAsync call into a transport-neutral request. Each method packs its
 * operation name, its request and response action identifiers, each argument with its declared
 * type, and the expected result type into an ActionInfo. It then awaits the transport delegate
 * supplied at construction and casts the returned object back to the contract's result type. The
 * proxy holds no state beyond the two delegates, so no call depends on an earlier one. Instances
 * come from NewProxy or NewProxyDelegate, which let a factory build the proxy without naming this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IInfusionService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IInfusionServiceAsyncProxy : ZenreNor.PlatformServices.Medication.Contracts.IInfusionServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous transport delegate kept from the constructor; it has the same
		/// ActionInfo-to-object shape as _workAsyncFunc but returns its result directly rather than
		/// inside a Task.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous transport that every method in this class awaits; it receives the fully
		/// described ActionInfo and must complete with an object whose runtime type fits the cast
		/// the calling method applies.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// NewProxyDelegate returns this method as a method group, so its parameter list and
		/// IServiceProxy return type are what let it convert to CreateServiceProxyDelegate; it only
		/// forwards to the constructor.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IInfusionServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Both delegates are stored as given, with no null check, so a missing delegate only shows
		/// up as a NullReferenceException when something invokes it.
		/// </summary>
		public IInfusionServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<bool> UndoAdministerActionAsync(HiXObjectReference administerActionId)
		{
			// Parameter entries are built in signature order, and each carries typeof of the
			// declared type, so a null argument still travels with its type. The final constructor
			// argument is false here, where the other methods pass null; ActionInfo decides what
			// either value means.
			ActionInfo actionInfo = new ActionInfo("UndoAdministerActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UndoAdministerAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UndoAdministerActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId)},
				typeof(bool), false);

			// This unboxes to bool: if the transport completes with null it throws
			// NullReferenceException, and with any other boxed type it throws
			// InvalidCastException. ConfigureAwait(false) lets the cast run without resuming on
			// the caller's synchronization context.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObjectWithStatus<PostStatus>> ApproveAdministerActionByIdAsync(HiXObjectReference administerActionId, ServiceQueryOptions options)
		{
			// The operation name keeps the Async suffix, while the request and response action
			// identifiers use the bare contract operation name, with Response appended for the
			// reply; every method in this class follows the same pattern.
			ActionInfo actionInfo = new ActionInfo("ApproveAdministerActionByIdAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/ApproveAdministerActionById",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/ApproveAdministerActionByIdResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObjectWithStatus<PostStatus>), null);

			// This is a reference-type cast, so a null result passes through as null and a result
			// of any other type throws InvalidCastException.
			return (ExchangeObjectWithStatus<PostStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetAdministerActionAsync(HiXObjectReference administerActionId, HiXObjectReference dosageOnTimeId, string actionTypeCode, HiXObjectReference prescribeActionId, ServiceQueryOptions options)
		{
			// Five arguments are sent, including actionTypeCode as a plain string. Nothing here
			// checks the ids for null, and because ActionParameterInfo gets the declared type
			// rather than reading it from the value, a null id still has a type.
			ActionInfo actionInfo = new ActionInfo("GetAdministerActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/GetAdministerAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/GetAdministerActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(HiXObjectReference), prescribeActionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> UpdateAdministerActionViewDataAsync(HiXObjectReference administerActionId, HiXObjectReference dosageOnTimeId, string actionTypeCode, HiXObjectReference prescribeActionId, List<ElementValue> originalValues, ElementValue updatedValue, ServiceQueryOptions options)
		{
			// Sends the original values list together with a single updated value, unlike
			// UpdateAdministerActionViewData2Async, which sends one mutations list. The proxy
			// hands the caller's list object itself to ActionParameterInfo, without copying it.
			ActionInfo actionInfo = new ActionInfo("UpdateAdministerActionViewDataAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewData",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewDataResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(HiXObjectReference), prescribeActionId), new ActionParameterInfo("originalValues", typeof(List<ElementValue>), originalValues), new ActionParameterInfo("updatedValue", typeof(ElementValue), updatedValue), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> UpdateAdministerActionViewData2Async(HiXObjectReference administerActionId, HiXObjectReference dosageOnTimeId, string actionTypeCode, HiXObjectReference prescribeActionId, List<ElementValue> mutations, ServiceQueryOptions options)
		{
			// Takes the same identifying arguments as UpdateAdministerActionViewDataAsync, but all
			// changes travel in the single mutations list, and both action identifiers carry the 2
			// suffix.
			ActionInfo actionInfo = new ActionInfo("UpdateAdministerActionViewData2Async",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewData2",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewData2Response",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(HiXObjectReference), prescribeActionId), new ActionParameterInfo("mutations", typeof(List<ElementValue>), mutations), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObjectWithStatus<PostStatus>> UpdateAdministerActionAsync(HiXObjectReference administerActionId, HiXObjectReference dosageOnTimeId, string actionTypeCode, HiXObjectReference prescribeActionId, List<ElementValue> values, string batchnumber, ServiceQueryOptions options)
		{
			// Adds a batchnumber string after the values list and expects
			// ExchangeObjectWithStatus<PostStatus>, the same result type as
			// ApproveAdministerActionByIdAsync.
			ActionInfo actionInfo = new ActionInfo("UpdateAdministerActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(HiXObjectReference), prescribeActionId), new ActionParameterInfo("values", typeof(List<ElementValue>), values), new ActionParameterInfo("batchnumber", typeof(string), batchnumber), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObjectWithStatus<PostStatus>), null);

			return (ExchangeObjectWithStatus<PostStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObjectWithStatus<PostStatus>> AdministerAdministerActionAsync(HiXObjectReference administerActionId, HiXObjectReference dosageOnTimeId, string actionTypeCode, HiXObjectReference prescribeActionId, List<ElementValue> values, string batchnumber, HiXObjectReference scanTypeId, ServiceQueryOptions options)
		{
			// Takes every argument of UpdateAdministerActionAsync plus scanTypeId, inserted just
			// before options, giving eight parameter entries in signature order.
			ActionInfo actionInfo = new ActionInfo("AdministerAdministerActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/AdministerAdministerAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/AdministerAdministerActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionId", typeof(HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(HiXObjectReference), prescribeActionId), new ActionParameterInfo("values", typeof(List<ElementValue>), values), new ActionParameterInfo("batchnumber", typeof(string), batchnumber), new ActionParameterInfo("scanTypeId", typeof(HiXObjectReference), scanTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObjectWithStatus<PostStatus>), null);

			return (ExchangeObjectWithStatus<PostStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
