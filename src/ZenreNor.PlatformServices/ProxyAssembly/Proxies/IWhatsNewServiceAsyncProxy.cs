/*
 * Turns each asynchronous What's New operation into an ActionInfo describing the call, then awaits
 * the _workAsyncFunc delegate given at construction, so the proxy holds nothing beyond its two
 * delegates. Instances are made through NewProxy, or through the CreateServiceProxyDelegate that
 * NewProxyDelegate returns, which lets a caller build proxies without naming this type. Every
 * method follows one path: build the method name, request URI, response URI, ordered parameter
 * entries and expected result type, await the delegate, then cast the returned object to the
 * declared result. The methods share no mutable state, so calls can overlap as far as the delegate
 * allows.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;
	using ZenreNor.PlatformServices.WhatsNew.Contracts;

	public sealed class IWhatsNewServiceAsyncProxy : IWhatsNewServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Each operation below awaits this delegate once with its ActionInfo. Because the methods
		/// are async, a faulted task, or a throw from the delegate itself, reaches the caller
		/// through the returned task.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns NewProxy as a method group. The conversion compiles only while
		/// CreateServiceProxyDelegate stays compatible with NewProxy's two delegate parameters and
		/// IServiceProxy result, so changing NewProxy's signature breaks this line.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Does no checks, so null delegates are stored as given and fail only when an operation
		/// invokes them.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IWhatsNewServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IWhatsNewServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetWhatsNewForPatientAsync(DateTime startDate, ServiceQueryOptions options)
		{
// The C# method name, Async suffix included, is paired with request and response URIs built from
// the contract and the operation name without the suffix. For example, GetWhatsNewForPatientAsync
// maps to .../IWhatsNewService/GetWhatsNewForPatient and .../GetWhatsNewForPatientResponse, and
// every method below follows the same pattern.
var actionInfo = new ActionInfo(
				"GetWhatsNewForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewForPatientResponse",
				new[]
				{
					new ActionParameterInfo("startDate", typeof(DateTime), startDate),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			// ConfigureAwait(false) lets the cast run without returning to the caller's
			// synchronization context. A result that is not an ExchangeCollection throws
			// InvalidCastException here.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// Takes a ServiceViewOptions rather than the ServiceQueryOptions used by the collection
		/// queries, and expects a single ExchangeObject. The HiXClassId attribute stays on the C#
		/// parameter and is not copied into the ActionParameterInfo.
		/// </summary>
		public async Task<ExchangeObject> GetWhatsNewObjectForPatientAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
// Parameter entries use typeof of the declared type, so a null whatsNewId still reaches the
// delegate labelled as HiXObjectReference.
var actionInfo = new ActionInfo(
				"GetWhatsNewObjectForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewObjectForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewObjectForPatientResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// Has the same parameter shape and result type as GetWhatsNewForPatientAsync. Only the
		/// method name and the two URIs tell the calls apart, so swapping those strings would
		/// silently route one call as the other.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientsWithNewResultsForRequesterAsync(DateTime startDate, ServiceQueryOptions options)
		{
var actionInfo = new ActionInfo(
				"GetPatientsWithNewResultsForRequesterAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetPatientsWithNewResultsForRequester",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetPatientsWithNewResultsForRequesterResponse",
				new[]
				{
					new ActionParameterInfo("startDate", typeof(DateTime), startDate),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// Packs seven entries in declaration order, fromDate first and options last. None of the
		/// values is checked here; for example, a toDate earlier than fromDate, or null collection
		/// references, are sent exactly as given.
		/// </summary>
		public async Task<ExchangeCollection> GetMyMessagesAsync(DateTime fromDate, DateTime toDate, [HiXClassId("CSZISLIB_ARTS")]HiXCollectionReference physicianIds, [HiXClassId("WHATSNEW_GUIDTYPE")]HiXCollectionReference whatsNewSourceIds, [HiXClassId("WHATSNEW_KLINPOL")]HiXObjectReference clinicalPoliclinicalCode, Boolean onlyUnapproved, ServiceQueryOptions options)
		{
var actionInfo = new ActionInfo(
				"GetMyMessagesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyMessages",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyMessagesResponse",
				new[]
				{
					new ActionParameterInfo("fromDate", typeof(DateTime), fromDate),
					new ActionParameterInfo("toDate", typeof(DateTime), toDate),
					new ActionParameterInfo("physicianIds", typeof(HiXCollectionReference), physicianIds),
					new ActionParameterInfo("whatsNewSourceIds", typeof(HiXCollectionReference), whatsNewSourceIds),
					new ActionParameterInfo("clinicalPoliclinicalCode", typeof(HiXObjectReference), clinicalPoliclinicalCode),
					new ActionParameterInfo("onlyUnapproved", typeof(Boolean), onlyUnapproved),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			// onlyUnapproved is boxed into its entry, so the delegate always receives an object
			// holding true or false for it.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		public async Task<ExchangeCollection> GetMyWhatsNewSourcesAsync(ServiceQueryOptions options)
		{
var actionInfo = new ActionInfo(
				"GetMyWhatsNewSourcesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyWhatsNewSources",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyWhatsNewSourcesResponse",
				new[]
				{
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// The six UpdateMessage operations from here on are identical apart from the method name
		/// and URIs. Each sends whatsNewId and options in that order and casts the answer to
		/// ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> UpdateMessageMarkAsReadAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
var actionInfo = new ActionInfo(
				"UpdateMessageMarkAsReadAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsRead",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsReadResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		public async Task<ExchangeObject> UpdateMessageMarkAsUnreadAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
var actionInfo = new ActionInfo(
				"UpdateMessageMarkAsUnreadAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnread",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnreadResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		public async Task<ExchangeObject> UpdateMessageMarkAsApprovedAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
var actionInfo = new ActionInfo(
				"UpdateMessageMarkAsApprovedAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsApproved",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsApprovedResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		public async Task<ExchangeObject> UpdateMessageMarkAsUnapprovedAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
var actionInfo = new ActionInfo(
				"UpdateMessageMarkAsUnapprovedAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnapproved",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnapprovedResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// Setting and removing the follow-up mark build the same parameter list. Which of the two
		/// happens depends only on the action URI passed to the delegate.
		/// </summary>
		public async Task<ExchangeObject> UpdateMessageSetFollowUpMarkAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
var actionInfo = new ActionInfo(
				"UpdateMessageSetFollowUpMarkAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageSetFollowUpMark",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageSetFollowUpMarkResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		public async Task<ExchangeObject> UpdateMessageRemoveFollowUpMarkAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId, ServiceViewOptions options)
		{
var actionInfo = new ActionInfo(
				"UpdateMessageRemoveFollowUpMarkAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageRemoveFollowUpMark",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageRemoveFollowUpMarkResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
				},
				typeof(ExchangeObject),
				null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// Takes no options argument, so its parameter list holds one entry. The result type given
		/// to ActionInfo is String, matching the cast below.
		/// </summary>
		public async Task<String> GetAttachmentDescriptionAsync([HiXClassId("WHATSNEW_WHATSNEW")]HiXObjectReference whatsNewId)
		{
var actionInfo = new ActionInfo(
				"GetAttachmentDescriptionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetAttachmentDescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetAttachmentDescriptionResponse",
				new[]
				{
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
				},
				typeof(String),
				null);

			// Casting a null result to String yields null rather than throwing, so callers can
			// receive a null description. A result of any other type throws InvalidCastException.
			return (String) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}

		/// <summary>
		/// Like GetMyWhatsNewSourcesAsync, this sends only options and casts to ExchangeCollection.
		/// The two are distinguished solely by their method name and action URIs.
		/// </summary>
		public async Task<ExchangeCollection> GetMyPhysiciansAsync(ServiceQueryOptions options)
		{
var actionInfo = new ActionInfo(
				"GetMyPhysiciansAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyPhysicians",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyPhysiciansResponse",
				new[]
				{
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
				},
				typeof(ExchangeCollection),
				null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);		}
	}
}
