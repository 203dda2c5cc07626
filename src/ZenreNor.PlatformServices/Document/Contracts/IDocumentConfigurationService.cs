/*
 * Declares the synchronous contract for reading document configuration. It covers document
 * categories and document statuses, each available as a queried collection or as a single object
 * fetched by reference. All four operations accept any security level. Their return values and
 * reference parameters are tagged with class ids from DocumentContractConstants.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Document.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDocumentConfigurationService
    {
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.DocumentCategory.ClassId)]
        ExchangeCollection GetDocumentCategories(ServiceQueryOptions options);

        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.DocumentCategory.ClassId)]
        ExchangeObject GetDocumentCategory([HiXClassId(DocumentContractConstants.DocumentCategory.ClassId)] HiXObjectReference category, ServiceViewOptions options);
        
        /// <summary>
        /// Document statuses are typed with the OrderStatus class id. Unlike GetDocumentCategory,
        /// GetDocumentStatus is not marked with ClientRegistryRegisterGetMethod.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.OrderStatus.ClassId)]
        ExchangeCollection GetDocumentStatuses(ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.OrderStatus.ClassId)]
        ExchangeObject GetDocumentStatus([HiXClassId(DocumentContractConstants.OrderStatus.ClassId)] HiXObjectReference id, ServiceViewOptions options);
    }
}
