/*
 * Defines two service contracts for reading patient configuration lookup data, one with
 * synchronous methods and one with Task-returning methods. The async interface takes the sync
 * interface's name and namespace, and each of its operations names the matching sync method, so
 * both describe the same operations. Most lookups come in pairs: a collection query taking
 * ServiceQueryOptions and a single-item fetch taking a HiXObjectReference plus ServiceViewOptions.
 * HiXClassId attributes tie each reference parameter and result to one class identifier. In each
 * interface every operation declares RequiredSecurityLevel None except
 * CanCurrentUserSearchPatientsOnSSN.
 */
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Patient.Contracts
{
    /// <summary>
    /// IPatientConfigurationServiceAsync repeats this Namespace and borrows this interface's name,
    /// so a change here must be copied there to keep the two contracts matching.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IPatientConfigurationService
    {
        /// <summary>
        /// Single-item fetch: the reference argument and the returned object carry the same
        /// HiXClassId, and only single-item fetches like this one carry
        /// ClientRegistryRegisterGetMethod.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("PATIENT_PATLANDID")]
        ExchangeObject GetPatientServiceNumberType(
            [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference typeId,
            ServiceViewOptions options);

        /// <summary>
        /// Collection counterpart of GetPatientServiceNumberType; it takes only
        /// ServiceQueryOptions, so any narrowing of the result has to be expressed there.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("PATIENT_PATLANDID")]
        ExchangeCollection GetPatientServiceNumberTypes(ServiceQueryOptions options);

        /// <summary>
        /// Collection query for opt-in types, paired with GetPatientOptInType under the same class
        /// identifier.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("PATIENT_OPTINTYP")]
        ExchangeCollection GetPatientOptInTypes(ServiceQueryOptions options);

        /// <summary>
        /// Fetches one opt-in type by reference, with the same class identifier on the argument and
        /// the result.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("PATIENT_OPTINTYP")]
        ExchangeObject GetPatientOptInType(
            [HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference optInType,
            ServiceViewOptions options);

        /// <summary>
        /// Collection query for opt-in categories; its single-item partner is
        /// GetPatientOptInCategory.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("PATIENT_OPTINCAT")]
        ExchangeCollection GetPatientOptInCategories(ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("PATIENT_OPTINCAT")]
        ExchangeObject GetPatientOptInCategory(
            [HiXClassId("PATIENT_OPTINCAT")] HiXObjectReference optInCategoryId, 
            ServiceViewOptions options);

        /// <summary>
        /// Single alternative address type, tagged with a different class-identifier prefix than
        /// the patient lookups above.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_AFWATYPE")]
        ExchangeObject GetAlternativeAddressType(
            [HiXClassId("CSZISLIB_AFWATYPE")] HiXObjectReference alternativeAddressTypeId, 
            ServiceViewOptions options);

        /// <summary>
        /// Collection of alternative address types, with no registry attribute, like the other
        /// collection queries.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("CSZISLIB_AFWATYPE")]
        ExchangeCollection GetAlternativeAddressTypes(ServiceQueryOptions options);

        /// <summary>
        /// Here the collection query comes before its single-item partner; the order in the
        /// interface has no effect on the operations.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ZISLIB_GESLACHTLOGIC")]
        ExchangeCollection GetGenderTypes(ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ZISLIB_GESLACHTLOGIC")]
        ExchangeObject GetGenderType(
            [HiXClassId("ZISLIB_GESLACHTLOGIC")] HiXObjectReference objectId,
            ServiceViewOptions options);

        /// <summary>
        /// The only operation with no RequiredSecurityLevel and no HiXClassId; it returns a plain
        /// bool about the calling user rather than an exchange object, so the answer depends on who
        /// calls.
        /// </summary>
        [OperationContract]
        bool CanCurrentUserSearchPatientsOnSSN();
    }

    /// <summary>
    /// Name = nameof(IPatientConfigurationService) gives this interface the sync contract's name,
    /// and each OperationContract Name points at the sync method, so the Async suffix never changes
    /// an operation name.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = nameof(IPatientConfigurationService))]
    public interface IPatientConfigurationServiceAsync
    {
        /// <summary>
        /// Each async method repeats the parameters and attributes of its sync counterpart, and
        /// only the Task wrapper differs; keep the two sides in step when either changes.
        /// </summary>
        [OperationContract(Name = nameof(IPatientConfigurationService.GetPatientServiceNumberType))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("PATIENT_PATLANDID")]
        Task<ExchangeObject> GetPatientServiceNumberTypeAsync(
            [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference typeId,
            ServiceViewOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetPatientServiceNumberTypes))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("PATIENT_PATLANDID")]
        Task<ExchangeCollection> GetPatientServiceNumberTypesAsync(ServiceQueryOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetPatientOptInTypes))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("PATIENT_OPTINTYP")]
        Task<ExchangeCollection> GetPatientOptInTypesAsync(ServiceQueryOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetPatientOptInType))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("PATIENT_OPTINTYP")]
        Task<ExchangeObject> GetPatientOptInTypeAsync(
            [HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference optInType,
            ServiceViewOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetPatientOptInCategories))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("PATIENT_OPTINCAT")]
        Task<ExchangeCollection> GetPatientOptInCategoriesAsync(ServiceQueryOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetPatientOptInCategory))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("PATIENT_OPTINCAT")]
        Task<ExchangeObject> GetPatientOptInCategoryAsync(
            [HiXClassId("PATIENT_OPTINCAT")] HiXObjectReference optInCategoryId,
            ServiceViewOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetAlternativeAddressType))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_AFWATYPE")]
        Task<ExchangeObject> GetAlternativeAddressTypeAsync(
            [HiXClassId("CSZISLIB_AFWATYPE")] HiXObjectReference alternativeAddressTypeId,
            ServiceViewOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetAlternativeAddressTypes))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("CSZISLIB_AFWATYPE")]
        Task<ExchangeCollection> GetAlternativeAddressTypesAsync(ServiceQueryOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetGenderTypes))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ZISLIB_GESLACHTLOGIC")]
        Task<ExchangeCollection> GetGenderTypesAsync(ServiceQueryOptions options);

        [OperationContract(Name = nameof(IPatientConfigurationService.GetGenderType))]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ZISLIB_GESLACHTLOGIC")]
        Task<ExchangeObject> GetGenderTypeAsync(
            [HiXClassId("ZISLIB_GESLACHTLOGIC")] HiXObjectReference objectId,
            ServiceViewOptions options);

        /// <summary>
        /// Like its sync counterpart, this has no RequiredSecurityLevel; nameof ties the operation
        /// name to the sync method, so a rename there carries over here.
        /// </summary>
        [OperationContract(Name = nameof(IPatientConfigurationService.CanCurrentUserSearchPatientsOnSSN))]
        Task<bool> CanCurrentUserSearchPatientsOnSSNAsync();
    }
}
