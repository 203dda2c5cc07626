/*
 * Implements the asynchronous patient service contract on the client side by turning each call
 * into an ActionInfo and handing it to a transport delegate given at construction. Every contract
 * method takes the same path: it records the operation name, a request action and a reply action,
 * its arguments with their names and declared types in signature order, the expected result type
 * and a final value, then awaits the async delegate and casts the returned object to its own
 * result type. Apart from the two readonly delegates the proxy keeps no state, so calls do not
 * depend on one another or on any order. Instances come from the constructor, from NewProxy, or
 * from the delegate that NewProxyDelegate returns, and all three end in the same constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IPatientService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IPatientServiceAsyncProxy : ZenreNor.PlatformServices.Patient.Contracts.IPatientServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous transport delegate taken from the constructor; being readonly, it stays
		/// fixed for the lifetime of the proxy.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous transport that every contract method awaits. It receives the finished
		/// ActionInfo, and its task result is cast by the calling method, so it has to produce an
		/// instance of that method's result type, or null where the result is a reference type.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Returns the proxy typed as IServiceProxy, so a factory holding only the delegate can
		/// build one without naming this class; it adds nothing beyond the constructor.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPatientServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Neither delegate is checked; a null async delegate is stored as it is and only shows up
		/// as a NullReferenceException when a contract method invokes it.
		/// </summary>
		public IPatientServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// The first of the contract methods, all built the same way; anything noted here about
		/// names, casts and awaiting applies to every method below as well.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientContactsAsync(ServiceQueryOptions options)
		{
			// The operation name keeps the C# method name, Async suffix included, while both
			// action strings drop that suffix; here the request action ends in
			// IPatientService/GetPatientContacts and the reply action appends Response to it,
			// giving GetPatientContactsResponse.
			ActionInfo actionInfo = new ActionInfo("GetPatientContactsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientContacts",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientContactsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// ConfigureAwait(false) lets the continuation resume on any thread instead of the
			// caller's synchronization context. The cast then yields null for a null result and
			// throws InvalidCastException for any other type, and a faulted transport task
			// rethrows its exception here unchanged, since nothing catches it.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The only method with an enum result; its last ActionInfo argument is
		/// CanSelectPatientStatus.NoPatient, where reference-typed results pass null and bool
		/// results pass false.
		/// </summary>
		public async Task<CanSelectPatientStatus> CanSelectPatientAsync(HiXObjectReference patientId)
		{
			ActionInfo actionInfo = new ActionInfo("CanSelectPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanSelectPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanSelectPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId)},
				typeof(CanSelectPatientStatus), CanSelectPatientStatus.NoPatient);

			// This cast unboxes, so a null object from the transport throws NullReferenceException
			// here instead of producing a status value.
			return (CanSelectPatientStatus) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The status type parameter of the result is fixed to PatientSearchStatus, and the
		/// recorded result type carries that closed generic type, not the open one.
		/// </summary>
		public async Task<ExchangeCollectionWithStatus<PatientSearchStatus>> SearchPatientsAsync(PatientSearchOptions searchOptions, ServiceQueryOptions options)
		{
			// The array lists searchOptions before options, matching the signature; the ActionInfo
			// is all the transport receives about the call, so names and order have to be kept in
			// step with the signature whenever it changes.
			ActionInfo actionInfo = new ActionInfo("SearchPatientsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/SearchPatients",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/SearchPatientsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("searchOptions", typeof(PatientSearchOptions), searchOptions), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollectionWithStatus<PatientSearchStatus>), null);

			return (ExchangeCollectionWithStatus<PatientSearchStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Plural sibling of GetRecentPatientAsync below; the two differ by one letter in every
		/// string, so the name and both actions need care when either is edited.
		/// </summary>
		public async Task<ExchangeCollection> GetRecentPatientsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRecentPatientsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetRecentPatients",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetRecentPatientsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Across this class, every method that takes options pairs collection results with
		/// ServiceQueryOptions and single-object results with ServiceViewOptions, and this one
		/// follows that rule.
		/// </summary>
		public async Task<ExchangeObject> GetRecentPatientAsync(HiXObjectReference recentPatientId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRecentPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetRecentPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetRecentPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("recentPatientId", typeof(HiXObjectReference), recentPatientId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the patient reference and view options as two named arguments and returns one
		/// ExchangeObject, or null when the transport yields null.
		/// </summary>
		public async Task<ExchangeObject> GetPatientAsync(HiXObjectReference patientId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Only options are sent; the ActionInfo carries no patient reference, so the call cannot
		/// say which patient the insurance belongs to.
		/// </summary>
		public async Task<ExchangeObject> GetInsuranceAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetInsuranceAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetInsurance",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetInsuranceResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The string is recorded under the name socialSecurityNumber, and the criteria object is
		/// recorded with its declared type BSNCriteria.
		/// </summary>
		public async Task<HiXObjectReference> FindPatientBySocialSecurityNumberAsync(string socialSecurityNumber, BSNCriteria criteria)
		{
			ActionInfo actionInfo = new ActionInfo("FindPatientBySocialSecurityNumberAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/FindPatientBySocialSecurityNumber",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/FindPatientBySocialSecurityNumberResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("socialSecurityNumber", typeof(string), socialSecurityNumber), new ActionParameterInfo("criteria", typeof(BSNCriteria), criteria)},
				typeof(HiXObjectReference), null);

			// A null reference from the transport passes through to the caller as null.
			return (HiXObjectReference) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// A parameterless call still passes an empty ActionParameterInfo array rather than null,
		/// as do the other parameterless methods in this class.
		/// </summary>
		public async Task<HiXObjectReference> GetPatientPharmacyAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientPharmacyAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientPharmacy",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientPharmacyResponse",
				new ActionParameterInfo[]
				{},
				typeof(HiXObjectReference), null);

			return (HiXObjectReference) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Like GetInsuranceAsync, it sends only view options and no patient reference.
		/// </summary>
		public async Task<ExchangeObject> GetCurrentPatientAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetCurrentPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetCurrentPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetCurrentPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Seven arguments in signature order. The declared type of each is given with typeof
		/// instead of being read from its value, which keeps the record correct when a string or
		/// object argument is null; calling GetType on a null value would throw.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientViewFieldLookupAsync(HiXObjectReference patientId, ViewIdentity updateView, PostValues postValues, string field, string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientViewFieldLookupAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientViewFieldLookup",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientViewFieldLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId), new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("field", typeof(string), field), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// The lookup result is cast to ExchangeCollection, with the same null and type rules
			// as the other collection methods.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The result type pairs the returned object with a PostObjectStatus; this proxy does
		/// nothing with the status and only passes the cast object back.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientAsync(HiXObjectReference patientId, PostValues postValues, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The fields list is placed in the parameter record as the caller's list object, and its
		/// declared type is recorded as List&lt;string&gt; whatever the runtime list type is.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientBasedOnMunicipalAdministrationAsync(List<string> fields, HiXObjectReference patientServiceNumberTypeId, HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientBasedOnMunicipalAdministrationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministration",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fields", typeof(List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same as the method above but without dataSetId, so it sends three arguments instead of
		/// four under otherwise identical names.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientBasedOnMunicipalAdministrationWithHixSettingAsync(List<string> fields, HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientBasedOnMunicipalAdministrationWithHixSettingAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministrationWithHixSetting",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministrationWithHixSettingResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fields", typeof(List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes only view options and returns an object paired with a PostObjectStatus, like the
		/// other update calls.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientInsuranceBasedOnVecozoAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientInsuranceBasedOnVecozoAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientInsuranceBasedOnVecozo",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientInsuranceBasedOnVecozoResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the new reference under the name pharmacyId together with the view options.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientPharmacyAsync(HiXObjectReference pharmacyId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientPharmacyAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientPharmacy",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientPharmacyResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("pharmacyId", typeof(HiXObjectReference), pharmacyId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The reference is sent under the name physicianId, not a name built from the method name;
		/// the name on the wire always follows the C# parameter name.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientGeneralPractitionerAsync(HiXObjectReference physicianId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientGeneralPractitionerAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientGeneralPractitioner",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientGeneralPractitionerResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the reference under the name dentistId together with the view options.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientDentistAsync(HiXObjectReference dentistId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientDentistAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientDentist",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientDentistResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dentistId", typeof(HiXObjectReference), dentistId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The address goes out as a plain string; the proxy applies no format check, so an empty
		/// or null value is forwarded exactly as given.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateEmailAddressAsync(string emailAddress, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateEmailAddressAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdateEmailAddress",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdateEmailAddressResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("emailAddress", typeof(string), emailAddress), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the opt-in reference and view options; the proxy keeps no record of the earlier
		/// choice.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> TogglePatientOptInAsync(HiXObjectReference patientOptInId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("TogglePatientOptInAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/TogglePatientOptIn",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/TogglePatientOptInResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientOptInId", typeof(HiXObjectReference), patientOptInId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The middle argument is recorded under the name keuzeCode, exactly as the parameter is
		/// spelled.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> ChangeOptInChoiceByOptInTypeAsync(HiXObjectReference patientOptInTypeId, string keuzeCode, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ChangeOptInChoiceByOptInTypeAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ChangeOptInChoiceByOptInType",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ChangeOptInChoiceByOptInTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientOptInTypeId", typeof(HiXObjectReference), patientOptInTypeId), new ActionParameterInfo("keuzeCode", typeof(string), keuzeCode), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameterless, with an empty parameter array; the result is a reference, or null when
		/// the transport returns null.
		/// </summary>
		public async Task<HiXObjectReference> GetPatientGeneralPractitionerAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientGeneralPractitionerAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientGeneralPractitioner",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientGeneralPractitionerResponse",
				new ActionParameterInfo[]
				{},
				typeof(HiXObjectReference), null);

			return (HiXObjectReference) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as the two parameterless reference lookups above, differing only in the
		/// operation name and action strings.
		/// </summary>
		public async Task<HiXObjectReference> GetPatientDentistAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientDentistAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDentist",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDentistResponse",
				new ActionParameterInfo[]
				{},
				typeof(HiXObjectReference), null);

			return (HiXObjectReference) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends only query options and returns the collection cast from the transport result.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientActiveOptInsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientActiveOptInsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientActiveOptIns",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientActiveOptInsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Differs from the method above only by the word All in the name and actions, so the two
		/// strings are easy to mix up.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientAllActiveOptInsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientAllActiveOptInsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptIns",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptInsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The category reference is recorded under the name optinCategoryId, with a lowercase i,
		/// as the parameter is spelled.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientAllActiveOptInsByCategoryAsync(HiXObjectReference optinCategoryId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientAllActiveOptInsByCategoryAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptInsByCategory",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptInsByCategoryResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("optinCategoryId", typeof(HiXObjectReference), optinCategoryId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends only query options, like the other opt-in collection calls.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientOptInTypesWithoutActiveRegistrationAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientOptInTypesWithoutActiveRegistrationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientOptInTypesWithoutActiveRegistration",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientOptInTypesWithoutActiveRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Looks up by opt-in reference, while the method below looks up by opt-in type reference;
		/// only the parameter name and actions differ.
		/// </summary>
		public async Task<ExchangeObject> GetPatientOptInAsync(HiXObjectReference patientOptInId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientOptInAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientOptIn",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientOptInResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientOptInId", typeof(HiXObjectReference), patientOptInId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the type reference under the name patientOptInTypeId, the same name
		/// ChangeOptInChoiceByOptInTypeAsync uses.
		/// </summary>
		public async Task<ExchangeObject> GetPatientOptInByOptInTypeAsync(HiXObjectReference patientOptInTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientOptInByOptInTypeAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientOptInByOptInType",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientOptInByOptInTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("patientOptInTypeId", typeof(HiXObjectReference), patientOptInTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// A bool result, so the last ActionInfo argument is false rather than null.
		/// </summary>
		public async Task<bool> ValidateBSNAsync(string bsn, HiXObjectReference typeId)
		{
			ActionInfo actionInfo = new ActionInfo("ValidateBSNAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ValidateBSN",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ValidateBSNResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("bsn", typeof(string), bsn), new ActionParameterInfo("typeId", typeof(HiXObjectReference), typeId)},
				typeof(bool), false);

			// Unboxing cast: a null result throws NullReferenceException, and a boxed value of any
			// other type throws InvalidCastException.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Four arguments, the signed XML among them as a plain string; the status type of the
		/// result is ComezRequestActionStatus rather than PostObjectStatus.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<ComezRequestActionStatus>> StartWorkflowWithComezRequestActionAsync(HiXObjectReference workflowDefinitionId, HiXObjectReference linkedObjectId, string signedXml, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("StartWorkflowWithComezRequestActionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/StartWorkflowWithComezRequestAction",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/StartWorkflowWithComezRequestActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowDefinitionId", typeof(HiXObjectReference), workflowDefinitionId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("signedXml", typeof(string), signedXml), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<ComezRequestActionStatus>), null);

			// The cast needs exactly ExchangeObjectWithStatus<ComezRequestActionStatus>; a result
			// built with another status type fails the cast.
			return (ExchangeObjectWithStatus<ComezRequestActionStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Works on an existing workflow reference instead of a definition plus a linked object,
		/// and otherwise matches the method above.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<ComezRequestActionStatus>> ExecuteWorkflowWithComezRequestActionAsync(HiXObjectReference workflowId, string signedXml, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ExecuteWorkflowWithComezRequestActionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ExecuteWorkflowWithComezRequestAction",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ExecuteWorkflowWithComezRequestActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("signedXml", typeof(string), signedXml), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<ComezRequestActionStatus>), null);

			return (ExchangeObjectWithStatus<ComezRequestActionStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same two references as StartWorkflowWithComezRequestActionAsync but no signed
		/// XML, and returns a string.
		/// </summary>
		public async Task<string> GetXmlSigningTemplateForWorkflowDefinitionActionAsync(HiXObjectReference workflowDefinitionId, HiXObjectReference linkedObjectId)
		{
			ActionInfo actionInfo = new ActionInfo("GetXmlSigningTemplateForWorkflowDefinitionActionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowDefinitionAction",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowDefinitionActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowDefinitionId", typeof(HiXObjectReference), workflowDefinitionId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId)},
				typeof(string), null);

			// Casting to string yields null for a null result and throws InvalidCastException for
			// any non-string object.
			return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Single-argument counterpart keyed by workflow reference; the same string-result rules
		/// apply.
		/// </summary>
		public async Task<string> GetXmlSigningTemplateForWorkflowActionAsync(HiXObjectReference workflowId)
		{
			ActionInfo actionInfo = new ActionInfo("GetXmlSigningTemplateForWorkflowActionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowAction",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId)},
				typeof(string), null);

			return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// All four address parts, the house number included, are sent as strings with declared
		/// type string; the proxy does not parse or combine them.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientAddressAsync(string postCode, string houseNumber, string streetName, string city, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientAddressAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientAddress",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientAddressResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("postCode", typeof(string), postCode), new ActionParameterInfo("houseNumber", typeof(string), houseNumber), new ActionParameterInfo("streetName", typeof(string), streetName), new ActionParameterInfo("city", typeof(string), city), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Nine arguments. The two DateTime values are boxed into their parameter records, and no
		/// check relates them, so an endDate earlier than beginDate is forwarded as it is.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateAlternativeAddressForPatientAsync(string postCode, string houseNumber, string streetName, string city, string toTheAttentionOf, DateTime beginDate, DateTime endDate, HiXObjectReference alternativeAddressTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateAlternativeAddressForPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdateAlternativeAddressForPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdateAlternativeAddressForPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("postCode", typeof(string), postCode), new ActionParameterInfo("houseNumber", typeof(string), houseNumber), new ActionParameterInfo("streetName", typeof(string), streetName), new ActionParameterInfo("city", typeof(string), city), new ActionParameterInfo("toTheAttentionOf", typeof(string), toTheAttentionOf), new ActionParameterInfo("beginDate", typeof(DateTime), beginDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("alternativeAddressTypeId", typeof(HiXObjectReference), alternativeAddressTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The identifying number is sent under the name bsn, followed by the field list, two
		/// references and the view options.
		/// </summary>
		public async Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationAsync(string bsn, List<string> fields, HiXObjectReference patientServiceNumberTypeId, HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministration",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("bsn", typeof(string), bsn), new ActionParameterInfo("fields", typeof(List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// This variant sends its number under the name ssn instead of bsn and has no dataSetId;
		/// the name sent follows each method's own parameter.
		/// </summary>
		public async Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationWithHixSettingAsync(string ssn, List<string> fields, HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationWithHixSettingAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationWithHixSetting",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationWithHixSettingResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("ssn", typeof(string), ssn), new ActionParameterInfo("fields", typeof(List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Carries no patient number at all, only the field list, the two references and options.
		/// </summary>
		public async Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationForCurrentPatientAsync(List<string> fields, HiXObjectReference patientServiceNumberTypeId, HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationForCurrentPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fields", typeof(List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Version of the method above without dataSetId, sending three arguments.
		/// </summary>
		public async Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSettingAsync(List<string> fields, HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSettingAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSetting",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSettingResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fields", typeof(List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Options-only call returning a single object.
		/// </summary>
		public async Task<ExchangeObject> GetPatientInsuranceFromVecozoForCurrentPatientAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientInsuranceFromVecozoForCurrentPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientInsuranceFromVecozoForCurrentPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientInsuranceFromVecozoForCurrentPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the number under the name bsn, while AddPatientBySsnAsync below uses ssn and drops
		/// dataSetId.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> RegisterNewPatientAsync(string bsn, HiXObjectReference patientServiceNumberTypeId, HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("RegisterNewPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/RegisterNewPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/RegisterNewPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("bsn", typeof(string), bsn), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Three arguments; the result pairs the object with a PostObjectStatus.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddPatientBySsnAsync(string ssn, HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddPatientBySsnAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/AddPatientBySsn",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/AddPatientBySsnResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("ssn", typeof(string), ssn), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Options-only collection call; any filtering by day is not part of the ActionInfo.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientTodayTrackingsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientTodayTrackingsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientTodayTrackings",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientTodayTrackingsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameterless bool call; a null result throws when it is unboxed, as in every bool
		/// method here.
		/// </summary>
		public async Task<bool> CanCurrentUserSearchPatientsAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanCurrentUserSearchPatientsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanCurrentUserSearchPatients",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanCurrentUserSearchPatientsResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the address type reference and view options and returns a single object.
		/// </summary>
		public async Task<ExchangeObject> GetAlternativeAddressForPatientAsync(HiXObjectReference alternativeAddressTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAlternativeAddressForPatientAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetAlternativeAddressForPatient",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetAlternativeAddressForPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("alternativeAddressTypeId", typeof(HiXObjectReference), alternativeAddressTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Query options only; the result is a collection.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientImpedimentsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientImpedimentsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpediments",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpedimentsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Single-object counterpart of the collection call above, keyed by impediment reference.
		/// </summary>
		public async Task<ExchangeObject> GetPatientImpedimentAsync(HiXObjectReference impedimentId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientImpedimentAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpediment",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpedimentResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Adds PostValues between the reference and the options, so three arguments are recorded
		/// in that order.
		/// </summary>
		public async Task<ExchangeObject> GetPatientImpedimentWithPostValuesAsync(HiXObjectReference impedimentId, PostValues postValues, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientImpedimentWithPostValuesAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpedimentWithPostValues",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpedimentWithPostValuesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The int delay is boxed and recorded with typeof(int); the proxy puts no range on it, so
		/// zero or a negative value is forwarded unchanged.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientImpedimentAsync(HiXObjectReference impedimentId, HiXObjectReference orderDefinitionId, PostValues postValues, int delay, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdatePatientImpedimentAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientImpediment",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/UpdatePatientImpedimentResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId), new ActionParameterInfo("orderDefinitionId", typeof(HiXObjectReference), orderDefinitionId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("delay", typeof(int), delay), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The argument order differs from UpdatePatientImpedimentAsync, with postValues before
		/// orderDefinitionId; each array follows its own signature, so neither order should be
		/// copied onto the other.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> CreatePatientImpedimentAsync(PostValues postValues, HiXObjectReference orderDefinitionId, int delay, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("CreatePatientImpedimentAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CreatePatientImpediment",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CreatePatientImpedimentResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("orderDefinitionId", typeof(HiXObjectReference), orderDefinitionId), new ActionParameterInfo("delay", typeof(int), delay), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The result is a bool that gets unboxed, so the transport has to return a boxed bool and
		/// not null.
		/// </summary>
		public async Task<bool> DeletePatientImpedimentAsync(HiXObjectReference impedimentId)
		{
			ActionInfo actionInfo = new ActionInfo("DeletePatientImpedimentAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/DeletePatientImpediment",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/DeletePatientImpedimentResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId)},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same seven-argument shape as GetPatientViewFieldLookupAsync, except that the first
		/// argument is named objectId instead of patientId.
		/// </summary>
		public async Task<ExchangeCollection> GetPatientImpedimentViewFieldLookupAsync(HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientImpedimentViewFieldLookupAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpedimentViewFieldLookup",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientImpedimentViewFieldLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId), new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("field", typeof(string), field), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The first of three parameterless bool checks that differ only in the operation name and
		/// action strings.
		/// </summary>
		public async Task<bool> CanEraseDentistAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanEraseDentistAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanEraseDentist",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanEraseDentistResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as CanEraseDentistAsync, with its own action strings.
		/// </summary>
		public async Task<bool> CanErasePharmacyAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanErasePharmacyAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanErasePharmacy",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanErasePharmacyResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as the two checks above.
		/// </summary>
		public async Task<bool> CanEraseGeneralPractitionerAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanEraseGeneralPractitionerAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanEraseGeneralPractitioner",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/CanEraseGeneralPractitionerResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes only view options; the three erase calls match the three CanErase checks above by
		/// name, but this proxy does not call a check before erasing.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> EraseDentistAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("EraseDentistAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/EraseDentist",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/EraseDentistResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as EraseDentistAsync, with its own action strings.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> ErasePharmacyAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ErasePharmacyAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ErasePharmacy",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/ErasePharmacyResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as the two erase calls above.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> EraseGeneralPractitionerAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("EraseGeneralPractitionerAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/EraseGeneralPractitioner",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/EraseGeneralPractitionerResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns a plain ExchangeObject, not one paired with a status, even though it adds data;
		/// verifierType is sent as a string.
		/// </summary>
		public async Task<ExchangeObject> AddPatientDataVerificationAsync(string verifierType, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddPatientDataVerificationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/AddPatientDataVerification",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/AddPatientDataVerificationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("verifierType", typeof(string), verifierType), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Options-only call returning a single object; the result is cast like the other
		/// ExchangeObject methods.
		/// </summary>
		public async Task<ExchangeObject> GetPatientCheckinStatusAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPatientCheckinStatusAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientCheckinStatus",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/GetPatientCheckinStatusResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameterless bool call; as elsewhere, false is the final ActionInfo argument and the
		/// result is unboxed.
		/// </summary>
		public async Task<bool> IsPatientNumberTypeFormatNumericAsync()
		{
			ActionInfo actionInfo = new ActionInfo("IsPatientNumberTypeFormatNumericAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/IsPatientNumberTypeFormatNumeric",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPatientService/IsPatientNumberTypeFormatNumericResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
