/*
 * Implements the asynchronous prescription contract as a thin forwarder that sends every call
 * through one delegate. Each method packs five things into an ActionInfo: its operation name,
 * request and response addresses, named and typed arguments, the expected result type, and a null
 * default. It then awaits the asynchronous delegate and casts the returned object to the declared
 * result. Both delegates are set once by the constructor, which NewProxy reaches, and no other
 * state exists, so calls can come in any order. Transport, errors and empty replies are left to
 * the delegate; this code only casts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IPrescriptionService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IPrescriptionServiceAsyncProxy : ZenreNor.PlatformServices.Medication.Contracts.IPrescriptionServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every method below awaits this delegate. It is stored without a null check, so a null
		/// value passes construction and fails on the first call with a NullReferenceException.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Has the parameter shape that NewProxyDelegate converts to a CreateServiceProxyDelegate.
		/// It only forwards to the constructor, so the factory and the constructor stay
		/// interchangeable.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPrescriptionServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Keeps both delegates as given, with no validation or copying.
		/// </summary>
		public IPrescriptionServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetActivePrescriptionsAsync(ServiceQueryOptions options)
		{
			// The action name is a string literal with the Async suffix, so renaming the method
			// does not update it. Both addresses drop that suffix, and the response address adds
			// Response to the request address.
			ActionInfo actionInfo = new ActionInfo("GetActivePrescriptionsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetActivePrescriptions",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetActivePrescriptionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// ConfigureAwait(false) lets the continuation run without the caller's synchronization
			// context, which avoids a deadlock when a caller blocks on the task. A null reply
			// passes through as null, and a reply of another type throws InvalidCastException.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Has the same argument and result shape as GetActivePrescriptionsAsync. Only the name and
		/// address strings route it to a different operation, so a copied method must change all
		/// three.
		/// </summary>
		public async Task<ExchangeCollection> GetPlannedPrescriptionsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPlannedPrescriptionsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetPlannedPrescriptions",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetPlannedPrescriptionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Again differs from the other collection queries only in its three strings.
		/// </summary>
		public async Task<ExchangeCollection> GetActiveAndPlannedPrescriptionsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetActiveAndPlannedPrescriptionsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetActiveAndPlannedPrescriptions",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetActiveAndPlannedPrescriptionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same pattern as above. The options argument is recorded as ServiceQueryOptions, which
		/// matches its declared type.
		/// </summary>
		public async Task<ExchangeCollection> GetStoppedAndCompletedPrescriptionsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetStoppedAndCompletedPrescriptionsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetStoppedAndCompletedPrescriptions",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetStoppedAndCompletedPrescriptionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The entries in the argument array follow the signature order: prescription first, then
		/// options.
		/// </summary>
		public async Task<ExchangeObject> GetPrescriptionAsync(HiXObjectReference prescription, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPrescriptionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetPrescription",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetPrescriptionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The template reference is forwarded unchanged. Whether a new prescription comes back is
		/// decided by the delegate and the service, not here.
		/// </summary>
		public async Task<ExchangeObject> CreatePrescriptionFromTemplateAsync(HiXObjectReference prescriptionTemplate, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("CreatePrescriptionFromTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/CreatePrescriptionFromTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/CreatePrescriptionFromTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Six arguments go into the array in signature order, each with its literal name. The
		/// dictionary is handed over by reference, so changing it before the task completes can
		/// change what the delegate sees. Null values are forwarded unchanged.
		/// </summary>
		public async Task<ExchangeObject> AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcAsync(HiXObjectReference prescriptionTemplate, Dictionary<string, string> warningHandlingTexts, HiXObjectReference supplementalProductIndication, string expensiveMedicineCustomIndication, HiXObjectReference dbc, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("warningHandlingTexts", typeof(Dictionary<string, string>), warningHandlingTexts), new ActionParameterInfo("supplementalProductIndication", typeof(HiXObjectReference), supplementalProductIndication), new ActionParameterInfo("expensiveMedicineCustomIndication", typeof(string), expensiveMedicineCustomIndication), new ActionParameterInfo("dbc", typeof(HiXObjectReference), dbc), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// The result is cast to ExchangeObject, so null passes through as null and a
			// mismatched type throws InvalidCastException.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The parameter name stays prescriptionTemplate in the literal string even though it is
		/// paired with query options. The string must keep matching the contract, because renaming
		/// the C# parameter does not update it.
		/// </summary>
		public async Task<ExchangeCollection> GetSupplementalProductIndicationsForPrescriptionAsync(HiXObjectReference prescriptionTemplate, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetSupplementalProductIndicationsForPrescriptionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetSupplementalProductIndicationsForPrescription",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetSupplementalProductIndicationsForPrescriptionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Built the same way as the supplemental product lookup above, with only the three strings
		/// changed.
		/// </summary>
		public async Task<ExchangeCollection> GetDbcsForPrescriptionAsync(HiXObjectReference prescriptionTemplate, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetDbcsForPrescriptionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetDbcsForPrescription",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPrescriptionService/GetDbcsForPrescriptionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// A null reply gives a null collection, not an empty one.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
