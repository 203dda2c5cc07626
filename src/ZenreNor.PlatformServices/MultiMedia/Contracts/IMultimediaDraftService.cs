/*
 * Declares the service contract for multimedia drafts twice: once with synchronous operations and
 * once with task-based ones. The async interface reuses the sync contract's name and operation
 * names, so both describe the same service operations. The draft class id returned by
 * AddDraftDocumentWithPrivacy matches the class id on ConvertDraftToDocument's draft parameter. A
 * caller therefore adds a draft first and then passes that draft reference on for conversion. Both
 * operations require a patient.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IMultimediaDraftService
    {
        /// <summary>
        /// Stores the raw bytes as a draft under the given configuration and returns an exchange
        /// object tagged as a draft.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ClassId = "MULTIMED_MULTDRFT")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        ExchangeObject AddDraftDocumentWithPrivacy(
            [HiXClassId(ClassId = "MULTIMED_MULCONF")]
            HiXObjectReference configuration,
            byte[] data,
            ServiceViewOptions options);

        /// <summary>
        /// Turns an existing draft into a document, filing it by category under the given name;
        /// bodyPart and laterality carry an extra HiXParameter(true) marker that the other
        /// arguments lack.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        void ConvertDraftToDocument(
            [HiXClassId("MULTIMED_MULTDRFT")]
            HiXObjectReference draft,
            [HiXClassId(ClassId = "MULTIMED_MULCONF")]
            HiXObjectReference configuration,
            [HiXClassId(ClassId = "MULTIMED_MULTCATE")]
            HiXObjectReference category,
            [HiXClassId("MULTIMED_BODYPARTS")]
            [HiXParameter(true)]
            HiXObjectReference bodyPart,
            [HiXClassId("MULTIMED_LATERALITY")]
            [HiXParameter(true)]
            HiXObjectReference laterality,
            string documentName,
            bool isPrivacy);
    }

    /// <summary>
    /// Because the Name matches the synchronous interface, callers can await the same operations.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IMultimediaDraftService")]
    public interface IMultimediaDraftServiceAsync
    {
        /// <summary>
        /// The explicit operation Name drops the Async suffix so it lines up with the synchronous
        /// operation.
        /// </summary>
        [OperationContract(Name = "AddDraftDocumentWithPrivacy")]
        [return: HiXClassId(ClassId = "MULTIMED_MULTDRFT")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        Task<ExchangeObject> AddDraftDocumentWithPrivacyAsync(
            [HiXClassId(ClassId = "MULTIMED_MULCONF")]
            HiXObjectReference configuration,
            byte[] data,
            ServiceViewOptions options);

        /// <summary>
        /// Its parameters and attributes mirror the synchronous version exactly, keeping the two
        /// contracts interchangeable.
        /// </summary>
        [OperationContract(Name = "ConvertDraftToDocument")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        Task ConvertDraftToDocumentAsync(
            [HiXClassId("MULTIMED_MULTDRFT")]
            HiXObjectReference draft,
            [HiXClassId(ClassId = "MULTIMED_MULCONF")]
            HiXObjectReference configuration,
            [HiXClassId(ClassId = "MULTIMED_MULTCATE")]
            HiXObjectReference category,
            [HiXClassId("MULTIMED_BODYPARTS")]
            [HiXParameter(true)]
            HiXObjectReference bodyPart,
            [HiXClassId("MULTIMED_LATERALITY")]
            [HiXParameter(true)]
            HiXObjectReference laterality,
            string documentName,
            bool isPrivacy);
    }
}
