/*
 * Implements the What's New service contract by turning every call into an ActionInfo and handing
 * it to a work function supplied at construction. Each method packs its operation name, request
 * and response action URIs, its named and typed arguments, and its expected result type into an
 * ActionInfo. It then calls the synchronous work function and casts the returned object to the
 * method's return type. The proxy keeps no state besides the two delegates given to it, so what a
 * call actually does depends entirely on whoever creates the proxy through NewProxy or the
 * constructor.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

using IWhatsNewService= ZenreNor.PlatformServices.WhatsNew.Contracts.IWhatsNewService;


namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
	/// <summary>
	/// Every method below follows the same pattern, so a new contract operation needs one matching
	/// method here. Its name, URIs, parameter names and types, and return type must mirror the
	/// contract declaration exactly.
	/// </summary>
	public sealed class IWhatsNewServiceProxy: ZenreNor.PlatformServices.WhatsNew.Contracts.IWhatsNewService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
		/// <summary>
		/// Receives every ActionInfo built in this class and returns the raw result. That result
		/// must be of the ActionInfo's declared return type, or the cast in the calling method
		/// throws InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, Object> _workFunc;
		private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to a CreateServiceProxyDelegate. Each
		/// invocation of that delegate builds a fresh proxy around the delegates passed to it.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() {
			return NewProxy;
		}

		/// <summary>
		/// Factory that matches the CreateServiceProxyDelegate shape, so proxy creation can go
		/// through the delegate without naming this class.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc) {
			return new IWhatsNewServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// The delegates are stored without a null check. A null workFunc only shows up as a
		/// NullReferenceException on the first contract call.
		/// </summary>
		public IWhatsNewServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc) {
			_workFunc= workFunc;
			_workAsyncFunc= workAsyncFunc;
		}

		public ExchangeCollection GetWhatsNewForPatient(System.DateTime startDate, ServiceQueryOptions options) {
			// ActionInfo argument order is: operation name, request action URI, response action
			// URI (the request URI with "Response" appended), parameter list, return type, and a
			// final argument passed as null. Parameter names and order follow the contract method
			// signature.
			ActionInfo action= new ActionInfo(
				"GetWhatsNewForPatient",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewForPatientResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("startDate", typeof(System.DateTime), startDate),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection),
				null
			);

			// The work function's object result is cast to ExchangeCollection here. A result of
			// another type therefore fails in this method, not in the work function.
			return (ExchangeCollection)_workFunc(action);
		}

		/// <summary>
		/// The HiXClassId attribute on whatsNewId repeats the one on the contract parameter, so the
		/// proxy signature carries the same metadata as the interface.
		/// </summary>
		public ExchangeObject GetWhatsNewObjectForPatient([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"GetWhatsNewObjectForPatient",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewObjectForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetWhatsNewObjectForPatientResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			// Same cast rule as the other methods, but the expected type here is ExchangeObject,
			// matching the return type recorded in the ActionInfo above.
			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// This method has the same parameter shape as GetWhatsNewForPatient. Only the operation
		/// name and the two action URIs differ.
		/// </summary>
		public ExchangeCollection GetPatientsWithNewResultsForRequester(System.DateTime startDate, ServiceQueryOptions options) {
			ActionInfo action= new ActionInfo(
				"GetPatientsWithNewResultsForRequester",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetPatientsWithNewResultsForRequester",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetPatientsWithNewResultsForRequesterResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("startDate", typeof(System.DateTime), startDate),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection),
				null
			);

			return (ExchangeCollection)_workFunc(action);
		}

		/// <summary>
		/// This is the widest operation, with seven parameters. For example, onlyUnapproved = true
		/// is boxed into the ActionParameterInfo alongside typeof(Boolean), so the work function
		/// receives both the type and the value. The ActionParameterInfo entries list the
		/// parameters in the same order as the signature.
		/// </summary>
		public ExchangeCollection GetMyMessages(System.DateTime fromDate, System.DateTime toDate, [HiXClassId("CSZISLIB_ARTS")] HiXCollectionReference physicianIds, [HiXClassId("WHATSNEW_GUIDTYPE")] HiXCollectionReference whatsNewSourceIds, [HiXClassId("WHATSNEW_KLINPOL")] HiXObjectReference clinicalPoliclinicalCode, bool onlyUnapproved, ServiceQueryOptions options) {
			ActionInfo action= new ActionInfo(
				"GetMyMessages",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyMessages",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyMessagesResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("fromDate", typeof(System.DateTime), fromDate),
					new ActionParameterInfo("toDate", typeof(System.DateTime), toDate),
					new ActionParameterInfo("physicianIds", typeof(HiXCollectionReference), physicianIds),
					new ActionParameterInfo("whatsNewSourceIds", typeof(HiXCollectionReference), whatsNewSourceIds),
					new ActionParameterInfo("clinicalPoliclinicalCode", typeof(HiXObjectReference), clinicalPoliclinicalCode),
					new ActionParameterInfo("onlyUnapproved", typeof(Boolean), onlyUnapproved),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection),
				null
			);

			return (ExchangeCollection)_workFunc(action);
		}

		/// <summary>
		/// The options argument is the only parameter, so the ActionInfo carries a one-element
		/// parameter array.
		/// </summary>
		public ExchangeCollection GetMyWhatsNewSources(ServiceQueryOptions options) {
			ActionInfo action= new ActionInfo(
				"GetMyWhatsNewSources",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyWhatsNewSources",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyWhatsNewSourcesResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection),
				null
			);

			return (ExchangeCollection)_workFunc(action);
		}

		/// <summary>
		/// The six Update methods from here on share one shape: a whatsNewId reference plus view
		/// options in, an ExchangeObject out. They differ only in operation name and action URIs,
		/// so a change to one usually applies to all six.
		/// </summary>
		public ExchangeObject UpdateMessageMarkAsRead([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"UpdateMessageMarkAsRead",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsRead",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsReadResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// A string mismatch between the operation name and the URIs would send the call under an
		/// inconsistent action. All three strings must therefore name UpdateMessageMarkAsUnread.
		/// </summary>
		public ExchangeObject UpdateMessageMarkAsUnread([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"UpdateMessageMarkAsUnread",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnread",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnreadResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// This method is the same as the other Update methods except for the operation name
		/// UpdateMessageMarkAsApproved in all three strings.
		/// </summary>
		public ExchangeObject UpdateMessageMarkAsApproved([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"UpdateMessageMarkAsApproved",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsApproved",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsApprovedResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// This method is the same as the other Update methods except for the operation name
		/// UpdateMessageMarkAsUnapproved in all three strings.
		/// </summary>
		public ExchangeObject UpdateMessageMarkAsUnapproved([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"UpdateMessageMarkAsUnapproved",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnapproved",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageMarkAsUnapprovedResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// This method is the same as the other Update methods except for the operation name
		/// UpdateMessageSetFollowUpMark in all three strings.
		/// </summary>
		public ExchangeObject UpdateMessageSetFollowUpMark([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"UpdateMessageSetFollowUpMark",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageSetFollowUpMark",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageSetFollowUpMarkResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// This method is the same as the other Update methods except for the operation name
		/// UpdateMessageRemoveFollowUpMark in all three strings.
		/// </summary>
		public ExchangeObject UpdateMessageRemoveFollowUpMark([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options) {
			ActionInfo action= new ActionInfo(
				"UpdateMessageRemoveFollowUpMark",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageRemoveFollowUpMark",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/UpdateMessageRemoveFollowUpMarkResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject),
				null
			);

			return (ExchangeObject)_workFunc(action);
		}

		/// <summary>
		/// This is the only operation here without an options parameter and with a string result.
		/// Its ActionInfo therefore holds a single parameter and records typeof(System.String) as
		/// the return type.
		/// </summary>
		public string GetAttachmentDescription([HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId) {
			ActionInfo action= new ActionInfo(
				"GetAttachmentDescription",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetAttachmentDescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetAttachmentDescriptionResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("whatsNewId", typeof(HiXObjectReference), whatsNewId)
				},
				typeof(System.String),
				null
			);

			// A null result from the work function passes this cast and is returned as a null
			// string.
			return (System.String)_workFunc(action);
		}

		/// <summary>
		/// Like GetMyWhatsNewSources, this takes only query options and returns a collection.
		/// </summary>
		public ExchangeCollection GetMyPhysicians(ServiceQueryOptions options) {
			ActionInfo action= new ActionInfo(
				"GetMyPhysicians",
					  "http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyPhysicians",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IWhatsNewService/GetMyPhysiciansResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection),
				null
			);

			return (ExchangeCollection)_workFunc(action);
		}
	}
}
