/*
 * Task-returning twin of the document contract. Its Name settings bind it to the same contract and
 * operation names as the synchronous interface, so both declare the same four operations. Each
 * method repeats the patient-required marker and class id tags of its synchronous counterpart.
 * These must stay identical for both interfaces to describe one contract.
 */
using ZenreNor.PlatformServices.Shared;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IMultimediaDocumentService")]
    public interface IMultimediaDocumentServiceAsync
    {
        /// <summary>
        /// The whole content arrives as one byte array in a single call, together with the
        /// configuration reference and view options. The returned object carries the document class
        /// id.
        /// </summary>
        [OperationContract(Name = "AddDocumentForPatient")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        Task<ExchangeObject> AddDocumentForPatientAsync([HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference config, byte[] data, ServiceViewOptions options);

        /// <summary>
        /// The three collection operations take only ServiceQueryOptions. They differ in operation
        /// name alone, and each still requires a patient.
        /// </summary>
        [OperationContract(Name = "GetFilteredStudyDocumentsForPatient")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetFilteredStudyDocumentsForPatientAsync(ServiceQueryOptions options);

        [OperationContract(Name = "GetPatientPortalDocuments")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetPatientPortalDocumentsAsync(ServiceQueryOptions options);

        [OperationContract(Name = "GetHealthcareWorkerPortalDocuments")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetHealthcareWorkerPortalDocumentsAsync(ServiceQueryOptions options);
    }
}
