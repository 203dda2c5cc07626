namespace ZenreNor.PlatformServices.Medication.Contracts
{
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Contains the service functionality for AdministerActionDraft, which represents an <see cref="AdministerAction" /> that's being worked on by the user.
    /// </summary>
    /// <seealso cref="AdministerActionDraft" />
    /// <seealso cref="AdministerAction" />
    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS, Name = "IAdministerActionDraftService")]
    public interface IAdministerActionDraftServiceAsync
    {
        /// <summary>
        /// Retrieves an <see cref="AdministerActionDraft" /> based on its unique <see cref="WithId" />.
        /// </summary>
        /// <param name="administerActionDraft">The <see cref="AdministerActionDraft" /> id.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "GetAdministerActionDraftById")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> GetAdministerActionDraftByIdAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a scan event
        /// based on a certain <see cref="DosageOnTime" />. Contrary to the <see cref="IPrescriptionService.ScanPrescription"/> call,
        /// this operation does not check whether the scanned id has already been used to administer.
        /// It assumes that was checked already, the user was warned and wishes to override it.
        /// 
        /// Prepares the model for a Start .
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="batchNumber">The scanned batch number. Must not have been administered for the same prescribed dosage yet. Must also be provided upon administration.</param>
        /// <param name="barcodeParseResultDescription">The administer based on scan, or null.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareScannedStartAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareScannedStartAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            string batchNumber,
            string barcodeParseResultDescription,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareStartAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareStartAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareRepeatAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareRepeatAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareStopAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareStopAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPreparePauseAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPreparePauseAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareResumeAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareResumeAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareRateAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareRateAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="dosageOnTimeId">The id of the dosage on time that the prescribed dosage applies to.</param>
        /// <param name="actionModel">Nullable id of the administer action based on which to draft the action administration.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "AddAndPrepareBolusAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAndPrepareBolusAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            [HiXClassId(ClassId = "MEDICAT_DOSISOPTIJD")] [HiXParameter(true)] HiXObjectReference dosageOnTimeId,
            [HiXClassId(ClassId = "MEDICAT_INFPRSACT")] [HiXClassId(ClassId = "MEDICAT_INFADMACT")] [HiXParameter(true)] HiXObjectReference actionModel,
            ServiceViewOptions options);

        /// <summary>
        /// Starts the process of creating a new <see cref="AdministerActionDraft" /> from a
        /// <see cref="Prescription" /> based on a certain <see cref="DosageOnTime" />. In contrast to other "add" and "prepare"
        /// operations, this one does not add a new administration. Rather it will 
        /// retrieve the series of administrations for the <see cref="Prescription" />
        /// taking into account the requested <see cref="DosageOnTime" />.
        /// </summary>
        /// <param name="administerAction">The administer action (see the model: this action may represent a series of actions).</param>
        /// <param name="prescription">The id of the prescribed dosage that we are using as the base for the drug and the dosage details.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Read" /></recommendedview>
        /// <returns>The <see cref="AdministerActionDraft" />.</returns>
        [OperationContract(Name = "GetAndPrepareCorrectAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> GetAndPrepareCorrectAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_INFADMACT")] HiXObjectReference administerAction,
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription,
            ServiceViewOptions options);

        /// <summary>
        /// Takes the specified update-value and updates the corresponding administer action draft
        /// with the value detailed in the update object in the way specified by the update object.
        /// </summary>
        /// <param name="administerActionDraft">Administer action draft to be updated.</param>
        /// <param name="value">The update-value to apply to the <paramref name="administerActionDraft"/>.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The updated administer action draft, with some settings altered by the nurse.</returns>
        [OperationContract(Name = "UpdateAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> UpdateAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            ElementValue value,
            ServiceViewOptions options);

        /// <summary>
        /// Execute rules and allow for extended model refinement.
        /// </summary>
        /// <param name="administerActionDraft">The administer action draft.</param>
        /// <param name="batchNumber">The batch number associated with the administration - for validation purposes.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The optionally updated administer action with status indicator.</returns>
        [OperationContract(Name = "ValidateAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObjectWithStatus<PostStatus>> ValidateAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            string batchNumber,
            ServiceViewOptions options);

        /// <summary>
        /// Approves and finalizes the administration based on the administer draft.
        /// </summary>
        /// <param name="administerActionDraft">The administer action draft.</param>
        /// <param name="batchNumber">The batch number associated with the administration - for validation purposes.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The optionally updated administer action with status indicator.</returns>
        [OperationContract(Name = "ApproveAndFinalizeAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_INFADMACT")]
        Task<ExchangeObjectWithStatus<PostStatus>> ApproveAndFinalizeAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            string batchNumber,
            ServiceViewOptions options);

        /// <summary>
        /// Administrates and finalizes the administration based on the administer draft.
        /// </summary>
        /// <param name="administerActionDraft">The administer action draft.</param>
        /// <param name="batchNumber">The batch number associated with the administration - for validation purposes.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The optionally updated administer action with status indicator.</returns>
        [OperationContract(Name = "AdministerAndFinalizeAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_INFADMACT")]
        Task<ExchangeObjectWithStatus<PostStatus>> AdministerAndFinalizeAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            string batchNumber,
            ServiceViewOptions options);

        /// <summary>
        /// Approves the administer action draft.
        /// </summary>
        /// <param name="administerActionDraft">The administer action draft.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The optionally updated administer action draft with status indicator.</returns>
        [OperationContract(Name = "ApproveAdministerActionDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> ApproveAdministerActionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            ServiceViewOptions options);

        /// <summary>
        /// Adds an administration note.
        /// </summary>
        /// <param name="administerActionDraft">The administer action draft.</param>
        /// <param name="note">The note that is being saved.</param>
        /// <param name="options">The <see cref="ServiceViewOptions" />.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The saved administration note.</returns>
        [OperationContract(Name = "AddAdministrationNote")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")]
        Task<ExchangeObject> AddAdministrationNoteAsync(
            [HiXClassId(ClassId = "MEDICAT_ADMACTDRFT")] HiXObjectReference administerActionDraft,
            string note,
            ServiceViewOptions options);
    }
}
