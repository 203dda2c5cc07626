/*
 * Task-returning twin of the configuration contract. The ServiceContract Name and each
 * OperationContract Name are set to the synchronous names, so each method ending in Async declares
 * the same named operation. The security levels, registry markers, class id tags and AllowNull
 * setting repeat the synchronous ones, and they must be changed together in both interfaces.
 * Otherwise the two would describe the same operation differently.
 */
using ZenreNor.PlatformServices.Shared;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IMultimediaConfigurationService")]
    public interface IMultimediaConfigurationServiceAsync
    {
        /// <summary>
        /// Name drops the Async suffix so the operation name equals the synchronous GetBodyParts.
        /// Renaming the C# method alone leaves that operation name unchanged.
        /// </summary>
        [OperationContract(Name = "GetBodyParts")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_BODYPARTS")]
        Task<ExchangeCollection> GetBodyPartsAsync(ServiceQueryOptions options);

        [OperationContract(Name = "GetLateralities")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_LATERALITY")]
        Task<ExchangeCollection> GetLateralitiesAsync(ServiceQueryOptions options);

        /// <summary>
        /// As in the synchronous GetCategory, this fetch carries both the Anonymous level and
        /// ClientRegistryRegisterGetMethod, and the tag on objectId matches the tag on the result.
        /// </summary>
        [OperationContract(Name = "GetCategory")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MULTCATE")]
        Task<ExchangeObject> GetCategoryAsync([HiXClassId(ClassId = "MULTIMED_MULTCATE")] HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract(Name = "GetSubCategory")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_SUBCATGO")]
        Task<ExchangeObject> GetSubCategoryAsync([HiXClassId(ClassId = "MULTIMED_SUBCATGO")] HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract(Name = "GetCategories")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTCATE")]
        Task<ExchangeCollection> GetCategoriesAsync(ServiceQueryOptions options);

        /// <summary>
        /// No RequiredSecurityLevel here, matching the synchronous GetMultimediaConfigurations. The
        /// search, document types list and groups list likewise lack it in both interfaces.
        /// </summary>
        [OperationContract(Name = "GetMultimediaConfigurations")]
        [return: HiXClassId(ClassId = "MULTIMED_MULCONF")]
        Task<ExchangeCollection> GetMultimediaConfigurationsAsync(ServiceQueryOptions options);

        /// <summary>
        /// searchText keeps AllowNull, as in the synchronous contract, so a null search text stays
        /// permitted for Task-based callers too.
        /// </summary>
        [OperationContract(Name = "SearchMultimediaConfigurations")]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MULCONF")]
        Task<ExchangeCollection> SearchMultimediaConfigurationsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        [OperationContract(Name = "GetMultimediaConfiguration")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MULCONF")]
        Task<ExchangeObject> GetMultimediaConfigurationAsync([HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceViewOptions options);

        [OperationContract(Name = "GetMultimediaDocumentTypes")]
        [return: HiXClassId(ClassId = "MULTIMED_DOCUTYPE")]
        Task<ExchangeCollection> GetMultimediaDocumentTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Carries the same Anonymous level, registry marker and class id tags as the synchronous
        /// GetMultimediaDocumentType, and takes a reference of the class it returns.
        /// </summary>
        [OperationContract(Name = "GetMultimediaDocumentType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_DOCUTYPE")]
        Task<ExchangeObject> GetMultimediaDocumentTypeAsync([HiXClassId(ClassId = "MULTIMED_DOCUTYPE")] HiXObjectReference multimediaDocumentTypeId, ServiceViewOptions options);

        [OperationContract(Name = "GetMultimediaGroups")]
        [return: HiXClassId(ClassId = "MULTIMED_MEDIAGROUPS")]
        Task<ExchangeCollection> GetMultimediaGroupsAsync(ServiceQueryOptions options);

        [OperationContract(Name = "GetMultimediaGroup")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MEDIAGROUPS")]
        Task<ExchangeObject> GetMultimediaGroupAsync([HiXClassId(ClassId = "MULTIMED_MEDIAGROUPS")] HiXObjectReference objectId, ServiceViewOptions options);

        /// <summary>
        /// The action, standard-document and by-accession fetches have the Anonymous level but no
        /// ClientRegistryRegisterGetMethod, exactly as in the synchronous contract.
        /// </summary>
        [OperationContract(Name = "GetMultimediaAction")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_MOBILEACTNS")]
        Task<ExchangeObject> GetMultimediaActionAsync([HiXClassId(ClassId = "MULTIMED_MOBILEACTNS")] HiXObjectReference multimediaActionId, ServiceViewOptions options);

        [OperationContract(Name = "GetMultimediaStandardDocument")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_OTAPDATA")]
        Task<ExchangeObject> GetMultimediaStandardDocumentAsync([HiXClassId(ClassId = "MULTIMED_OTAPDATA")] HiXObjectReference multimediaOtapDataId, ServiceViewOptions options);

        /// <summary>
        /// accessionId is tagged with another class id than the result, as in the synchronous
        /// contract. If either tag changes, both interfaces must change together.
        /// </summary>
        [OperationContract(Name = "GetMultimediaStandardDocumentByAccession")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_OTAPDATA")]
        Task<ExchangeObject> GetMultimediaStandardDocumentByAccessionAsync([HiXClassId(ClassId = "NUT_DISH")] HiXObjectReference accessionId, ServiceViewOptions options);
    }
}
