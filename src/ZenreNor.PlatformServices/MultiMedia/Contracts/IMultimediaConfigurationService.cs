/*
 * Declares lookups for multimedia configuration data: body parts, lateralities, categories,
 * subcategories, configurations, document types, groups, actions and standard documents. Every
 * collection operation takes ServiceQueryOptions and returns an ExchangeCollection. Every
 * single-object operation takes a HiXObjectReference with ServiceViewOptions and returns an
 * ExchangeObject. Returns and references carry class id strings, and a reference's tag equals the
 * tag of the object it fetches in all but the lookup by accession.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IMultimediaConfigurationService
    {
        /// <summary>
        /// Eleven of the fourteen operations set RequiredSecurityLevel to Anonymous.
        /// GetMultimediaConfigurations, SearchMultimediaConfigurations, GetMultimediaDocumentTypes
        /// and GetMultimediaGroups have no such attribute here, so the level is a per-operation
        /// choice to settle when adding one.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_BODYPARTS")]
        ExchangeCollection GetBodyParts(ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_LATERALITY")]
        ExchangeCollection GetLateralities(ServiceQueryOptions options);

        /// <summary>
        /// ClientRegistryRegisterGetMethod marks five single-object fetches: category, subcategory,
        /// configuration, document type and group. The action and standard-document fetches carry
        /// the Anonymous level but not this marker.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MULTCATE")]
        ExchangeObject GetCategory([HiXClassId(ClassId = "MULTIMED_MULTCATE")] HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_SUBCATGO")]
        ExchangeObject GetSubCategory([HiXClassId(ClassId = "MULTIMED_SUBCATGO")] HiXObjectReference objectId, ServiceViewOptions options);

        /// <summary>
        /// Shares its class id with GetCategory, so the items in this collection are of the class
        /// that GetCategory fetches one at a time by reference.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTCATE")]
        ExchangeCollection GetCategories(ServiceQueryOptions options);

        /// <summary>
        /// Counterpart to SearchMultimediaConfigurations without a search text. Both return the
        /// configuration class id that GetMultimediaConfiguration and the document contract's
        /// config parameter also use.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ClassId = "MULTIMED_MULCONF")]
        ExchangeCollection GetMultimediaConfigurations(ServiceQueryOptions options);

        /// <summary>
        /// searchText is marked AllowNull, so null passes the parameter rules. This is the only
        /// operation in the contract marked ClientRegistryRegisterSearchMethod.
        /// </summary>
        [OperationContract]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MULCONF")]
        ExchangeCollection SearchMultimediaConfigurations([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MULCONF")]
        ExchangeObject GetMultimediaConfiguration([HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceViewOptions options);

        [OperationContract]
        [return: HiXClassId(ClassId = "MULTIMED_DOCUTYPE")]
        ExchangeCollection GetMultimediaDocumentTypes(ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_DOCUTYPE")]
        ExchangeObject GetMultimediaDocumentType([HiXClassId(ClassId = "MULTIMED_DOCUTYPE")] HiXObjectReference multimediaDocumentTypeId, ServiceViewOptions options);

        [OperationContract]
        [return: HiXClassId(ClassId = "MULTIMED_MEDIAGROUPS")]
        ExchangeCollection GetMultimediaGroups(ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ClassId = "MULTIMED_MEDIAGROUPS")]
        ExchangeObject GetMultimediaGroup([HiXClassId(ClassId = "MULTIMED_MEDIAGROUPS")] HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_MOBILEACTNS")]
        ExchangeObject GetMultimediaAction([HiXClassId(ClassId = "MULTIMED_MOBILEACTNS")] HiXObjectReference multimediaActionId, ServiceViewOptions options);

        /// <summary>
        /// The reference and the result share one class id, so this fetch takes the standard
        /// document's own reference, unlike the lookup that follows.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_OTAPDATA")]
        ExchangeObject GetMultimediaStandardDocument([HiXClassId(ClassId = "MULTIMED_OTAPDATA")] HiXObjectReference multimediaOtapDataId, ServiceViewOptions options);

        /// <summary>
        /// accessionId is tagged with a different class id from the returned object, so callers
        /// pass a reference of that other class rather than a standard-document reference.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId(ClassId = "MULTIMED_OTAPDATA")]
        ExchangeObject GetMultimediaStandardDocumentByAccession([HiXClassId(ClassId = "NUT_DISH")] HiXObjectReference accessionId, ServiceViewOptions options);
    }
}
