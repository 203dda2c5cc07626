/*
 * Implements IBalanceConfigurationServiceAsync as a proxy that does no service work itself: the
 * call packs its method name, request and response action URIs, parameters and result type into an
 * ActionInfo and awaits the asynchronous work delegate given at construction. NewProxy and
 * NewProxyDelegate let code holding only a CreateServiceProxyDelegate build instances.
 */
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IBalanceConfigurationServiceAsyncProxy : IBalanceConfigurationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		public static IServiceProxy NewProxy(Func<ActionInfo,object> workFunc, Func<ActionInfo,Task<object>> workAsyncFunc)
		{
			return new IBalanceConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		public IBalanceConfigurationServiceAsyncProxy (Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async Task<ExchangeObject> GetMyFluidBalanceTemplateAsync(ServiceViewOptions viewOptions)
		{
			var _actionInfo = new ActionInfo("GetMyFluidBalanceTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceConfigurationService/GetMyFluidBalanceTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceConfigurationService/GetMyFluidBalanceTemplateResponse", new ActionParameterInfo[]
			{
				new ActionParameterInfo("viewOptions", typeof (ServiceViewOptions), viewOptions)
			}, typeof (ExchangeObject), null);
			// Whatever object the delegate's task yields is cast to ExchangeObject, so a result of
			// another type throws InvalidCastException while null comes back as null;
			// ConfigureAwait(false) lets the continuation run without the caller's synchronization
			// context.
			return (ExchangeObject)await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
		}
		
	}
	
}
