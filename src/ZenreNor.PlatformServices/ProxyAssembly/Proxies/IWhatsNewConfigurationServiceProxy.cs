/*
 * Synchronous counterpart of the asynchronous configuration proxy. GetClinicalPoliclinicalCodes
 * describes itself as an ActionInfo and passes it to the _workFunc delegate given to the
 * constructor, blocking until that delegate returns. The returned object is cast to
 * ExchangeCollection, so a result of any other type throws InvalidCastException at the cast.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;
	using ZenreNor.PlatformServices.WhatsNew.Contracts;

	public sealed class IWhatsNewConfigurationServiceProxy : IWhatsNewConfigurationService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IWhatsNewConfigurationServiceProxy(workFunc, workAsyncFunc);
		}

		public IWhatsNewConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public ExchangeCollection GetClinicalPoliclinicalCodes(ServiceQueryOptions options)
		{
// The entry's name string matches the C# parameter name, and its type comes from typeof rather
// than from the value. A null options therefore still reaches the delegate labelled as
// ServiceQueryOptions.
var actionInfo = new ActionInfo(
				"GetClinicalPoliclinicalCodes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewConfigurationService/GetClinicalPoliclinicalCodes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewConfigurationService/GetClinicalPoliclinicalCodesResponse",
				new[]
				{
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			return (ExchangeCollection)_workFunc(actionInfo);		}
	}
}
