/*
 * Implements IBalanceServiceAsync as a proxy for four balance queries that does no work itself.
 * Each method builds an ActionInfo holding its method name, request and response action URIs, an
 * ordered parameter list and ExchangeObject as result type. It then awaits the asynchronous work
 * delegate supplied at construction and casts that delegate's result. Instances are created
 * directly or through NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IBalanceServiceAsyncProxy : IBalanceServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Receives every ActionInfo built by the methods below, so the code that supplies it
		/// decides how each action is carried out and what comes back.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
		/// <summary>
		/// Returns NewProxy as a method group, so code holding only a CreateServiceProxyDelegate
		/// can construct this proxy without naming the type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		public static IServiceProxy NewProxy(Func<ActionInfo,object> workFunc, Func<ActionInfo,Task<object>> workAsyncFunc)
		{
			return new IBalanceServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		public IBalanceServiceAsyncProxy (Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async Task<ExchangeObject> GetCurrentFluidBalanceForDataObjectAsync([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, ServiceViewOptions viewOptions)
		{
			// The parameter descriptors carry name, declared type and value in signature order;
			// the class id attributes on the method parameters are not copied into them.
			var _actionInfo = new ActionInfo("GetCurrentFluidBalanceForDataObjectAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetCurrentFluidBalanceForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetCurrentFluidBalanceForDataObjectResponse", new ActionParameterInfo[]
			{
				new ActionParameterInfo("dataObjectId", typeof (HiXObjectReference), dataObjectId),
				new ActionParameterInfo("templateId", typeof (HiXObjectReference), templateId),
				new ActionParameterInfo("viewOptions", typeof (ServiceViewOptions), viewOptions)
			}, typeof (ExchangeObject), null);
			return (ExchangeObject)await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
		}
		
		public async Task<ExchangeObject> GetFluidBalanceForDataObjectForLastXHoursAsync([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, uint hours, ServiceViewOptions viewOptions)
		{
			// hours is described as uint, so the value handed on can never be negative, and zero
			// is passed on unchanged.
			var _actionInfo = new ActionInfo("GetFluidBalanceForDataObjectForLastXHoursAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetFluidBalanceForDataObjectForLastXHours", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetFluidBalanceForDataObjectForLastXHoursResponse", new ActionParameterInfo[]
			{
				new ActionParameterInfo("dataObjectId", typeof (HiXObjectReference), dataObjectId),
				new ActionParameterInfo("templateId", typeof (HiXObjectReference), templateId),
				new ActionParameterInfo("hours", typeof (uint), hours),
				new ActionParameterInfo("viewOptions", typeof (ServiceViewOptions), viewOptions)
			}, typeof (ExchangeObject), null);
			return (ExchangeObject)await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
		}
		
		public async Task<ExchangeObject> GetLastValidatedBalanceAsync([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, ServiceViewOptions viewOptions)
		{
			// Unlike the two calls above, no template reference is sent, only the data object and
			// the view options.
			var _actionInfo = new ActionInfo("GetLastValidatedBalanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetLastValidatedBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetLastValidatedBalanceResponse", new ActionParameterInfo[]
			{
				new ActionParameterInfo("dataObjectId", typeof (HiXObjectReference), dataObjectId),
				new ActionParameterInfo("viewOptions", typeof (ServiceViewOptions), viewOptions)
			}, typeof (ExchangeObject), null);
			return (ExchangeObject)await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
		}
		
		public async Task<ExchangeObject> GetValidatedBalanceAsync([HiXClassId("METINGEN_FLDBNCVD")] HiXObjectReference validatedFluidBalanceId, ServiceViewOptions viewOptions)
		{
			// Takes a validated balance reference instead of a data object reference, and sends it
			// under the action name GetValidatedBalance.
			var _actionInfo = new ActionInfo("GetValidatedBalanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetValidatedBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetValidatedBalanceResponse", new ActionParameterInfo[]
			{
				new ActionParameterInfo("validatedFluidBalanceId", typeof (HiXObjectReference), validatedFluidBalanceId),
				new ActionParameterInfo("viewOptions", typeof (ServiceViewOptions), viewOptions)
			}, typeof (ExchangeObject), null);
			// A task result that is not an ExchangeObject throws InvalidCastException here, null
			// comes back as null, and ConfigureAwait(false) lets the continuation run without the
			// caller's synchronization context.
			return (ExchangeObject)await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
		}
		
	}
	
}
