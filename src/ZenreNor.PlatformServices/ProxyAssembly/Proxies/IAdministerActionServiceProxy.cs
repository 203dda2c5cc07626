/*
 * Turns a call on the administer-action contract into an ActionInfo and runs it through the
 * delegate given at construction. NewProxyDelegate hands out NewProxy as a factory, and NewProxy
 * builds the instance. GetAdministerActionById then packages its name, URIs, arguments and return
 * type, calls _workFunc and casts the result.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IAdministerActionServiceProxy : IAdministerActionService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so callers
		/// can build proxies without naming this type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
			{
			return NewProxy;
			}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
			{
			return new IAdministerActionServiceProxy(workFunc, workAsyncFunc);
			}

		public IAdministerActionServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
			{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
			}
		public ExchangeObject GetAdministerActionById([HiXClassId("MEDICAT_INFADMACT")] HiXObjectReference administerAction, ServiceViewOptions options)
			{
			// Parameter names are literal strings with no link to the C# names, so renaming a
			// parameter means editing both places.
			var actionInfo = new ActionInfo("GetAdministerActionById", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionService/GetAdministerActionById", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionService/GetAdministerActionByIdResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerAction", typeof(HiXObjectReference), administerAction), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			
			return (ExchangeObject)_workFunc(actionInfo);
			}	

	}
}
