/*
 * Implements the medication verification configuration contract as a client-side proxy built the
 * same way as the medication service proxy. Each of its two methods describes the call in an
 * ActionInfo with the operation name, request and response action identifiers, parameter
 * descriptors, the ExchangeCollection return type and a null default. It runs that ActionInfo
 * through the synchronous work delegate and casts the result. Instances come from NewProxy or from
 * the CreateServiceProxyDelegate returned by NewProxyDelegate.
 */
#pragma warning disable 1591
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;


namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IMedicationVerificationConfigurationServiceProxy : IMedicationVerificationConfigurationService, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMedicationVerificationConfigurationServiceProxy(workFunc, workAsyncFunc);
		}

		public IMedicationVerificationConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public ExchangeCollection GetVerificationTypes(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo(
				"GetVerificationTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/GetVerificationTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/GetVerificationTypesResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection SearchMedicines(string searchText, ServiceQueryOptions options)
		{
			// searchText goes into its descriptor unchanged, with no trimming or empty check here.
			// A null result from the delegate is returned as null.
			ActionInfo actionInfo = new ActionInfo(
				"SearchMedicines",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/SearchMedicines",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/SearchMedicinesResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("searchText", typeof(string), searchText),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

	}
}
#pragma warning restore 1591
