/*
 * Declares the awaitable form of a master-data lookup contract, in which every operation returns a
 * Task. Most operations come in two shapes: collection queries take ServiceQueryOptions and return
 * an ExchangeCollection, and single-object reads take a HiXObjectReference plus ServiceViewOptions
 * and return an ExchangeObject. The attributes on each member set the published operation name,
 * the class id of what is returned and accepted, the minimum security level and whether a string
 * argument may be null. GetImagesAsync is the one operation that returns a plain list instead of
 * an exchange type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

#pragma warning disable 1591

namespace ZenreNor.PlatformServices.MasterData.Contracts
{
	/// <summary>
	/// The contract is published under the Name given here, not the interface name. Each
	/// OperationContract Name drops the Async suffix, so published operation names read without it.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMasterDataService")]
	public interface IMasterDataServiceAsync
	{
		/// <summary>
		/// HiXClassId on the return value tags which class the returned items belong to. All agency
		/// operations below use the same id, CSZISLIB_TBI, so they return the same item type.
		/// </summary>
		[OperationContract(Name = "GetActiveAgencies")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_TBI")]
		Task<ExchangeCollection> GetActiveAgenciesAsync(ServiceQueryOptions options);

		/// <summary>
		/// Both name and residence are marked AllowNull, so either one may be passed as null.
		/// Unlike GetActiveAgencies, this member has no RequiredSecurityLevel attribute.
		/// </summary>
		[OperationContract(Name = "GetActiveAgenciesByNameAndResidence")][return: HiXClassId("CSZISLIB_TBI")]
		Task<ExchangeCollection> GetActiveAgenciesByNameAndResidenceAsync([HiXParameter(AllowNull=true)] string name, [HiXParameter(AllowNull=true)] string residence, ServiceQueryOptions options);

		/// <summary>
		/// zipcode is marked AllowNull. This member has no RequiredSecurityLevel attribute.
		/// </summary>
		[OperationContract(Name = "GetActiveAgenciesByZipcodeNearMe")][return: HiXClassId("CSZISLIB_TBI")]
		Task<ExchangeCollection> GetActiveAgenciesByZipcodeNearMeAsync([HiXParameter(AllowNull=true)] string zipcode, ServiceQueryOptions options);

		[OperationContract(Name = "GetAgencies")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_TBI")]
		Task<ExchangeCollection> GetAgenciesAsync(ServiceQueryOptions options);

		/// <summary>
		/// The agencyId parameter is tagged with the same class id as the result, so the reference
		/// must point at an agency object. ClientRegistryRegisterGetMethod appears on every getter
		/// here that takes a single HiXObjectReference, except GetTagAsync.
		/// </summary>
		[OperationContract(Name = "GetAgency")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_TBI")]
		Task<ExchangeObject> GetAgencyAsync([HiXClassId("CSZISLIB_TBI")] HiXObjectReference agencyId, ServiceViewOptions options);

		/// <summary>
		/// Physicians, general practitioners and dentists all use class id CSZISLIB_ARTS. Those
		/// collections and this single read therefore share one item type.
		/// </summary>
		[OperationContract(Name = "GetPhysician")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeObject> GetPhysicianAsync([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, ServiceViewOptions options);

		/// <summary>
		/// Physician types use their own class id, CSZISLIB_ARTSTYPE, which is separate from the
		/// physicians themselves.
		/// </summary>
		[OperationContract(Name = "GetPhysicianType")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_ARTSTYPE")]
		Task<ExchangeObject> GetPhysicianTypeAsync([HiXClassId("CSZISLIB_ARTSTYPE")] HiXObjectReference physicianType, ServiceViewOptions options);

		[OperationContract(Name = "GetPhysiciansTypeCollection")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_ARTSTYPE")]
		Task<ExchangeCollection> GetPhysiciansTypeCollectionAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetPhysicians")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetPhysiciansAsync(ServiceQueryOptions options);

		/// <summary>
		/// This member has no RequiredSecurityLevel attribute, while GetPhysicians above sets
		/// MinimumLevel None.
		/// </summary>
		[OperationContract(Name = "GetPhysiciansForInputContext")] [return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetPhysiciansForInputContextAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetSpecialisms")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_SPEC")]
		Task<ExchangeCollection> GetSpecialismsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetActiveGeneralPractitioners")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetActiveGeneralPractitionersAsync(ServiceQueryOptions options);

		/// <summary>
		/// The name and residence filters follow the same nullable pattern as the agency search,
		/// but return physician-class items.
		/// </summary>
		[OperationContract(Name = "GetActiveGeneralPractitionersByNameAndResidence")][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetActiveGeneralPractitionersByNameAndResidenceAsync([HiXParameter(AllowNull=true)] string name, [HiXParameter(AllowNull=true)] string residence, ServiceQueryOptions options);

		[OperationContract(Name = "GetActiveGeneralPractitionersByZipcodeNearMe")][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetActiveGeneralPractitionersByZipcodeNearMeAsync([HiXParameter(AllowNull=true)] string zipcode, ServiceQueryOptions options);

		/// <summary>
		/// Unlike GetActiveGeneralPractitioners, none of the three dentist operations carries a
		/// RequiredSecurityLevel attribute.
		/// </summary>
		[OperationContract(Name = "GetActiveDentists")][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetActiveDentistsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetActiveDentistsByNameAndResidence")][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetActiveDentistsByNameAndResidenceAsync([HiXParameter(AllowNull=true)] string name, [HiXParameter(AllowNull=true)] string residence, ServiceQueryOptions options);

		[OperationContract(Name = "GetActiveDentistsByZipcodeNearMe")][return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetActiveDentistsByZipcodeNearMeAsync([HiXParameter(AllowNull=true)] string zipcode, ServiceQueryOptions options);

		/// <summary>
		/// This operation is the only one with no HiXClassId on its return. It takes a
		/// HiXImageRequestCollection and gives back a List of HiXImageRequestResult, not an
		/// exchange type.
		/// </summary>
		[OperationContract(Name = "GetImages")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)]
		Task<List<HiXImageRequestResult>> GetImagesAsync(HiXImageRequestCollection request);

		/// <summary>
		/// The lookup key is a postcode string plus an integer house number instead of an object
		/// reference. postCode has no AllowNull marker, unlike the search strings above.
		/// </summary>
		[OperationContract(Name = "GetAddress")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_POSTCODE")]
		Task<ExchangeObject> GetAddressAsync(string postCode, int houseNumber, ServiceViewOptions options);

		/// <summary>
		/// This member shares class id CSZISLIB_POSTCODE with GetAddress but returns a collection
		/// keyed by postcode alone. It has no RequiredSecurityLevel attribute.
		/// </summary>
		[OperationContract(Name = "GetPostCodeRanges")][return: HiXClassId("CSZISLIB_POSTCODE")]
		Task<ExchangeCollection> GetPostCodeRangesAsync(string postCode, ServiceQueryOptions options);

		[OperationContract(Name = "GetHolidays")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_FEESTDAG")]
		Task<ExchangeCollection> GetHolidaysAsync(ServiceQueryOptions options);
		
		/// <summary>
		/// holidayId must reference an object of class CSZISLIB_FEESTDAG, the same class that
		/// GetHolidaysAsync returns.
		/// </summary>
		[OperationContract(Name = "GetHoliday")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_FEESTDAG")]
		Task<ExchangeObject> GetHolidayAsync([HiXClassId("CSZISLIB_FEESTDAG")] HiXObjectReference holidayId, ServiceViewOptions options);
		
		[OperationContract(Name = "GetDataSets")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("SYSTEM_DATASET")]
		Task<ExchangeCollection> GetDataSetsAsync(ServiceQueryOptions options);

		/// <summary>
		/// The reference and the result share class id CODELYST_CODELYST.
		/// </summary>
		[OperationContract(Name = "GetCodedTerm")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CODELYST_CODELYST")]
		Task<ExchangeObject> GetCodedTermAsync([HiXClassId("CODELYST_CODELYST")] HiXObjectReference codedTermId, ServiceViewOptions options);

		/// <summary>
		/// The input and output classes differ: the reference must be of class ZISCON_GROEPEN,
		/// while the result holds ZISCON_USER items. This member has no RequiredSecurityLevel
		/// attribute.
		/// </summary>
		[OperationContract(Name = "GetUsersFromGroup")][return: HiXClassId("ZISCON_USER")]
		Task<ExchangeCollection> GetUsersFromGroupAsync([HiXClassId("ZISCON_GROEPEN")] HiXObjectReference zisconGroupId, ServiceQueryOptions options);

		/// <summary>
		/// The user read and GetUsersFromGroupAsync both use class id ZISCON_USER, so both return
		/// the same item type.
		/// </summary>
		[OperationContract(Name = "GetHiXUser")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("ZISCON_USER")]
		Task<ExchangeObject> GetHiXUserAsync([HiXClassId("ZISCON_USER")] HiXObjectReference hixUserId, ServiceViewOptions options);

		[OperationContract(Name = "GetHiXGroup")] [ClientRegistryRegisterGetMethod] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("ZISCON_GROEPEN")]
		Task<ExchangeObject> GetHiXGroupAsync([HiXClassId("ZISCON_GROEPEN")] HiXObjectReference hixGroupId, ServiceViewOptions options);

		/// <summary>
		/// Returns one group found by a plain search-code string rather than by reference, so it
		/// carries no ClientRegistryRegisterGetMethod. searchCode has no AllowNull marker.
		/// </summary>
		[OperationContract(Name = "GetHiXGroupBySearchCode")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("ZISCON_GROEPEN")]
		Task<ExchangeObject> GetHiXGroupBySearchCodeAsync(string searchCode, ServiceViewOptions options);

		[OperationContract(Name = "GetSettings")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_CONSSET")]
		Task<ExchangeCollection> GetSettingsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Settings follow the same collection and single-read pair as departments and locations
		/// below, each pair sharing one class id.
		/// </summary>
		[OperationContract(Name = "GetSetting")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)] [ClientRegistryRegisterGetMethod][return: HiXClassId("CSZISLIB_CONSSET")]
		Task<ExchangeObject> GetSettingAsync([HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId, ServiceViewOptions options);

		[OperationContract(Name = "GetDepartments")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_AANVAFD")]
		Task<ExchangeCollection> GetDepartmentsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetDepartment")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)] [ClientRegistryRegisterGetMethod][return: HiXClassId("CSZISLIB_AANVAFD")]
		Task<ExchangeObject> GetDepartmentAsync([HiXClassId("CSZISLIB_AANVAFD")] HiXObjectReference departmentId, ServiceViewOptions options);

		[OperationContract(Name = "GetLocations")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_LOCCODE")]
		Task<ExchangeCollection> GetLocationsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetLocation")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)] [ClientRegistryRegisterGetMethod][return: HiXClassId("CSZISLIB_LOCCODE")]
		Task<ExchangeObject> GetLocationAsync([HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference locationId, ServiceViewOptions options);

		/// <summary>
		/// Returns items of the same class, CSZISLIB_LOCCODE, as GetLocationsAsync, through a
		/// separate query.
		/// </summary>
		[OperationContract(Name = "GetHospitalLocations")] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("CSZISLIB_LOCCODE")]
		Task<ExchangeCollection> GetHospitalLocationsAsync(ServiceQueryOptions options);

		/// <summary>
		/// This is the only member with HiXPatientRequired, set to Optional. Obsolete is applied
		/// with no message or error flag, so callers get a warning but can still compile against
		/// it.
		/// </summary>
		[OperationContract(Name = "GetTag")] [HiXPatientRequired(HiXPatientRequiredType.Optional)] [RequiredSecurityLevelAttribute(MinimumLevel=ServiceSecurityLevel.None)][return: HiXClassId("MAPPING_TAGS")]
		[System.Obsolete]
		Task<ExchangeObject> GetTagAsync([HiXClassId("MAPPING_TAGS")] HiXObjectReference tag, ServiceViewOptions options);
	}
}
#pragma warning restore 1591
