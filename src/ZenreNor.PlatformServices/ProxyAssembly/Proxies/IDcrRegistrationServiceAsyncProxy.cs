/*
 * Implements IDcrRegistrationServiceAsync without any service logic of its own: each call is
 * turned into a description of the operation and handed to a delegate supplied at construction.
 * Callers get an instance through NewProxy, either directly or through the delegate returned by
 * NewProxyDelegate, and pass one synchronous and one asynchronous work function. Every interface
 * method packs the same pieces into a new ActionInfo: its own name, a request and a response
 * action identifier, its arguments with their declared types, and its result type. It then awaits
 * _workAsyncFunc with that ActionInfo and casts the returned object to its own result type. The
 * two delegates are the only state, and they do not change after construction.
 */
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Implements both the service contract and IServiceProxy. Each method builds a fresh
	/// ActionInfo and keeps nothing between calls, so, as far as this class is concerned, methods
	/// can be called in any order or overlap; anything beyond that depends on the delegates.
	/// </summary>
	public sealed class IDcrRegistrationServiceAsyncProxy : ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Returns the factory as a CreateServiceProxyDelegate so callers can create proxies
		/// without naming this class. The method-group conversion compiles only while NewProxy's
		/// parameters and return type match that delegate type, so changing NewProxy's signature
		/// breaks this line.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return (CreateServiceProxyDelegate) NewProxy;
		}

		/// <summary>
		/// Creates a proxy from the two work functions and returns it typed as IServiceProxy.
		/// Neither delegate is checked for null here, so a null _workAsyncFunc surfaces only when
		/// an interface method is first called.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return (IServiceProxy) new IDcrRegistrationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Synchronous handler: takes an ActionInfo and returns the boxed result. It is stored for
		/// the lifetime of the proxy.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous handler that every interface method in this class awaits. It receives the
		/// ActionInfo and must complete with an object of the ActionInfo's declared result type, or
		/// the caller's cast fails.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
		/// <summary>
		/// Stores both delegates as given. Because the fields are readonly, a proxy is bound to one
		/// pair of handlers for good; to switch handlers, create a new proxy.
		/// </summary>
		public IDcrRegistrationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// The HiXClassId attribute on registrationTypes is metadata only: nothing in this class
		/// reads it, and the argument goes into the ActionInfo unchanged.
		/// </summary>
		public async Task<ExchangeCollection> GetDcrRegistrationsForPatientByRegistrationTypeAsync([HiXClassId("DOSSIER_DIAGRELS")]HiXCollectionReference registrationTypes, ServiceQueryOptions options)
		{
			// Argument layout shared by every method below. The first string is the C# method
			// name, with the Async suffix. The next two are the request and response action
			// identifiers, which drop that suffix. The array holds one ActionParameterInfo per
			// parameter, in declaration order, with the name written as a string literal, so
			// renaming a parameter does not change the name sent unless the literal is edited too.
			// The trailing null is passed for every reference-typed result.
			var actionInfo = new ActionInfo("GetDcrRegistrationsForPatientByRegistrationTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationsForPatientByRegistrationType", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationsForPatientByRegistrationTypeResponse", new []{new ActionParameterInfo("registrationTypes", typeof(HiXCollectionReference), registrationTypes), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context. The cast throws InvalidCastException if the handler returns
			// a different type; a null result passes through as a null ExchangeCollection.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as the registration-type query, but it takes a collection of master
		/// registration types tagged with a different class id.
		/// </summary>
		public async Task<ExchangeCollection> GetDcrRegistrationsForPatientByMasterRegistrationTypeAsync([HiXClassId("DOSSIER_DRMASTER")]HiXCollectionReference masterRegistrationTypes, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetDcrRegistrationsForPatientByMasterRegistrationTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationsForPatientByMasterRegistrationType", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationsForPatientByMasterRegistrationTypeResponse", new []{new ActionParameterInfo("masterRegistrationTypes", typeof(HiXCollectionReference), masterRegistrationTypes), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Fetches a single registration by object reference. ServiceViewOptions is used here,
		/// where the collection queries take ServiceQueryOptions; the ActionParameterInfo records
		/// that declared type.
		/// </summary>
		public async Task<ExchangeObject> GetDcrRegistrationAsync([HiXClassId("DOSSIER_EPDDIAG")]HiXObjectReference dcrRegistrationId, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("GetDcrRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationResponse", new []{new ActionParameterInfo("dcrRegistrationId", typeof(HiXObjectReference), dcrRegistrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The only write call without a target reference: the new registration is described
		/// entirely by postValues. The result type is the generic
		/// ExchangeObjectWithStatus&lt;PostObjectStatus&gt;, and that exact closed type is what the
		/// ActionInfo declares.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddDcrRegistrationForPatientAsync(PostValues postValues, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("AddDcrRegistrationForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/AddDcrRegistrationForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/AddDcrRegistrationForPatientResponse", new []{new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Update counterpart of AddDcrRegistrationForPatientAsync. It adds the registration
		/// reference as the first ActionParameterInfo, ahead of postValues and options, matching
		/// the parameter order.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateDcrRegistrationForPatientAsync([HiXClassId("DOSSIER_EPDDIAG")]HiXObjectReference dcrRegistrationId, PostValues postValues, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("UpdateDcrRegistrationForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/UpdateDcrRegistrationForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/UpdateDcrRegistrationForPatientResponse", new []{new ActionParameterInfo("dcrRegistrationId", typeof(HiXObjectReference), dcrRegistrationId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Seven parameters, all forwarded in declaration order. Only searchText carries
		/// HiXParameter(AllowNull = true), so among the arguments here it alone is marked as
		/// nullable. For example, a call with searchText null still yields a seven-entry array
		/// whose fifth entry holds null with type string.
		/// </summary>
		public async Task<ExchangeCollection> GetDcrRegistrationViewFieldLookupAsync([HiXClassId("DOSSIER_EPDDIAG")]HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)]string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			// typeof(string) is recorded explicitly for field and searchText, so the parameter
			// type is known even when the value is null and has no runtime type to inspect.
			var actionInfo = new ActionInfo("GetDcrRegistrationViewFieldLookupAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationViewFieldLookupResponse", new []{new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId), new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("field", typeof(string), field), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Draft variant of the view-field lookup. It takes a draft reference tagged with its own
		/// class id and has no postValues parameter, so the array has six entries, not seven.
		/// </summary>
		public async Task<ExchangeCollection> GetDcrRegistrationViewFieldLookupForDraftAsync([HiXClassId("DOSSIER_EPDDIAGD")]HiXObjectReference registrationDraftId, ViewIdentity updateView, string field, [HiXParameter(AllowNull = true)]string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetDcrRegistrationViewFieldLookupForDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationViewFieldLookupForDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationViewFieldLookupForDraftResponse", new []{new ActionParameterInfo("registrationDraftId", typeof(HiXObjectReference), registrationDraftId), new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), new ActionParameterInfo("field", typeof(string), field), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Lookup by fieldPath on a draft rather than by view and field; there is no ViewIdentity
		/// here. searchText is again the only argument marked as nullable.
		/// </summary>
		public async Task<ExchangeCollection> GetDcrRegistrationCodeListFieldLookupForDraftAsync([HiXClassId("DOSSIER_EPDDIAGD")]HiXObjectReference registrationDraftId, string fieldPath, [HiXParameter(AllowNull = true)]string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetDcrRegistrationCodeListFieldLookupForDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationCodeListFieldLookupForDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDcrRegistrationCodeListFieldLookupForDraftResponse", new []{new ActionParameterInfo("registrationDraftId", typeof(HiXObjectReference), registrationDraftId), new ActionParameterInfo("fieldPath", typeof(string), fieldPath), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// fromDate and activeOnly are value types, so each is boxed into its ActionParameterInfo.
		/// The declared types typeof(DateTime) and typeof(bool) are stored alongside them.
		/// </summary>
		public async Task<ExchangeCollection> GetCommonAttentionsAsync(DateTime fromDate, bool activeOnly, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetCommonAttentionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetCommonAttentions", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetCommonAttentionsResponse", new []{new ActionParameterInfo("fromDate", typeof(DateTime), fromDate), new ActionParameterInfo("activeOnly", typeof(bool), activeOnly), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same parameters and result type as GetCommonAttentionsAsync; only the method name and
		/// the two action identifiers differ, so the handler has to tell the two calls apart by
		/// those strings.
		/// </summary>
		public async Task<ExchangeCollection> GetIsolationIndicationsAsync(DateTime fromDate, bool activeOnly, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetIsolationIndicationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetIsolationIndications", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetIsolationIndicationsResponse", new []{new ActionParameterInfo("fromDate", typeof(DateTime), fromDate), new ActionParameterInfo("activeOnly", typeof(bool), activeOnly), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Extends the date and active filters with a collection of functional type ids, which
		/// comes first in the array, giving four entries in all.
		/// </summary>
		public async Task<ExchangeCollection> GetRegistrationsForFunctionalTypesAsync([HiXClassId("DCR_FUNCTYPE")]HiXCollectionReference functionalTypeIds, DateTime fromDate, bool activeOnly, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetRegistrationsForFunctionalTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetRegistrationsForFunctionalTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetRegistrationsForFunctionalTypesResponse", new []{new ActionParameterInfo("functionalTypeIds", typeof(HiXCollectionReference), functionalTypeIds), new ActionParameterInfo("fromDate", typeof(DateTime), fromDate), new ActionParameterInfo("activeOnly", typeof(bool), activeOnly), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same functional type collection but no date or active filter. The method name
		/// string repeats the C# name exactly, including its doubled word, and the action
		/// identifiers do the same; these strings are what the handler sees.
		/// </summary>
		public async Task<ExchangeCollection> GetRegistrationTypesForForFunctionalTypesWithAddRightsAsync([HiXClassId("DCR_FUNCTYPE")]HiXCollectionReference functionalTypeIds, ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetRegistrationTypesForForFunctionalTypesWithAddRightsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetRegistrationTypesForForFunctionalTypesWithAddRights", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetRegistrationTypesForForFunctionalTypesWithAddRightsResponse", new []{new ActionParameterInfo("functionalTypeIds", typeof(HiXCollectionReference), functionalTypeIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// linkedObjectReference carries both DisableHiXClassIdValidation and AllowNull, and
		/// nothing in this class interprets either attribute. Whether the reference is null or set,
		/// it is forwarded with declared type HiXObjectReference.
		/// </summary>
		public async Task<ExchangeObject> GetDraftForNewRegistrationAsync([HiXClassId("DOSSIER_DIAGRELS")]HiXObjectReference registrationType, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)]HiXObjectReference linkedObjectReference, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("GetDraftForNewRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDraftForNewRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDraftForNewRegistrationResponse", new []{new ActionParameterInfo("registrationType", typeof(HiXObjectReference), registrationType), new ActionParameterInfo("linkedObjectReference", typeof(HiXObjectReference), linkedObjectReference), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns a draft for a registration that already exists, and takes that registration's
		/// reference. The drafts that UpdateDraftAsync and AddOrUpdateRegistrationForDraftAsync act
		/// on are referenced by a different class id.
		/// </summary>
		public async Task<ExchangeObject> GetDraftForExistingRegistrationAsync([HiXClassId("DOSSIER_EPDDIAG")]HiXObjectReference registrationId, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("GetDraftForExistingRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDraftForExistingRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/GetDraftForExistingRegistrationResponse", new []{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes a draft reference and postValues and returns
		/// ExchangeObjectWithStatus&lt;PostObjectStatus&gt;, the same result type as the two
		/// registration write calls above.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateDraftAsync([HiXClassId("DOSSIER_EPDDIAGD")]HiXObjectReference draftRegistrationId, PostValues postValues, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("UpdateDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/UpdateDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/UpdateDraftResponse", new []{new ActionParameterInfo("draftRegistrationId", typeof(HiXObjectReference), draftRegistrationId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes only the draft reference and view options, with no postValues, and its result is a
		/// plain ExchangeObject rather than one with a post status.
		/// </summary>
		public async Task<ExchangeObject> AddOrUpdateRegistrationForDraftAsync([HiXClassId("DOSSIER_EPDDIAGD")]HiXObjectReference draftRegistrationId, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("AddOrUpdateRegistrationForDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/AddOrUpdateRegistrationForDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/AddOrUpdateRegistrationForDraftResponse", new []{new ActionParameterInfo("draftRegistrationId", typeof(HiXObjectReference), draftRegistrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The one method here with a value-type result; it also takes no options parameter.
		/// </summary>
		public async Task<bool> DeleteDcrRegistrationAsync([HiXClassId("DOSSIER_EPDDIAG")]HiXObjectReference dcrRegistrationId)
		{
			// The trailing argument is false here rather than null, matching the bool result type;
			// every method with a reference-typed result passes null in this position.
			var actionInfo = new ActionInfo("DeleteDcrRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/DeleteDcrRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/DeleteDcrRegistrationResponse", new []{new ActionParameterInfo("dcrRegistrationId", typeof(HiXObjectReference), dcrRegistrationId)}, typeof(bool), false);
			// Unboxes the handler's object to bool. A null result throws NullReferenceException
			// and a boxed value of another type throws InvalidCastException, so the handler must
			// return a boxed bool for this call.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The parameter is named accessionId but carries the same class id as the registration
		/// references above. The literal "accessionId" is the name stored in the
		/// ActionParameterInfo.
		/// </summary>
		public async Task<ExchangeObject> AddRequestForSharingInformationAsync([HiXClassId("DOSSIER_EPDDIAG")]HiXObjectReference accessionId, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("AddRequestForSharingInformationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/AddRequestForSharingInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationService/AddRequestForSharingInformationResponse", new []{new ActionParameterInfo("accessionId", typeof(HiXObjectReference), accessionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
