/*
 * Implements two asynchronous nutrition service contracts as proxies that do no work of their own.
 * Each contract method packs its call into an ActionInfo, hands it to the async delegate given at
 * construction, and casts the awaited reply to the contract's return type. A proxy is built
 * directly or through NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Threading.Tasks;
	using ZenreNor.PlatformServices.Nutrition.Contracts;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;
	
	public sealed class IPatientMenuDishServiceAsyncProxy : IPatientMenuDishServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		
		/// <summary>
		/// Carries out every contract call of this proxy: it receives the action description and
		/// returns an untyped reply that the calling method casts.
		/// </summary>
		private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
		
		/// <summary>
		/// Returns NewProxy as a method group, so code holding only the CreateServiceProxyDelegate
		/// type can create this proxy from a pair of work delegates.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPatientMenuDishServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Stores the delegates as given, with no null checks, so a null async delegate fails only
		/// when a contract method is called.
		/// </summary>
		public IPatientMenuDishServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}
		
		public async System.Threading.Tasks.Task<ExchangeObject> GetPatientMenuDishAsync([HiXClassId("NUT_PATMENUDISH")] HiXObjectReference patientMenuDish, ServiceViewOptions options)
		{
			// The ActionInfo holds the method name and the request and response action URIs, which
			// drop the Async suffix. It also holds the parameters in signature order with their
			// declared types and values, and ExchangeObject as the expected result type.
			ActionInfo actionInfo = new ActionInfo("GetPatientMenuDishAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishService/GetPatientMenuDish", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishService/GetPatientMenuDishResponse", new [] { new ActionParameterInfo("patientMenuDish", typeof(HiXObjectReference), patientMenuDish), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			// ConfigureAwait(false) lets the continuation run off the caller's context. A reply of
			// another type throws InvalidCastException, while a null reply is returned as null.
			return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
		}
	}
	
	public sealed class IPatientMenuHolderServiceAsyncProxy : IPatientMenuHolderServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		
		private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
		
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPatientMenuHolderServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		public IPatientMenuHolderServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}
		
		public async System.Threading.Tasks.Task<ExchangeCollection> GetPatientMenuHoldersAsync(DateTime date, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options)
		{
			// Parameter attributes are not read here, so each value, null included, goes into the
			// ActionInfo as it is, and ExchangeCollection is the expected result type.
			ActionInfo actionInfo = new ActionInfo("GetPatientMenuHoldersAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHolders", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHoldersResponse", new [] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
		}
		
		public async System.Threading.Tasks.Task<ExchangeCollection> GetPatientMenuHoldersForPatientSelectionAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference location, ServiceQueryOptions options)
		{
			// Same pattern with five parameters, listed in the order of the method signature.
			ActionInfo actionInfo = new ActionInfo("GetPatientMenuHoldersForPatientSelectionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHoldersForPatientSelection", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHoldersForPatientSelectionResponse", new [] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("location", typeof(HiXObjectReference), location), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			// The cast fails with InvalidCastException unless the reply is an ExchangeCollection
			// or null.
			return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
		}
	}
}
