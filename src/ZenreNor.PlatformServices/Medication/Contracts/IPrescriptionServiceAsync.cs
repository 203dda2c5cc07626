namespace ZenreNor.PlatformServices.Medication.Contracts
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

	/// <summary>
	/// Medication Service
	/// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IPrescriptionService")]
    public interface IPrescriptionServiceAsync
    {
         /// <summary>
		/// Retrieve a list of active prescriptions for a patient
        /// </summary>
        /// <param name="options">Customize how the data will be retrieved</param>
        /// <returns>
        /// MEDICAT_RECDEEL
        /// </returns>
        [OperationContract(Name = "GetActivePrescriptions")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> GetActivePrescriptionsAsync(ServiceQueryOptions options);
        /// <summary>
		/// Retrieve a list of planned prescriptions for a patient
        /// </summary>
        /// <param name="options">Customize how the data will be retrieved</param>
        /// <returns>
        /// MEDICAT_RECDEEL
        /// </returns>
        [OperationContract(Name = "GetPlannedPrescriptions")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> GetPlannedPrescriptionsAsync(ServiceQueryOptions options);
        /// <summary>
		/// Retrieve a list of active and planned prescriptions for a patient
        /// </summary>
        /// <param name="options">Customize how the data will be retrieved</param>
        /// <returns>
        /// MEDICAT_RECDEEL
        /// </returns>
        [OperationContract(Name = "GetActiveAndPlannedPrescriptions")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> GetActiveAndPlannedPrescriptionsAsync(ServiceQueryOptions options);
        /// <summary>
		/// Retrieve a list of stopped and completed prescriptions for a patient
        /// </summary>
        /// <param name="options">Customize how the data will be retrieved</param>
        /// <returns>
        /// MEDICAT_RECDEEL
        /// </returns>
        [OperationContract(Name = "GetStoppedAndCompletedPrescriptions")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> GetStoppedAndCompletedPrescriptionsAsync(ServiceQueryOptions options);
        /// <summary>
		/// Retrieve the details of a prescription
        /// </summary>
        /// <param name="prescription">Resource Id of MEDICAT_RECDEEL</param>
        /// <param name="options">Customize how the data will be retrieved</param>
        /// <returns>
        /// Medication
        /// </returns>
        [OperationContract(Name = "GetPrescription")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        Task<ExchangeObject> GetPrescriptionAsync([HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options);
        /// <summary>
		/// Create a new prescription for a patient based on a prescription template
        /// </summary>
        /// <param name="prescriptionTemplate">Resource Id of MEDICAT_SJABLOON. The prescription template to use.  Must be in Hix an active &gt; 0 DRO protocol template for patient in HiX context.</param>
        /// <param name="options">Customize how the data will be returned</param>
        /// <returns>
        /// Medication
        /// </returns>
        [OperationContract(Name = "CreatePrescriptionFromTemplate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        Task<ExchangeObject> CreatePrescriptionFromTemplateAsync([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceViewOptions options);
        /// <summary>
		/// Create a new prescription for a patient based on a prescription template, supplemental product indication, and dbc. Additionally, note down the displayed warnings that were handled.
        /// </summary>
        /// <param name="prescriptionTemplate">Resource Id of MEDICAT_SJABLOON. The prescription template to use.  Must be in Hix an active &gt; 0 DRO protocol template for patient in HiX context.</param>
        /// <param name="warningHandlingTexts">Contains warnings and the texts used to handle them.</param>
        /// <param name="supplementalProductIndication">Resource Id of ZINDEX_132 - Required if the template has supplemental product indicators (see metadata). Use getTemplatesWithSupplementalProductIndications or getSupplementalProductIndicationsForPrescription to obtain this. The supplemental product indication that is connected to the product of the prescription.</param>
        /// <param name="expensiveMedicineCustomIndication">(optional) Custom indication for expensive medicine, will only be used if need_median_identification is true in metadata.</param>
        /// <param name="dbc">(optional) Reference of EPISODE_DBCPER The GVS DBC that will be used to register the prescription.
		/// Cannot use pseudonym Link ID\'s.
		/// </param>
        /// <param name="options">Customize how the data will be returned</param>
        /// <returns>
        /// Medication
        /// </returns>
        [OperationContract(Name = "AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        Task<ExchangeObject> AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcAsync([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, Dictionary<string, string> warningHandlingTexts, [HiXClassId(ClassId = "ZINDEX_132")] HiXObjectReference supplementalProductIndication, [HiXParameter(AllowNull = true)] string expensiveMedicineCustomIndication, [HiXClassId(ClassId = "EPISODE_DBCPER")] HiXObjectReference dbc, ServiceViewOptions options);
        /// <summary>
		/// Retrieve the supplemental product indications for a prescription template
        /// </summary>
        /// <param name="prescriptionTemplate">Resource Id of MEDICAT_SJABLOON. The prescription template of which to return the supplemental product indications. Must be in Hix an active &gt; 0 DRO protocol template for patient in HiX context.</param>
        /// <param name="options">Customize how the data will be returned</param>
        /// <returns>
        /// ZINDEX_132
        /// </returns>
        [OperationContract(Name = "GetSupplementalProductIndicationsForPrescription")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId("ZINDEX_132")]
        Task<ExchangeCollection> GetSupplementalProductIndicationsForPrescriptionAsync([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceQueryOptions options);
        /// <summary>
		/// Retrieve the GVS DBCs in a patient\'s context which a prescription based on the supplied prescription template will be registered on. 
        /// </summary>
        /// <param name="prescriptionTemplate">Resource Id of MEDICAT_SJABLOON. Prescription template for which to retrieve associated DBCs. Must be in Hix an active &gt; 0 DRO protocol template for patient in HiX context.</param>
        /// <param name="options">Customize how the data will be returned</param>
        /// <returns>
        /// EPISODE_DBCPER
        /// </returns>
        [OperationContract(Name = "GetDbcsForPrescription")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DefaultPatient)]
        [return: HiXClassId("EPISODE_DBCPER")]
        Task<ExchangeCollection> GetDbcsForPrescriptionAsync([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceQueryOptions options);
    }

}
