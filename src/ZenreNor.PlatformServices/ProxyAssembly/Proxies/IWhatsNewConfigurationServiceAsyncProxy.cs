/*
 * Implements the asynchronous clinical/policlinical code lookup by packing the call into an
 * ActionInfo and handing it to a delegate supplied at construction, so the proxy itself does no
 * transport work. Instances come from NewProxy or from the delegate that NewProxyDelegate returns.
 * The one operation awaits _workAsyncFunc and casts the object it yields back to
 * ExchangeCollection.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;
	using ZenreNor.PlatformServices.WhatsNew.Contracts;

	public sealed class IWhatsNewConfigurationServiceAsyncProxy : IWhatsNewConfigurationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IWhatsNewConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IWhatsNewConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetClinicalPoliclinicalCodesAsync(ServiceQueryOptions options)
		{
// The first string is the C# method name with its Async suffix, while both URIs end in the
// operation name without it. This call therefore carries the same action URIs as
// GetClinicalPoliclinicalCodes in the synchronous proxy.
var actionInfo = new ActionInfo(
				"GetClinicalPoliclinicalCodesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewConfigurationService/GetClinicalPoliclinicalCodes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewConfigurationService/GetClinicalPoliclinicalCodesResponse",
				new[]
				{
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}
	}
}
