/*
 * Declares the asynchronous service contract for editing prescription drafts, published under the
 * name IPrescriptionDraftService. Most operations take a reference to a draft of class
 * MEDICAT_RECDEELDRFT, change one of its values and return the draft as an ExchangeObject tagged
 * with that same class id. A draft is obtained from a template, or from an existing prescription
 * of class MEDICAT_RECDEEL through the edit or correct operations. The three Get operations return
 * collections whose items carry the class ids that the matching Alter operations accept, so a
 * client can look up candidate values for a draft and pass one back. Every operation sets the
 * patient requirement to Ignore, and each method returns a Task.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// The explicit Name keeps the published contract name without the Async suffix, and each
    /// operation below also sets its name without the suffix; changing any of these names changes
    /// the wire contract that clients bind to.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IPrescriptionDraftService")]
    public interface IPrescriptionDraftServiceAsync
    {
        /// <summary>
        /// The start date and start time are set through separate operations, and each one takes a
        /// full DateTime.
        /// </summary>
        [OperationContract(Name = "AlterStartDate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterStartDateAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime startDate, ServiceViewOptions options);

        [OperationContract(Name = "AlterStartTime")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterStartTimeAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime startTime, ServiceViewOptions options);

        /// <summary>
        /// Like the start pair, the stop date and stop time each have their own operation that
        /// takes a full DateTime.
        /// </summary>
        [OperationContract(Name = "AlterStopDate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterStopDateAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime stopDate, ServiceViewOptions options);

        [OperationContract(Name = "AlterStopTime")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterStopTimeAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime stopTime, ServiceViewOptions options);

        /// <summary>
        /// This operation sets a single boolean flag on the draft.
        /// </summary>
        [OperationContract(Name = "AlterAsNeeded")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterAsNeededAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, bool asNeeded, ServiceViewOptions options);

        /// <summary>
        /// The frequency is given as a numeric amount together with a reference to a unit of class
        /// MEDICAT_EENHEID, so a value such as 3 is only meaningful together with its unit.
        /// </summary>
        [OperationContract(Name = "AlterFrequency")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterFrequencyAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, double amount, [HiXClassId(ClassId = "MEDICAT_EENHEID")] HiXObjectReference unit, ServiceViewOptions options);

        /// <summary>
        /// This operation has the same parameters as AlterParameterDosageAmount below, so the two
        /// can be told apart only by their operation names.
        /// </summary>
        [OperationContract(Name = "AlterDosageAmount")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterDosageAmountAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, double dosageAmount, ServiceViewOptions options);

        /// <summary>
        /// The note is passed as plain text with no class id attached.
        /// </summary>
        [OperationContract(Name = "AlterNote")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterNoteAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, string note, ServiceViewOptions options);

        [OperationContract(Name = "AlterParameterDosageAmount")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterParameterDosageAmountAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, double dosageAmount, ServiceViewOptions options);

        /// <summary>
        /// The handling text is tied to one warning on the draft, which is identified by a second
        /// reference of class MEDICAT_WAARSMODRFT.
        /// </summary>
        [OperationContract(Name = "SetWarningHandlingText")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> SetWarningHandlingTextAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "MEDICAT_WAARSMODRFT")] HiXObjectReference warningDraft, string handlingText, ServiceViewOptions options);

        /// <summary>
        /// The ZINDEX_132 class id matches the items returned by
        /// GetSupplementalProductIndicationsForPrescriptionDraft, so a reference taken from that
        /// list can be passed here.
        /// </summary>
        [OperationContract(Name = "AlterSupplementalProductIndication")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterSupplementalProductIndicationAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "ZINDEX_132")] HiXObjectReference supplementalProductIndication, ServiceViewOptions options);

        /// <summary>
        /// The custom indication is passed as plain text, unlike the supplemental product
        /// indication above, which is a reference.
        /// </summary>
        [OperationContract(Name = "AlterExpensiveMedicineCustomIndication")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterExpensiveMedicineCustomIndicationAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, string expensiveMedicineCustomIndication, ServiceViewOptions options);

        /// <summary>
        /// The EPISODE_DBCPER class id matches the items returned by GetDbcsForPrescriptionDraft.
        /// </summary>
        [OperationContract(Name = "AlterDbc")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterDbcAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "EPISODE_DBCPER")] HiXObjectReference dbc, ServiceViewOptions options);

        /// <summary>
        /// The only input is a template of class MEDICAT_SJABLOON, and the result is tagged as a
        /// draft.
        /// </summary>
        [OperationContract(Name = "AddPrescriptionDraftFromTemplate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AddPrescriptionDraftFromTemplateAsync([HiXClassId("MEDICAT_SJABLOON")] HiXObjectReference template, ServiceViewOptions options);

        /// <summary>
        /// This operation takes the draft and, according to its return attribute, returns an object
        /// of the draft class.
        /// </summary>
        [OperationContract(Name = "AddPrescriptionFromPrescriptionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AddPrescriptionFromPrescriptionDraftAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceViewOptions options);

        /// <summary>
        /// Lookups take ServiceQueryOptions rather than ServiceViewOptions and return an
        /// ExchangeCollection of candidate values for the given draft.
        /// </summary>
        [OperationContract(Name = "GetSupplementalProductIndicationsForPrescriptionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId("ZINDEX_132")]
        Task<ExchangeCollection> GetSupplementalProductIndicationsForPrescriptionDraftAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceQueryOptions options);

        [OperationContract(Name = "GetDbcsForPrescriptionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId("EPISODE_DBCPER")]
        Task<ExchangeCollection> GetDbcsForPrescriptionDraftAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceQueryOptions options);

        /// <summary>
        /// This operation takes a prescription of class MEDICAT_RECDEEL, not a draft, and returns a
        /// draft; CorrectPrescription below has the same signature.
        /// </summary>
        [OperationContract(Name = "EditPrescription")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId("MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> EditPrescriptionAsync([HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options);

        [OperationContract(Name = "CorrectPrescription")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId("MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> CorrectPrescriptionAsync([HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options);

        /// <summary>
        /// The items are of class CSZISLIB_ARTS, the same class that AlterRequestingPhysician
        /// accepts for its requestingPhysician argument.
        /// </summary>
        [OperationContract(Name = "GetPhysiciansForPrescriptionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        Task<ExchangeCollection> GetPhysiciansForPrescriptionDraftAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceQueryOptions options);

        [OperationContract(Name = "AlterRequestingPhysician")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterRequestingPhysicianAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "CSZISLIB_ARTS")] HiXObjectReference requestingPhysician, ServiceViewOptions options);

        /// <summary>
        /// The value is addressed by two references, the draft and a prescribe action of class
        /// MEDICAT_PRSACTDRFT, and it is passed as an ElementValue rather than as a typed
        /// parameter.
        /// </summary>
        [OperationContract(Name = "AlterPrescribeActionValue")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        Task<ExchangeObject> AlterPrescribeActionValueAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "MEDICAT_PRSACTDRFT")] HiXObjectReference prescribeAction, ElementValue elementValue, ServiceViewOptions options);
    }
}
