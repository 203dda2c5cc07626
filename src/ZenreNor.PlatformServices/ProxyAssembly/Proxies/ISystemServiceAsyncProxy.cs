/*
 * Implements the asynchronous system service contract. Each method builds an ActionInfo describing
 * one operation, awaits the asynchronous work delegate with it, and casts the awaited object to
 * the declared return type. The operation name ends in Async, while the request and response
 * action URIs use the contract operation name without that suffix. Both delegates come in through
 * the constructor and are never replaced, and only _workAsyncFunc is called.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;
using System;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ISystemServiceAsyncProxy : ISystemServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;

		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Hands out NewProxy as a factory delegate, so the delegate type and NewProxy's parameter
		/// list must stay in step.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ISystemServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public ISystemServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetMyContextFilterRolesAsync(ServiceQueryOptions options)
		{
			ActionInfo obj = new ActionInfo("GetMyContextFilterRolesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyContextFilterRoles", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyContextFilterRolesResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
			}, typeof(ExchangeCollection), null);
			// ConfigureAwait(false) lets the continuation, which only performs the cast, run
			// without returning to the caller's synchronization context.
			return (ExchangeCollection)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		public async Task<ExchangeObject> GetMyContextFilterForContextFilterRoleAsync(string contextFilterRoleId, ServiceViewOptions options)
		{
			// Arguments are listed in signature order under the same names as the C# parameters,
			// and contextFilterRoleId is passed as a plain string with no conversion here.
			ActionInfo obj = new ActionInfo("GetMyContextFilterForContextFilterRoleAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyContextFilterForContextFilterRole", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyContextFilterForContextFilterRoleResponse", new ActionParameterInfo[2]
			{
				new ActionParameterInfo("contextFilterRoleId", typeof(string), contextFilterRoleId),
				new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
			}, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		public async Task<ExchangeCollection> GetMyLogOnGroupsForUserAsync(ServiceQueryOptions options)
		{
			ActionInfo obj = new ActionInfo("GetMyLogOnGroupsForUserAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyLogOnGroupsForUser", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyLogOnGroupsForUserResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
			}, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		public async Task<ExchangeCollection> GetMyLogOnGroupsWithDeviceEnrollmentRightAsync(ServiceQueryOptions options)
		{
			ActionInfo obj = new ActionInfo("GetMyLogOnGroupsWithDeviceEnrollmentRightAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyLogOnGroupsWithDeviceEnrollmentRight", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetMyLogOnGroupsWithDeviceEnrollmentRightResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
			}, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		public async Task<bool> CanDoDeviceEnrollmentAsync()
		{
			// The operation takes no arguments, so an empty parameter array is passed. The final
			// argument is false here, where the other methods pass null.
			ActionInfo obj = new ActionInfo("CanDoDeviceEnrollmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/CanDoDeviceEnrollment", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/CanDoDeviceEnrollmentResponse", new ActionParameterInfo[0], typeof(bool), false);
			// Unboxing to bool throws a NullReferenceException if the task yields null, and an
			// InvalidCastException for any other boxed type. The reference-type casts in the other
			// methods pass null through instead.
			return (bool)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		public async Task<ExchangeObject> GetCurrentMutationUserAsync(ServiceQueryOptions options)
		{
			// Unlike the other single-object read in this class, this one takes
			// ServiceQueryOptions rather than ServiceViewOptions, and the ActionInfo declares that
			// type for the argument.
			ActionInfo obj = new ActionInfo("GetCurrentMutationUserAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetCurrentMutationUser", "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemService/GetCurrentMutationUserResponse", new ActionParameterInfo[1]
			{
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
			}, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}
	}
}
