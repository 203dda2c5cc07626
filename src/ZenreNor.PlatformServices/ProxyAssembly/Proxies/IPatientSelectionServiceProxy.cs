/*
 * Implements the patient selection contract by turning each call into an ActionInfo, then passing
 * it to the synchronous work delegate and casting what comes back. The ActionInfo holds the
 * operation name, its request and response action URIs, its named arguments and the expected
 * result type. The two delegates are supplied once through the constructor, usually by way of the
 * factory that NewProxyDelegate exposes, and are the proxy's only state.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IPatientSelectionServiceProxy : IPatientSelectionService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;

		private readonly Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns NewProxy as a CreateServiceProxyDelegate, so that delegate type must keep
		/// NewProxy's exact signature for the method-group conversion to compile.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new IPatientSelectionServiceProxy(workFunc, workAsyncFunc);
		}

		public IPatientSelectionServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Both methods here call _workFunc and block until it returns, so the caller's thread
		/// waits for the whole exchange.
		/// </summary>
		public ExchangeCollection GetMyPatientSelections(ServiceQueryOptions options)
		{
			ActionInfo obj = new ActionInfo("GetMyPatientSelections", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyPatientSelections", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyPatientSelectionsResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
			}, typeof(ExchangeCollection), null);
			// The cast throws an InvalidCastException if the delegate returns anything other than
			// an ExchangeCollection; a null result passes through as null.
			return (ExchangeCollection)_workFunc(obj);
		}

		public ExchangeObject GetMyLastSelectedPatientSelection(ServiceViewOptions options)
		{
			ActionInfo obj = new ActionInfo("GetMyLastSelectedPatientSelection", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyLastSelectedPatientSelection", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyLastSelectedPatientSelectionResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
			}, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc(obj);
		}
	}
}
