using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MasterData.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMasterDataService
    {
        #region Agency service
        /// <summary>
        /// Retrieve a collection of all the active agencies
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All active agencies</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_TBI")]
        ExchangeCollection GetActiveAgencies(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all active agencies based on name and place of residence
        /// </summary>
        /// <param name="name"></param>
        /// <param name="residence"></param>
        /// <param name="options"></param>
        /// <returns>All active agencies based on name and place of residence</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_TBI")]
        ExchangeCollection GetActiveAgenciesByNameAndResidence([HiXParameter(AllowNull = true)] string name, [HiXParameter(AllowNull = true)] string residence, ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all active agencies that are near me based on the zipcode
        /// </summary>
        /// <param name="zipcode"></param>
        /// <param name="options"></param>
        /// <returns>All active agencies that are near me based on the zipcode</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_TBI")]
        ExchangeCollection GetActiveAgenciesByZipcodeNearMe([HiXParameter(AllowNull = true)] string zipcode, ServiceQueryOptions options);
        #endregion

        #region AgencyHealthCareProvider service
        /// <summary>
        /// Retrieve a collection of all the agencies
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All the agencies</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_TBI")]
        ExchangeCollection GetAgencies(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve an agency object based on an object reference
        /// </summary>
        /// <param name="agencyId"></param>
        /// <param name="options"></param>
        /// <returns>Agency based on the agency object reference</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_TBI")]
        ExchangeObject GetAgency([HiXClassId("CSZISLIB_TBI")] HiXObjectReference agencyId, ServiceViewOptions options);    // view does not need a patient
        #endregion

        #region AgencyHealthCareProviderType service
        /// <summary>
        /// Retrieve a physician
        /// </summary>
        /// <param name="physicianId"></param>
        /// <param name="options"></param>
        /// <returns>A physician based on a physician object reference</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeObject GetPhysician([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, ServiceViewOptions options);    // view does not need a patient

        /// <summary>
        /// Retrieve the physician type
        /// </summary>
        /// <param name="physicianType"></param>
        /// <param name="options"></param>
        /// <returns>A physician type based on a physician type object reference</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_ARTSTYPE")]
        ExchangeObject GetPhysicianType([HiXClassId("CSZISLIB_ARTSTYPE")] HiXObjectReference physicianType, ServiceViewOptions options);    // view does not need a patient

        /// <summary>
        /// Retrieve a collection of physician types
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All physician types</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_ARTSTYPE")]
        ExchangeCollection GetPhysiciansTypeCollection(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all physicians
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All physicians</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysicians(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all physicians based on input context data
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All physicians based on input context</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysiciansForInputContext(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all specialties
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All specialties</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_SPEC")]
        ExchangeCollection GetSpecialisms(ServiceQueryOptions options);
        #endregion

        #region AgencyHealthCareProviderGroup service
        /// <summary>
        /// Retrieve a collection of general practitioners
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All general practitioners</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetActiveGeneralPractitioners(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all general practioners based on name and place of residence
        /// </summary>
        /// <param name="name"></param>
        /// <param name="residence"></param>
        /// <param name="options"></param>
        /// <returns>All general practioners based on name and place of residence</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetActiveGeneralPractitionersByNameAndResidence([HiXParameter(AllowNull = true)] string name, [HiXParameter(AllowNull = true)] string residence, ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all general practitioners near me based on the zipcode
        /// </summary>
        /// <param name="zipcode"></param>
        /// <param name="options"></param>
        /// <returns>All general practitioners near me based on the zipcode</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetActiveGeneralPractitionersByZipcodeNearMe([HiXParameter(AllowNull = true)] string zipcode, ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all dentists
        /// </summary>
        /// <param name="options"></param>
        /// <returns>All dentists</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetActiveDentists(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all dentists based on name and place of residence
        /// </summary>
        /// <param name="name"></param>
        /// <param name="residence"></param>
        /// <param name="options"></param>
        /// <returns>All dentists based on name and place of residence</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetActiveDentistsByNameAndResidence([HiXParameter(AllowNull = true)] string name, [HiXParameter(AllowNull = true)] string residence, ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a collection of all dentists near me based on the zipcode
        /// </summary>
        /// <param name="zipcode"></param>
        /// <param name="options"></param>
        /// <returns>All dentists near me based on the zipcode</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetActiveDentistsByZipcodeNearMe([HiXParameter(AllowNull = true)] string zipcode, ServiceQueryOptions options);
        #endregion

        #region ZenreNorImageService service
        /// <summary>
        /// Retrieve a collection of images
        /// </summary>
        /// <param name="request"></param>
        /// <returns>A collection of images</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        List<HiXImageRequestResult> GetImages(HiXImageRequestCollection request);
        #endregion

        #region City service
        /// <summary>
        /// Retrieve a city
        /// </summary>
        /// <param name="postCode"></param>
        /// <param name="houseNumber">The number of the house</param>
        /// <param name="options"></param>
        /// <returns>Information about a city</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_POSTCODE")]
        ExchangeObject GetAddress(string postCode, int houseNumber, ServiceViewOptions options);

        /// <summary>
        /// Retrieve a collection of cities
        /// </summary>
        /// <param name="postCode"></param>
        /// <param name="options"></param>
        /// <returns>A collection of cities</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_POSTCODE")]
        ExchangeCollection GetPostCodeRanges(string postCode, ServiceQueryOptions options);
        #endregion

        #region HolidayService service
        /// <summary>
        /// Retrieve a collection of all holidays
        /// </summary>
        /// <param name="options"></param>
        /// <returns>Information about holidays</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_FEESTDAG")]
        ExchangeCollection GetHolidays(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve information about a holiday
        /// </summary>
        /// <param name="holidayId"></param>
        /// <param name="options"></param>
        /// <returns>Information about a holiday</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_FEESTDAG")]
        ExchangeObject GetHoliday([HiXClassId("CSZISLIB_FEESTDAG")] HiXObjectReference holidayId, ServiceViewOptions options);      // view does not need a patient
        #endregion

        #region HiXDataSetService service
        /// <summary>
        /// Retrieve a collection of datasets
        /// </summary>
        /// <param name="options"></param>
        /// <returns>A collection of datasets</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("SYSTEM_DATASET")]
        ExchangeCollection GetDataSets(ServiceQueryOptions options);
        #endregion

        #region HiXTerminologyService service
        /// <summary>
        /// Retrieve a coded term
        /// </summary>
        /// <param name="codedTermId"></param>
        /// <param name="options"></param>
        /// <returns>A coded term</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CODELYST_CODELYST")]
        ExchangeObject GetCodedTerm([HiXClassId("CODELYST_CODELYST")] HiXObjectReference codedTermId, ServiceViewOptions options);      // view does not need a patient
        #endregion

        #region HiXUserGroup service
        /// <summary>
        /// Retrieve a collection of users based on the zisconuser's group
        /// </summary>
        /// <param name="zisconGroupId"></param>
        /// <param name="options"></param>
        /// <returns>A collection of users based on the zisconusers group</returns>
        [OperationContract]
        [return: HiXClassId("ZISCON_USER")]
        ExchangeCollection GetUsersFromGroup([HiXClassId("ZISCON_GROEPEN")] HiXObjectReference zisconGroupId, ServiceQueryOptions options);
        #endregion

        #region HiXUserService service
        /// <summary>
        /// Retrieve a HiXUser
        /// </summary>
        /// <param name="hixUserId"></param>
        /// <param name="options"></param>
        /// <returns>A HiXUser</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("ZISCON_USER")]
        ExchangeObject GetHiXUser([HiXClassId("ZISCON_USER")] HiXObjectReference hixUserId, ServiceViewOptions options);    // view does not need a patient
        #endregion

        #region HiXGroupService service
        /// <summary>
        /// Retrieve a HiXGroup by its objectreference
        /// </summary>
        /// <param name="hixGroupId"></param>
        /// <param name="options"></param>
        /// <returns>A HiXGroup by its objectreference</returns>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("ZISCON_GROEPEN")]
        ExchangeObject GetHiXGroup([HiXClassId("ZISCON_GROEPEN")] HiXObjectReference hixGroupId, ServiceViewOptions options);

        /// <summary>
        /// Retrieve a HiXGroup by its searchcode
        /// </summary>
        /// <param name="searchCode"></param>
        /// <param name="options"></param>
        /// <returns>A HiXGroup by its searchcode</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("ZISCON_GROEPEN")]
        ExchangeObject GetHiXGroupBySearchCode(string searchCode, ServiceViewOptions options);
        #endregion

        #region HiXSettingsService service
        /// <summary>
        /// Retrieve a collection of settings
        /// </summary>
        /// <param name="options"></param>
        /// <returns>A collection of settings</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_CONSSET")]
        ExchangeCollection GetSettings(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a setting based on objectreference
        /// </summary>
        /// <param name="settingId"></param>
        /// <param name="options"></param>
        /// <returns>A setting based on objectreference</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_CONSSET")]
        ExchangeObject GetSetting([HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId, ServiceViewOptions options);
        #endregion

        #region HospitalDepartment service
        /// <summary>
        /// Retrieve a collection of departments
        /// </summary>
        /// <param name="options"></param>
        /// <returns>a collection of departments</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_AANVAFD")]
        ExchangeCollection GetDepartments(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a department based on objectreference
        /// </summary>
        /// <param name="departmentId"></param>
        /// <param name="options"></param>
        /// <returns>A department based on objectreference</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_AANVAFD")]
        ExchangeObject GetDepartment([HiXClassId("CSZISLIB_AANVAFD")] HiXObjectReference departmentId, ServiceViewOptions options);   // view does not need a patient
        #endregion

        #region HospitalLocation service
        /// <summary>
        /// Retrieve a collection of locations
        /// </summary>
        /// <param name="options"></param>
        /// <returns>a collection of locations</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_LOCCODE")]
        ExchangeCollection GetLocations(ServiceQueryOptions options);

        /// <summary>
        /// Retrieve a location based on objectreference
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="options"></param>
        /// <returns>A location based on objectreference</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_LOCCODE")]
        ExchangeObject GetLocation([HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference locationId, ServiceViewOptions options);
	    
	    /// <summary>
        /// Get all hospitallocations
        /// </summary>
        /// <param name="options"></param>
        /// <returns>The hospital locations</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("CSZISLIB_LOCCODE")]
        ExchangeCollection GetHospitalLocations(ServiceQueryOptions options);
        #endregion

        #region MappingTagService service
        /// <summary>
        /// Retrieve a weighting tag
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="options"></param>
        /// <returns>A weighting tag item</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.User)]
        [return: HiXClassId("MAPPING_TAGS")]
        [HiXPatientRequired(HiXPatientRequiredType.areCast)]
        [System.Obsolete]
        ExchangeObject GetTag([HiXClassId("MAPPING_TAGS")] HiXObjectReference tag, ServiceViewOptions options);
        #endregion
    }
}
