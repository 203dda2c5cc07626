/*
 * Mirrors IDocumentService with task-returning methods under the same contract namespace. Name is
 * pinned to IDocumentService, and each OperationContract Name omits the Async suffix, so the
 * operations line up with the synchronous ones by name. Each method repeats the attributes of its
 * synchronous twin, including HiXPatientRequired on all five.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Document.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDocumentService")]
    public interface IDocumentServiceAsync
    {
        [HiXPatientRequired]
        [OperationContract(Name = "GetDocuments")]
        [return: HiXClassId(DocumentContractConstants.Document.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDocumentsAsync(System.DateTime startDate, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);

        [ClientRegistryRegisterGetMethod]
        [HiXPatientRequired]
        [OperationContract(Name = "GetDocument")]
        [return: HiXClassId(ClassId = DocumentContractConstants.Document.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetDocumentAsync([HiXClassId(ClassId = DocumentContractConstants.Document.ClassId)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

        /// <summary>
        /// Wraps the DateTime result of the synchronous method in a Task&lt;DateTime&gt;.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract(Name = "GetLastDocumentDateTimeForPatient")]
        System.Threading.Tasks.Task<System.DateTime> GetLastDocumentDateTimeForPatientAsync();
        
        /// <summary>
        /// The void synchronous operation maps to a plain Task here, which completes with no
        /// result. The physician class id is again the literal "CSZISLIB_ARTS".
        /// </summary>
        [HiXPatientRequired]
        [OperationContract(Name = "ForwardDocumentToPhysician")]
        System.Threading.Tasks.Task ForwardDocumentToPhysicianAsync([HiXClassId(ClassId = DocumentContractConstants.Document.ClassId)] HiXObjectReference document, [HiXClassId(ClassId = "CSZISLIB_ARTS")] HiXObjectReference physician);
        
        /// <summary>
        /// Has the same parameters and return class id as GetDocumentsAsync; only the operation
        /// name separates the two.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract(Name = "GetAllDocuments")]
        [return: HiXClassId(DocumentContractConstants.Document.ClassId)]
        System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetAllDocumentsAsync(System.DateTime startDate, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);
    }
}
