/*
 * Mirrors IDocumentConfigurationService as a task-returning interface for callers that await the
 * same four operations. The contract namespace matches, Name is set to the synchronous interface
 * name, and each OperationContract Name drops the Async suffix. As a result, every operation is
 * declared under the same contract and operation names as its synchronous twin. Each attribute
 * here repeats the one on the synchronous method, so a change to either interface needs the same
 * change in the other to keep the two declarations alike.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Document.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDocumentConfigurationService")]
    public interface IDocumentConfigurationServiceAsync
    {
        [OperationContract(Name = "GetDocumentCategories")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.DocumentCategory.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDocumentCategoriesAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);

        /// <summary>
        /// As in the synchronous interface, only the category lookup carries
        /// ClientRegistryRegisterGetMethod.
        /// </summary>
        [OperationContract(Name = "GetDocumentCategory")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.DocumentCategory.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetDocumentCategoryAsync([HiXClassId(DocumentContractConstants.DocumentCategory.ClassId)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference category, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

        [OperationContract(Name = "GetDocumentStatuses")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.OrderStatus.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDocumentStatusesAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);

        /// <summary>
        /// Returns Task&lt;ExchangeObject&gt; where the synchronous method returns ExchangeObject
        /// directly. The parameter keeps the name id, so both declarations agree.
        /// </summary>
        [OperationContract(Name = "GetDocumentStatus")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Any)]
        [return: HiXClassId(DocumentContractConstants.OrderStatus.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetDocumentStatusAsync([HiXClassId(DocumentContractConstants.OrderStatus.ClassId)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference id, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
    }
}
