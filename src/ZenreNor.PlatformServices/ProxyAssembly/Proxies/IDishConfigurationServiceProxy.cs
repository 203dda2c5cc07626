/*
 * Implements the dish configuration contract by describing each call and handing it on, not by
 * doing the work itself. Each method packs its operation name, request and response action URIs,
 * named and typed arguments and expected result type into an ActionInfo. It passes that to the
 * synchronous work function supplied at construction, then casts what comes back to the contract's
 * return type. Instances come from the factory delegate or the constructor, which only store the
 * two functions.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nutrition.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IDishConfigurationServiceProxy : IDishConfigurationService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
	
		/// <summary>
		/// Hands out NewProxy as a factory delegate, so callers can build this proxy without naming
		/// the type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IDishConfigurationServiceProxy(workFunc, workAsyncFunc);
		}
	
		public IDishConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		public ExchangeCollection GetDishes (string searchCriteria , ServiceQueryOptions options )
		{
			ActionInfo actionInfo = new ActionInfo(
				"GetDishes", 
				@"http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetDishes", 
				@"http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetDishesResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("searchCriteria",typeof(string), searchCriteria) ,
					new ActionParameterInfo("options",typeof(ServiceQueryOptions), options) }, 
				typeof(ExchangeCollection), 
				null);
	
			// The cast throws InvalidCastException if the work function returns anything other
			// than an ExchangeCollection; a null result passes through as null.
			return (ExchangeCollection)_workFunc(actionInfo);
		}
	
		public ExchangeCollection GetAdditionalDishesForMenuInput ([HiXClassId(ClassId="NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate , ServiceQueryOptions options )
		{
			ActionInfo actionInfo = new ActionInfo(
				"GetAdditionalDishesForMenuInput", 
				@"http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetAdditionalDishesForMenuInput", 
				@"http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetAdditionalDishesForMenuInputResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("menuTemplate",typeof(HiXObjectReference), menuTemplate) ,
					new ActionParameterInfo("options",typeof(ServiceQueryOptions), options) }, 
				typeof(ExchangeCollection), 
				null);
	
			return (ExchangeCollection)_workFunc(actionInfo);
		}
	}
}
