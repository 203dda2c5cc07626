/*
 * Declares patient-scoped document operations. One adds a document from a byte array under a
 * referenced configuration, and three return document collections shaped by ServiceQueryOptions.
 * Every operation is marked HiXPatientRequired with Required, and every result is tagged with the
 * same document class id.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IMultimediaDocumentService
    {
        /// <summary>
        /// config is tagged with the class id that GetMultimediaConfiguration returns, so it takes
        /// a reference of that configuration class. data is passed as one whole byte array.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        ExchangeObject AddDocumentForPatient([HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference config, byte[] data, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        ExchangeCollection GetFilteredStudyDocumentsForPatient(ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        ExchangeCollection GetPatientPortalDocuments(ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        ExchangeCollection GetHealthcareWorkerPortalDocuments(ServiceQueryOptions options);
    }
}
