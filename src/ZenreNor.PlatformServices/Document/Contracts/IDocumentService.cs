/*
 * Declares the synchronous contract for reading documents and for forwarding one to a physician.
 * Every operation is marked HiXPatientRequired, and none of them names a RequiredSecurityLevel.
 * Documents travel as ExchangeObject or ExchangeCollection, tagged with the Document class id.
 */
using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Document.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDocumentService
    {
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId(DocumentContractConstants.Document.ClassId)]
        ExchangeCollection GetDocuments(DateTime startDate, ServiceQueryOptions options);

        [ClientRegistryRegisterGetMethod]
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId(ClassId = DocumentContractConstants.Document.ClassId)]
        ExchangeObject GetDocument([HiXClassId(ClassId = DocumentContractConstants.Document.ClassId)] HiXObjectReference objectId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        DateTime GetLastDocumentDateTimeForPatient();
        
        /// <summary>
        /// The physician parameter gives its class id as the literal "CSZISLIB_ARTS", which has no
        /// constant in DocumentContractConstants.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        void ForwardDocumentToPhysician([HiXClassId(ClassId = DocumentContractConstants.Document.ClassId)] HiXObjectReference document, [HiXClassId(ClassId = "CSZISLIB_ARTS")] HiXObjectReference physician);
        
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId(DocumentContractConstants.Document.ClassId)]
        ExchangeCollection GetAllDocuments(DateTime startDate, ServiceQueryOptions options);
    }
}
