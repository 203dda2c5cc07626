/*
 * Declares a remote service contract for building and editing prescription drafts. Each Alter or
 * Set operation takes a reference to a draft tagged MEDICAT_RECDEELDRFT, changes one aspect of it,
 * and returns the draft as an ExchangeObject shaped by ServiceViewOptions. The Get operations
 * return ExchangeCollection lists under ServiceQueryOptions, and their return class ids match the
 * parameters of AlterSupplementalProductIndication, AlterDbc and AlterRequestingPhysician, so a
 * client can offer those results as choices. Drafts come from a MEDICAT_SJABLOON template or from
 * an existing MEDICAT_RECDEEL prescription. A draft is turned back into a prescription with
 * AddPrescriptionFromPrescriptionDraft.
 */
using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// Every operation below has HiXPatientRequired set to No, so none of them declares a need for
    /// patient context. The HiXClassId attributes give the expected class of each reference
    /// parameter and of each result.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPrescriptionDraftService
    {
        /// <summary>
        /// AlterStartDate, AlterStartTime, AlterStopDate and AlterStopTime each take a full
        /// DateTime. The contract gives the same type for date and time changes, so only the
        /// operation name shows which one is meant.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterStartDate(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            DateTime startDate,
            ServiceViewOptions options);

        /// <summary>
        /// The result has the same class as the input draft, so a caller can read the updated draft
        /// from the return value.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterStartTime(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            DateTime startTime,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterStopDate(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            DateTime stopDate,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterStopTime(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            DateTime stopTime,
            ServiceViewOptions options);

        /// <summary>
        /// A plain bool is passed, so the flag can be set or cleared with the same call.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterAsNeeded(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            bool asNeeded,
            ServiceViewOptions options);

        /// <summary>
        /// The frequency is a double amount together with a reference to a MEDICAT_EENHEID unit.
        /// The number is only meaningful with its unit, so both are sent in one call.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterFrequency(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            double amount,
            [HiXClassId(ClassId = "MEDICAT_EENHEID")]HiXObjectReference unit,
            ServiceViewOptions options);

        /// <summary>
        /// AlterDosageAmount and AlterParameterDosageAmount have identical signatures. A caller
        /// must choose by name, because both take a double and return the draft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterDosageAmount(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            double dosageAmount,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterNote(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            string note,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterParameterDosageAmount(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            double dosageAmount,
            ServiceViewOptions options);

        /// <summary>
        /// The warning is identified by its own MEDICAT_WAARSMODRFT reference, which is passed
        /// alongside the draft it belongs to. The handling text is attached to that warning, not to
        /// the draft as a whole.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject SetWarningHandlingText(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_WAARSMODRFT")]HiXObjectReference warningDraft,
            string handlingText,
            ServiceViewOptions options);
        
        /// <summary>
        /// The indication reference uses the same class id as the items returned by
        /// GetSupplementalProductIndicationsForPrescriptionDraft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterSupplementalProductIndication(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            [HiXClassId(ClassId = "ZINDEX_132")]HiXObjectReference supplementalProductIndication,
            ServiceViewOptions options);
        
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterExpensiveMedicineCustomIndication(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            string expensiveMedicineCustomIndication,
            ServiceViewOptions options);

        /// <summary>
        /// The dbc parameter is tagged EPISODE_DBCPER, the same class that
        /// GetDbcsForPrescriptionDraft returns.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterDbc(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            [HiXClassId(ClassId = "EPISODE_DBCPER")]HiXObjectReference dbc, 
            ServiceViewOptions options);

        /// <summary>
        /// This is the only operation that starts from a template reference instead of a draft. It
        /// uses the positional HiXClassId("...") form, which carries the same class id as the named
        /// ClassId form.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AddPrescriptionDraftFromTemplate(
            [HiXClassId("MEDICAT_SJABLOON")]HiXObjectReference template,
            ServiceViewOptions options);

        /// <summary>
        /// Takes a draft reference and returns an object tagged MEDICAT_RECDEELDRFT.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AddPrescriptionFromPrescriptionDraft(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            ServiceViewOptions options);

        /// <summary>
        /// These list operations take ServiceQueryOptions, not ServiceViewOptions, and return
        /// collections that are tied to one draft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId("ZINDEX_132")]
        ExchangeCollection GetSupplementalProductIndicationsForPrescriptionDraft(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription,
            ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId("EPISODE_DBCPER")]
        ExchangeCollection GetDbcsForPrescriptionDraft(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription,
            ServiceQueryOptions options);

        /// <summary>
        /// EditPrescription and CorrectPrescription both take a MEDICAT_RECDEEL prescription and
        /// return a MEDICAT_RECDEELDRFT draft. They are the way into draft editing from an existing
        /// prescription.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId("MEDICAT_RECDEELDRFT")]
        ExchangeObject EditPrescription(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")]HiXObjectReference prescription,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId("MEDICAT_RECDEELDRFT")]
        ExchangeObject CorrectPrescription(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")]HiXObjectReference prescription,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysiciansForPrescriptionDraft(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription,
            ServiceQueryOptions options);

        /// <summary>
        /// The physician reference is tagged CSZISLIB_ARTS, which matches the items returned by
        /// GetPhysiciansForPrescriptionDraft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterRequestingPhysician(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            [HiXClassId(ClassId = "CSZISLIB_ARTS")]HiXObjectReference requestingPhysician,
            ServiceViewOptions options);

        /// <summary>
        /// The prescribe action is named by a MEDICAT_PRSACTDRFT reference within the draft. Its
        /// new content is passed as a generic ElementValue, not as a typed parameter.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]
        ExchangeObject AlterPrescribeActionValue(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")]HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_PRSACTDRFT")]HiXObjectReference prescribeAction,
            ElementValue elementValue, 
            ServiceViewOptions options);
    }
}
