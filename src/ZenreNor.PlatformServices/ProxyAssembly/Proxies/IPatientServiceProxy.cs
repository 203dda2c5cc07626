/*
 * Implements the patient service contract as a forwarding proxy. Each contract method packs four
 * things into a fresh ActionInfo and passes it to the synchronous work delegate supplied at
 * construction: its operation name, a request identifier and a response identifier, its arguments
 * with their declared types, and its declared return type. The object that delegate returns is
 * cast to the method's return type; beyond packing and casting, the proxy does nothing itself.
 * Instances come from NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate so
 * a factory can build proxies without naming this class. No field is written after the
 * constructor.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using CollectionsGeneric = System.Collections.Generic;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Sealed and implementing both the patient contract and IServiceProxy, so one instance can be
	/// handed out as either. The contract methods below differ only in the action they describe,
	/// the arguments they pack and the cast applied to the result. In each of them the response
	/// identifier is the request identifier with Response appended.
	/// </summary>
	public sealed class IPatientServiceProxy : ZenreNor.PlatformServices.Patient.Contracts.IPatientService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{
		/// <summary>
		/// Synchronous executor that receives each packed ActionInfo and returns the raw result as
		/// object. Every contract method here goes through it, so its result must be null or an
		/// instance of the calling method's return type. Anything else makes that method's cast
		/// throw InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Task-returning counterpart taking the same ActionInfo input. It is kept next to the
		/// synchronous delegate and, like it, is assigned only in the constructor.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate. This compiles
		/// only while that delegate type takes the same two work delegates and has a return type
		/// that IServiceProxy converts to by reference. Each invocation of the returned delegate
		/// builds a separate proxy.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
	
		/// <summary>
		/// Factory with the shape CreateServiceProxyDelegate expects. The result is typed as
		/// IServiceProxy, so code holding only this return value needs a cast to reach the patient
		/// contract methods.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPatientServiceProxy(workFunc, workAsyncFunc);
		}
	
		/// <summary>
		/// Stores both delegates exactly as given, with no null check. A null workFunc goes
		/// unnoticed until the first contract call, where invoking it throws
		/// NullReferenceException.
		/// </summary>
		public IPatientServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
	
		public ExchangeCollection GetPatientContacts(ServiceQueryOptions options)
		{
			// Packs the single options argument under its declared type ServiceQueryOptions rather
			// than its runtime type, so a null options still reaches the delegate labelled with a
			// type. The last ActionInfo argument is null here, as in the other methods whose
			// result is a reference type.
			ActionInfo actionInfo = new ActionInfo("GetPatientContacts", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientContacts", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientContactsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			// Casting the object result lets a null result pass through as null. A result of any
			// other type throws InvalidCastException on this line.
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		/// <summary>
		/// The class-id attribute on patientId is parameter metadata only. This body never reads it
		/// and forwards the reference unchanged.
		/// </summary>
		public CanSelectPatientStatus CanSelectPatient([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId)
		{
			// Unlike the reference-typed methods, the final ActionInfo argument here is
			// CanSelectPatientStatus.NoPatient, matching the enum return type.
			ActionInfo actionInfo = new ActionInfo("CanSelectPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanSelectPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanSelectPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId) }, typeof(CanSelectPatientStatus), CanSelectPatientStatus.NoPatient);
			// A boxed CanSelectPatientStatus unboxes to the result. A null result throws
			// NullReferenceException here, so this line never substitutes NoPatient by itself.
			return (CanSelectPatientStatus) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollectionWithStatus<PatientSearchStatus> SearchPatients(PatientSearchOptions searchOptions, ServiceQueryOptions options)
		{
			// Packs two arguments in signature order, searchOptions before options. The declared
			// result type is passed as the closed type
			// ExchangeCollectionWithStatus<PatientSearchStatus>, distinct from the
			// PostObjectStatus results used by the update methods.
			ActionInfo actionInfo = new ActionInfo("SearchPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/SearchPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/SearchPatientsResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchOptions", typeof(PatientSearchOptions), searchOptions), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollectionWithStatus<PatientSearchStatus>), null);
			return (ExchangeCollectionWithStatus<PatientSearchStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetRecentPatients(ServiceQueryOptions options)
		{
			// Same shape as GetPatientContacts, with only the operation name and identifiers
			// changed. Both take ServiceQueryOptions and return ExchangeCollection.
			ActionInfo actionInfo = new ActionInfo("GetRecentPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetRecentPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetRecentPatientsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetRecentPatient([HiXClassId("PATIENT_PATLAST")] HiXObjectReference recentPatientId, ServiceViewOptions options)
		{
			// Pairs the reference with ServiceViewOptions. Throughout this class, collection
			// results pair with ServiceQueryOptions and single-object results with
			// ServiceViewOptions.
			ActionInfo actionInfo = new ActionInfo("GetRecentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetRecentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetRecentPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("recentPatientId", typeof(HiXObjectReference), recentPatientId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatient([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, ServiceViewOptions options)
		{
			// The array order mirrors the signature. The name strings are literals, so renaming a
			// C# parameter leaves the name the delegate receives unchanged until the string is
			// edited too.
			ActionInfo actionInfo = new ActionInfo("GetPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}

		public ExchangeObject GetInsurance(ServiceViewOptions options)
		{
			// Only the view options are packed. No object reference is passed, so nothing in this
			// call chooses which record is read.
			ActionInfo actionInfo = new ActionInfo("GetInsurance", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetInsurance", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetInsuranceResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public HiXObjectReference FindPatientBySocialSecurityNumber(string socialSecurityNumber, BSNCriteria criteria)
		{
			// The number travels as a plain string under the name socialSecurityNumber, with no
			// format or empty check in this body. The BSNCriteria value is packed next to it with
			// its declared type.
			ActionInfo actionInfo = new ActionInfo("FindPatientBySocialSecurityNumber", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/FindPatientBySocialSecurityNumber", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/FindPatientBySocialSecurityNumberResponse", new ActionParameterInfo[] { new ActionParameterInfo("socialSecurityNumber", typeof(string), socialSecurityNumber), new ActionParameterInfo("criteria", typeof(BSNCriteria), criteria) }, typeof(HiXObjectReference), null);
			return (HiXObjectReference) _workFunc.Invoke(actionInfo);
		}

		public HiXObjectReference GetPatientPharmacy()
		{
			// Having no arguments, this call allocates a new zero-length ActionParameterInfo array
			// each time rather than sharing one. A null result from the delegate comes back as a
			// null reference.
			ActionInfo actionInfo = new ActionInfo("GetPatientPharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientPharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientPharmacyResponse", new ActionParameterInfo[0], typeof(HiXObjectReference), null);
			return (HiXObjectReference) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetCurrentPatient(ServiceViewOptions options)
		{
			// Like GetPatient but with no patientId. The request carries only the view options.
			ActionInfo actionInfo = new ActionInfo("GetCurrentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetCurrentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetCurrentPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientViewFieldLookup([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)] string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			// Packs seven arguments in signature order. searchText carries AllowNull and field
			// does not, yet this body forwards both unchanged. lookupType goes in as
			// typeof(LookupType), and options uses the query type because the result is a
			// collection.
			ActionInfo actionInfo = new ActionInfo("GetPatientViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientViewFieldLookupResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId), new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("field", typeof(string), field), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatient([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, PostValues postValues, ServiceViewOptions options)
		{
			// Returns ExchangeObjectWithStatus<PostObjectStatus>, like most of the update and
			// erase methods below. postValues sits between the reference and options in the array,
			// matching the signature.
			ActionInfo actionInfo = new ActionInfo("UpdatePatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientId", typeof(HiXObjectReference), patientId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientBasedOnMunicipalAdministration(CollectionsGeneric.List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			// The fields list is packed under its declared type List<string>, named through the
			// CollectionsGeneric alias. This body does not check it for null or emptiness before
			// the two references and the options follow.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientBasedOnMunicipalAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("fields", typeof(CollectionsGeneric.List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientBasedOnMunicipalAdministrationWithHixSetting(CollectionsGeneric.List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			// Same as UpdatePatientBasedOnMunicipalAdministration without dataSetId: three entries
			// instead of four, plus this variant's own identifiers.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientBasedOnMunicipalAdministrationWithHixSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministrationWithHixSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientBasedOnMunicipalAdministrationWithHixSettingResponse", new ActionParameterInfo[] { new ActionParameterInfo("fields", typeof(CollectionsGeneric.List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientInsuranceBasedOnVecozo(ServiceViewOptions options)
		{
			// Packs only the view options. No patient reference or insurance data comes from the
			// caller.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientInsuranceBasedOnVecozo", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientInsuranceBasedOnVecozo", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientInsuranceBasedOnVecozoResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}

		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientPharmacy([HiXClassId("CSZISLIB_TBI")] HiXObjectReference pharmacyId, ServiceViewOptions options)
		{
			// pharmacyId is forwarded under that name. GetPatientPharmacy, CanErasePharmacy and
			// ErasePharmacy are separate actions and share no state with this call inside the
			// proxy.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientPharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientPharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientPharmacyResponse", new ActionParameterInfo[] { new ActionParameterInfo("pharmacyId", typeof(HiXObjectReference), pharmacyId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientGeneralPractitioner([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, ServiceViewOptions options)
		{
			// physicianId carries the same class-id value as dentistId in UpdatePatientDentist.
			// Only the operation name, identifiers and parameter name tell the two requests apart.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientGeneralPractitionerResponse", new ActionParameterInfo[] { new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientDentist([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference dentistId, ServiceViewOptions options)
		{
			// Mirrors UpdatePatientGeneralPractitioner with dentist names. The reference and
			// options are packed in the same positions.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientDentistResponse", new ActionParameterInfo[] { new ActionParameterInfo("dentistId", typeof(HiXObjectReference), dentistId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdateEmailAddress(string emailAddress, ServiceViewOptions options)
		{
			// emailAddress is forwarded as a string with no format, null or empty check in this
			// body.
			ActionInfo actionInfo = new ActionInfo("UpdateEmailAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdateEmailAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdateEmailAddressResponse", new ActionParameterInfo[] { new ActionParameterInfo("emailAddress", typeof(string), emailAddress), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> TogglePatientOptIn([HiXClassId("PATIENT_OPTREG")] HiXObjectReference patientOptInId, ServiceViewOptions options)
		{
			// Sends only the opt-in reference and options. Whatever is toggled is read and changed
			// behind the delegate, not here, so two quick calls produce two independent requests.
			ActionInfo actionInfo = new ActionInfo("TogglePatientOptIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/TogglePatientOptIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/TogglePatientOptInResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientOptInId", typeof(HiXObjectReference), patientOptInId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> ChangeOptInChoiceByOptInType([HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference patientOptInTypeId, string keuzeCode, ServiceViewOptions options)
		{
			// keuzeCode travels under that exact name as a string, between the opt-in type
			// reference and options.
			ActionInfo actionInfo = new ActionInfo("ChangeOptInChoiceByOptInType", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ChangeOptInChoiceByOptInType", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ChangeOptInChoiceByOptInTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientOptInTypeId", typeof(HiXObjectReference), patientOptInTypeId), new ActionParameterInfo("keuzeCode", typeof(string), keuzeCode), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public HiXObjectReference GetPatientGeneralPractitioner()
		{
			// No-argument read returning a reference. A fresh empty parameter array is built, as
			// in GetPatientPharmacy.
			ActionInfo actionInfo = new ActionInfo("GetPatientGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientGeneralPractitionerResponse", new ActionParameterInfo[0], typeof(HiXObjectReference), null);
			return (HiXObjectReference) _workFunc.Invoke(actionInfo);
		}
	
		public HiXObjectReference GetPatientDentist()
		{
			// Same as GetPatientGeneralPractitioner apart from the operation name and identifiers.
			ActionInfo actionInfo = new ActionInfo("GetPatientDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDentistResponse", new ActionParameterInfo[0], typeof(HiXObjectReference), null);
			return (HiXObjectReference) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientActiveOptIns(ServiceQueryOptions options)
		{
			// Collection read taking only query options. The next two methods use the same shape
			// with different operation names.
			ActionInfo actionInfo = new ActionInfo("GetPatientActiveOptIns", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientActiveOptIns", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientActiveOptInsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientAllActiveOptIns(ServiceQueryOptions options)
		{
			// Identical packing to GetPatientActiveOptIns. Only the name and identifiers differ.
			ActionInfo actionInfo = new ActionInfo("GetPatientAllActiveOptIns", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptIns", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptInsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientAllActiveOptInsByCategory([HiXClassId("PATIENT_OPTINCAT")] HiXObjectReference optinCategoryId, ServiceQueryOptions options)
		{
			// Adds an opt-in category reference ahead of the options, under the name
			// optinCategoryId with that casing.
			ActionInfo actionInfo = new ActionInfo("GetPatientAllActiveOptInsByCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptInsByCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientAllActiveOptInsByCategoryResponse", new ActionParameterInfo[] { new ActionParameterInfo("optinCategoryId", typeof(HiXObjectReference), optinCategoryId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientOptInTypesWithoutActiveRegistration(ServiceQueryOptions options)
		{
			// Another options-only collection read, with the same packing as
			// GetPatientActiveOptIns.
			ActionInfo actionInfo = new ActionInfo("GetPatientOptInTypesWithoutActiveRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientOptInTypesWithoutActiveRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientOptInTypesWithoutActiveRegistrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}

		public ExchangeObject GetPatientOptIn([HiXClassId("PATIENT_OPTREG")] HiXObjectReference patientOptInId, ServiceViewOptions options)
		{
			// patientOptInId carries the same class-id value as the one in TogglePatientOptIn.
			ActionInfo actionInfo = new ActionInfo("GetPatientOptIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientOptIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientOptInResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientOptInId", typeof(HiXObjectReference), patientOptInId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientOptInByOptInType([HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference patientOptInTypeId, ServiceViewOptions options)
		{
			// Reads by opt-in type reference rather than by opt-in registration reference. Its
			// class-id value matches ChangeOptInChoiceByOptInType.
			ActionInfo actionInfo = new ActionInfo("GetPatientOptInByOptInType", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientOptInByOptInType", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientOptInByOptInTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientOptInTypeId", typeof(HiXObjectReference), patientOptInTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public Boolean ValidateBSN(string bsn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference typeId)
		{
			// The final ActionInfo argument is false, matching the Boolean return type.
			ActionInfo actionInfo = new ActionInfo("ValidateBSN", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ValidateBSN", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ValidateBSNResponse", new ActionParameterInfo[] { new ActionParameterInfo("bsn", typeof(string), bsn), new ActionParameterInfo("typeId", typeof(HiXObjectReference), typeId) }, typeof(Boolean), false);
			// Unboxing to Boolean throws NullReferenceException if the delegate returns null, so a
			// missing result fails here instead of reading as false.
			return (Boolean) _workFunc.Invoke(actionInfo);
		}
	
		public string GetXmlSigningTemplateForWorkflowDefinitionAction([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference workflowDefinitionId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId)
		{
			// linkedObjectId disables class-id validation and allows null, so it can be null or
			// reference any class. A null string result passes through the cast as null.
			ActionInfo actionInfo = new ActionInfo("GetXmlSigningTemplateForWorkflowDefinitionAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowDefinitionAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowDefinitionActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowDefinitionId", typeof(HiXObjectReference), workflowDefinitionId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId) }, typeof(string), null);
			return (string) _workFunc.Invoke(actionInfo);
		}
	
		public string GetXmlSigningTemplateForWorkflowAction([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId)
		{
			// Takes a workflow reference rather than a workflow definition reference, with a
			// different class-id value on its attribute.
			ActionInfo actionInfo = new ActionInfo("GetXmlSigningTemplateForWorkflowAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetXmlSigningTemplateForWorkflowActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId) }, typeof(string), null);
			return (string) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<ComezRequestActionStatus> StartWorkflowWithComezRequestAction([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference workflowDefinitionId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId, string signedXml, ServiceViewOptions options)
		{
			// The template methods and this start call are independent requests. Nothing in the
			// proxy carries signedXml or linkedObjectId from one to the other; the caller must
			// pass them again.
			ActionInfo actionInfo = new ActionInfo("StartWorkflowWithComezRequestAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/StartWorkflowWithComezRequestAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/StartWorkflowWithComezRequestActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowDefinitionId", typeof(HiXObjectReference), workflowDefinitionId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("signedXml", typeof(string), signedXml), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<ComezRequestActionStatus>), null);
			return (ExchangeObjectWithStatus<ComezRequestActionStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<ComezRequestActionStatus> ExecuteWorkflowWithComezRequestAction([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, string signedXml, ServiceViewOptions options)
		{
			// Execute counterpart of StartWorkflowWithComezRequestAction. It uses the workflow
			// reference instead of the definition and linked object, and returns the same status
			// type.
			ActionInfo actionInfo = new ActionInfo("ExecuteWorkflowWithComezRequestAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ExecuteWorkflowWithComezRequestAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ExecuteWorkflowWithComezRequestActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("signedXml", typeof(string), signedXml), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<ComezRequestActionStatus>), null);
			return (ExchangeObjectWithStatus<ComezRequestActionStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientAddress(string postCode, string houseNumber, string streetName, string city, ServiceViewOptions options)
		{
			// All four address parts are strings packed in the order postCode, houseNumber,
			// streetName, city. Swapping two arguments at a call site still compiles and sends
			// them under the wrong names.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientAddressResponse", new ActionParameterInfo[] { new ActionParameterInfo("postCode", typeof(string), postCode), new ActionParameterInfo("houseNumber", typeof(string), houseNumber), new ActionParameterInfo("streetName", typeof(string), streetName), new ActionParameterInfo("city", typeof(string), city), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdateAlternativeAddressForPatient(string postCode, string houseNumber, string streetName, string city, string toTheAttentionOf, DateTime beginDate, DateTime endDate, [HiXClassId("CSZISLIB_AFWATYPE")] HiXObjectReference alternativeAddressTypeId, ServiceViewOptions options)
		{
			// Packs nine entries. beginDate and endDate are DateTime values and cannot be null,
			// and this body does not compare them, so an end date before the begin date is
			// forwarded as is.
			ActionInfo actionInfo = new ActionInfo("UpdateAlternativeAddressForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdateAlternativeAddressForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdateAlternativeAddressForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("postCode", typeof(string), postCode), new ActionParameterInfo("houseNumber", typeof(string), houseNumber), new ActionParameterInfo("streetName", typeof(string), streetName), new ActionParameterInfo("city", typeof(string), city), new ActionParameterInfo("toTheAttentionOf", typeof(string), toTheAttentionOf), new ActionParameterInfo("beginDate", typeof(DateTime), beginDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("alternativeAddressTypeId", typeof(HiXObjectReference), alternativeAddressTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientDataFromMunicipalAdministration(string bsn, CollectionsGeneric.List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			// Reads data for the number in bsn, restricted by the fields list, the two references
			// and the options, all packed in that order.
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("bsn", typeof(string), bsn), new ActionParameterInfo("fields", typeof(CollectionsGeneric.List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientDataFromMunicipalAdministrationWithHixSetting(string ssn, CollectionsGeneric.List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			// Same as GetPatientDataFromMunicipalAdministration without dataSetId. The number is
			// packed under the name ssn, not bsn.
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationWithHixSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationWithHixSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationWithHixSettingResponse", new ActionParameterInfo[] { new ActionParameterInfo("ssn", typeof(string), ssn), new ActionParameterInfo("fields", typeof(CollectionsGeneric.List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientDataFromMunicipalAdministrationForCurrentPatient(CollectionsGeneric.List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			// Current-patient form: no number is passed, only fields, the two references and
			// options.
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationForCurrentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("fields", typeof(CollectionsGeneric.List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSetting(CollectionsGeneric.List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			// Current-patient form without dataSetId. Three entries are packed.
			ActionInfo actionInfo = new ActionInfo("GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSettingResponse", new ActionParameterInfo[] { new ActionParameterInfo("fields", typeof(CollectionsGeneric.List<string>), fields), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientInsuranceFromVecozoForCurrentPatient(ServiceViewOptions options)
		{
			// Options-only read, like GetCurrentPatient, under its own operation name.
			ActionInfo actionInfo = new ActionInfo("GetPatientInsuranceFromVecozoForCurrentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientInsuranceFromVecozoForCurrentPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientInsuranceFromVecozoForCurrentPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> RegisterNewPatient(string bsn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options)
		{
			// Packs bsn, two references and options, and returns a PostObjectStatus result like
			// the update methods.
			ActionInfo actionInfo = new ActionInfo("RegisterNewPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/RegisterNewPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/RegisterNewPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("bsn", typeof(string), bsn), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("dataSetId", typeof(HiXObjectReference), dataSetId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> AddPatientBySsn(string ssn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options)
		{
			// Same as RegisterNewPatient without dataSetId. The number is named ssn.
			ActionInfo actionInfo = new ActionInfo("AddPatientBySsn", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/AddPatientBySsn", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/AddPatientBySsnResponse", new ActionParameterInfo[] { new ActionParameterInfo("ssn", typeof(string), ssn), new ActionParameterInfo("patientServiceNumberTypeId", typeof(HiXObjectReference), patientServiceNumberTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientTodayTrackings(ServiceQueryOptions options)
		{
			// Options-only collection read with the same packing as GetPatientImpediments.
			ActionInfo actionInfo = new ActionInfo("GetPatientTodayTrackings", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientTodayTrackings", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientTodayTrackingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}

		public Boolean CanCurrentUserSearchPatients()
		{
			// No-argument Boolean query. false is its final ActionInfo argument, and a null
			// delegate result throws on the unboxing below.
			ActionInfo actionInfo = new ActionInfo("CanCurrentUserSearchPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanCurrentUserSearchPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanCurrentUserSearchPatientsResponse", new ActionParameterInfo[0], typeof(Boolean), false);
			return (Boolean) _workFunc.Invoke(actionInfo);
		}

		public ExchangeObject GetAlternativeAddressForPatient([HiXClassId("CSZISLIB_AFWATYPE")] [HiXParameter(AllowNull = true)] HiXObjectReference alternativeAddressTypeId, ServiceViewOptions options)
		{
			// alternativeAddressTypeId allows null here but not in
			// UpdateAlternativeAddressForPatient. This body forwards it either way.
			ActionInfo actionInfo = new ActionInfo("GetAlternativeAddressForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetAlternativeAddressForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetAlternativeAddressForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("alternativeAddressTypeId", typeof(HiXObjectReference), alternativeAddressTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientImpediments(ServiceQueryOptions options)
		{
			// Collection read that takes only query options.
			ActionInfo actionInfo = new ActionInfo("GetPatientImpediments", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpediments", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpedimentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientImpediment([HiXParameter(AllowNull = true)] [HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId, ServiceViewOptions options)
		{
			// impedimentId allows null. This body forwards a null reference like any other, with
			// its declared type.
			ActionInfo actionInfo = new ActionInfo("GetPatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpedimentResponse", new ActionParameterInfo[] { new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientImpedimentWithPostValues([HiXParameter(AllowNull = true)] [HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId, [HiXParameter(AllowNull = true)] PostValues postValues, ServiceViewOptions options)
		{
			// Both impedimentId and postValues allow null. Entries are packed in signature order,
			// ahead of options.
			ActionInfo actionInfo = new ActionInfo("GetPatientImpedimentWithPostValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpedimentWithPostValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpedimentWithPostValuesResponse", new ActionParameterInfo[] { new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientImpediment([HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId, [HiXParameter(AllowNull = true)] [HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId, PostValues postValues, int delay, ServiceViewOptions options)
		{
			// delay is an int forwarded without a range check, so zero or negative values go
			// through. orderDefinitionId allows null, while impedimentId does not.
			ActionInfo actionInfo = new ActionInfo("UpdatePatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/UpdatePatientImpedimentResponse", new ActionParameterInfo[] { new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId), new ActionParameterInfo("orderDefinitionId", typeof(HiXObjectReference), orderDefinitionId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("delay", typeof(int), delay), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> CreatePatientImpediment(PostValues postValues, [HiXParameter(AllowNull = true)] [HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId, int delay, ServiceViewOptions options)
		{
			// Same arguments as UpdatePatientImpediment without impedimentId. postValues comes
			// first here, not after orderDefinitionId.
			ActionInfo actionInfo = new ActionInfo("CreatePatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CreatePatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CreatePatientImpedimentResponse", new ActionParameterInfo[] { new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("orderDefinitionId", typeof(HiXObjectReference), orderDefinitionId), new ActionParameterInfo("delay", typeof(int), delay), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public Boolean DeletePatientImpediment([HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId)
		{
			// Boolean result. The false final argument and the unboxing behave as in ValidateBSN.
			ActionInfo actionInfo = new ActionInfo("DeletePatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/DeletePatientImpediment", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/DeletePatientImpedimentResponse", new ActionParameterInfo[] { new ActionParameterInfo("impedimentId", typeof(HiXObjectReference), impedimentId) }, typeof(Boolean), false);
			return (Boolean) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeCollection GetPatientImpedimentViewFieldLookup([HiXClassId("PATIENT_HINDER")] HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)] string searchText, LookupType lookupType, ServiceQueryOptions options)
		{
			// Packs the same seven-argument shape as GetPatientViewFieldLookup, but the reference
			// is named objectId rather than patientId.
			ActionInfo actionInfo = new ActionInfo("GetPatientImpedimentViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpedimentViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientImpedimentViewFieldLookupResponse", new ActionParameterInfo[] { new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId), new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("field", typeof(string), field), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc.Invoke(actionInfo);
		}
	
		public Boolean CanEraseDentist()
		{
			// No-argument Boolean check. It and the two checks below differ only in name and
			// identifiers.
			ActionInfo actionInfo = new ActionInfo("CanEraseDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanEraseDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanEraseDentistResponse", new ActionParameterInfo[0], typeof(Boolean), false);
			return (Boolean) _workFunc.Invoke(actionInfo);
		}
	
		public Boolean CanErasePharmacy()
		{
			// Same packing as CanEraseDentist.
			ActionInfo actionInfo = new ActionInfo("CanErasePharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanErasePharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanErasePharmacyResponse", new ActionParameterInfo[0], typeof(Boolean), false);
			return (Boolean) _workFunc.Invoke(actionInfo);
		}

		public Boolean CanEraseGeneralPractitioner()
		{
			// Same packing as CanEraseDentist.
			ActionInfo actionInfo = new ActionInfo("CanEraseGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanEraseGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/CanEraseGeneralPractitionerResponse", new ActionParameterInfo[0], typeof(Boolean), false);
			return (Boolean) _workFunc.Invoke(actionInfo);
		}

		public ExchangeObjectWithStatus<PostObjectStatus> EraseDentist(ServiceViewOptions options)
		{
			// Erase call with options only. Nothing here calls CanEraseDentist first, so any
			// ordering between the check and the erase is up to the caller.
			ActionInfo actionInfo = new ActionInfo("EraseDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/EraseDentist", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/EraseDentistResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> ErasePharmacy(ServiceViewOptions options)
		{
			// Same packing as EraseDentist, for the pharmacy action.
			ActionInfo actionInfo = new ActionInfo("ErasePharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ErasePharmacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/ErasePharmacyResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObjectWithStatus<PostObjectStatus> EraseGeneralPractitioner(ServiceViewOptions options)
		{
			// Same packing as EraseDentist, for the general practitioner action.
			ActionInfo actionInfo = new ActionInfo("EraseGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/EraseGeneralPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/EraseGeneralPractitionerResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
			return (ExchangeObjectWithStatus<PostObjectStatus>) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject AddPatientDataVerification(string verifierType, ServiceViewOptions options)
		{
			// verifierType is a free string forwarded with no check. The result is a plain
			// ExchangeObject rather than a status-carrying one.
			ActionInfo actionInfo = new ActionInfo("AddPatientDataVerification", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/AddPatientDataVerification", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/AddPatientDataVerificationResponse", new ActionParameterInfo[] { new ActionParameterInfo("verifierType", typeof(string), verifierType), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public ExchangeObject GetPatientCheckinStatus(ServiceViewOptions options)
		{
			// Options-only single-object read.
			ActionInfo actionInfo = new ActionInfo("GetPatientCheckinStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientCheckinStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/GetPatientCheckinStatusResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc.Invoke(actionInfo);
		}
	
		public Boolean IsPatientNumberTypeFormatNumeric()
		{
			// No-argument Boolean query. A null delegate result throws on the unboxing below
			// rather than returning false.
			ActionInfo actionInfo = new ActionInfo("IsPatientNumberTypeFormatNumeric", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/IsPatientNumberTypeFormatNumeric", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientService/IsPatientNumberTypeFormatNumericResponse", new ActionParameterInfo[0], typeof(Boolean), false);
			return (Boolean) _workFunc.Invoke(actionInfo);
		}
	}
}
