/*
 * Declares the prescription operations of a medication service in two forms: a blocking contract
 * and a task-returning one that reuses its contract and operation names. Results come back as
 * ExchangeObject or ExchangeCollection tagged with HiXClassId values, and the ids passed in carry
 * the same tags, so the operations chain together. Listing calls yield MEDICAT_RECDEEL,
 * MEDICAT_DATUMDEF, MEDICAT_BELEIDLINK and MEDICAT_SJABLOON references, and the pause, stop,
 * delete and add-from-template calls accept them. Stopping by policy needs two lookups first: the
 * stop date definitions for a prescription type, then the links of the chosen definition.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// Operations that return one object take ServiceViewOptions, and those that return a
    /// collection take ServiceQueryOptions. GetStandardDispatchTexts is the one collection
    /// operation that takes ServiceViewOptions. Every operation except GetPrescriptionTemplates
    /// carries HiXPatientRequired.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMedicationService
    {
        /// <summary>
        /// Only the two type filters carry AllowNull = true, so they are the parameters a caller
        /// may leave null; the four state flags are plain bools. This operation sets
        /// PatientRequired = Required explicitly, while the others use the attribute without
        /// arguments.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        ExchangeCollection GetMedicationPrescriptions(
              bool includeActiveMedication
            , bool includePlannedMedication
            , bool includeStoppedMedication
            , bool includeFinishedMedication
            , [HiXParameter(AllowNull = true), HiXClassId("MEDICAT_VOORSCHRTP")]HiXCollectionReference prescriptionTypes
            , [HiXParameter(AllowNull = true), HiXClassId("MEDICAT_REGTYPE")]HiXCollectionReference registrationTypes
            , ServiceQueryOptions options
        );

        /// <summary>
        /// Takes an id of MEDICAT_RECDEEL, the class GetMedicationPrescriptions returns, and gives
        /// back a single object shaped by view options instead of query options.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        ExchangeObject GetMedicationPrescription(
              [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference medicationId
            , ServiceViewOptions options
        );

		/// <summary>
		/// Works on a batch: both the input ids and the result are MEDICAT_RECDEEL collections, so
		/// several prescriptions can be passed in one call.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_RECDEEL")]
		ExchangeCollection TogglePausePrescriptions(
			  [HiXClassId("MEDICAT_RECDEEL")]HiXCollectionReference prescriptionIds
			, ServiceQueryOptions options
		);

		/// <summary>
		/// stopDateTime is given directly by the caller, stopReasonUsageId takes a
		/// MEDICAT_STOPRESUSE reference and stopMotivation is free text.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_RECDEEL")]
		ExchangeCollection StopPrescriptionsWithDate(
			  [HiXClassId("MEDICAT_RECDEEL")]HiXCollectionReference prescriptionIds
			, string stopMotivation
			, [HiXClassId("MEDICAT_STOPRESUSE")]HiXObjectReference stopReasonUsageId
			, DateTime stopDateTime
			, ServiceQueryOptions options
		);

		/// <summary>
		/// In place of stopDateTime it takes a MEDICAT_DATUMDEF id as listed by
		/// GetStopDateDefinitions. It also takes a MEDICAT_BELEIDLINK id as listed by
		/// GetStopDateDefinitionLinks for that definition.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_RECDEEL")]
		ExchangeCollection StopPrescriptionsWithPolicy(
			  [HiXClassId("MEDICAT_RECDEEL")]HiXCollectionReference prescriptionIds
			, string stopMotivation
			, [HiXClassId("MEDICAT_STOPRESUSE")]HiXObjectReference stopReasonUsageId
			, [HiXClassId("MEDICAT_DATUMDEF")]HiXObjectReference dateDefinitionId
            , [HiXClassId("MEDICAT_BELEIDLINK")]HiXObjectReference dateDefinitionLinkId
			, ServiceQueryOptions options
		);

		/// <summary>
		/// Takes a MEDICAT_VOORSCHRTP id, the same class as the prescriptionTypes filter of
		/// GetMedicationPrescriptions. The returned definition ids feed GetStopDateDefinitionLinks
		/// and StopPrescriptionsWithPolicy.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_DATUMDEF")]
		ExchangeCollection GetStopDateDefinitions(
			  [HiXClassId("MEDICAT_VOORSCHRTP")]HiXObjectReference prescriptionTypeId
			, ServiceQueryOptions options
		);

		/// <summary>
		/// A definition id goes in and MEDICAT_BELEIDLINK records come out; one of those ids
		/// becomes dateDefinitionLinkId of StopPrescriptionsWithPolicy.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_BELEIDLINK")]
		ExchangeCollection GetStopDateDefinitionLinks(
			  [HiXClassId("MEDICAT_DATUMDEF")]HiXObjectReference dateDefinitionId
			, ServiceQueryOptions options
		);

		/// <summary>
		/// The only operation here without HiXPatientRequired; it is driven by searchText and query
		/// options alone.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("MEDICAT_SJABLOON")]
		ExchangeCollection GetPrescriptionTemplates(
			string searchText, 
			ServiceQueryOptions options
		);

		/// <summary>
		/// Has no search input, unlike GetPrescriptionTemplates, but returns the same template
		/// class, so its ids fit AddPrescriptionFromTemplate.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_SJABLOON")]
		ExchangeCollection GetPrescriptionTemplateSuggestions(
			ServiceQueryOptions options
		);

        /// <summary>
        /// Turns one MEDICAT_SJABLOON template id into a single MEDICAT_RECDEEL object.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        ExchangeObject AddPrescriptionFromTemplate(
              [HiXClassId("MEDICAT_SJABLOON")]HiXObjectReference prescriptionTemplateId
            , ServiceViewOptions options
        );
        
		/// <summary>
		/// Same input and result as AddPrescriptionFromTemplate, plus a string-to-string map of
		/// warnings that carries no class id.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_RECDEEL")]
		ExchangeObject AddPrescriptionFromTemplateWithWarnings(
			  [HiXClassId("MEDICAT_SJABLOON")]HiXObjectReference prescriptionTemplateId
			, Dictionary<string, string> prescriptionWarnings
			, ServiceViewOptions options
		);

        /// <summary>
        /// Both input and result are MEDICAT_RECDEEL, so the returned object is of the same class
        /// as the prescription passed in.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        ExchangeObject RequestRepeatRecipe(
            [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescriptionId
            , ServiceViewOptions options
        );

        /// <summary>
        /// Returns a bool and takes no options, so no return class id is set.
        /// </summary>
        [OperationContract]
		[HiXPatientRequired]
		bool DeletePrescription(
			[HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescriptionId
		);

		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_STAFHTXT")]
		ExchangeCollection GetStandardDispatchTexts(
			ServiceViewOptions options
		);

        /// <summary>
        /// Returns a plain string instead of an exchange type, and takes no options.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        string GetGipOnlineUrl(
            [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescriptionId
        );
    }

    /// <summary>
    /// Task-returning twin of IMedicationService. Name on ServiceContract and on each
    /// OperationContract is set to the blocking names, and the attributes, class ids and parameters
    /// are repeated one for one. A change to either interface has to be copied to the other.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMedicationService")]
    public interface IMedicationServiceAsync
    {
        /// <summary>
        /// Each Name string equals the blocking method name without the Async suffix, so renaming
        /// an operation means updating it here too.
        /// </summary>
        [OperationContract(Name = "GetMedicationPrescriptions")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> GetMedicationPrescriptionsAsync(
              bool includeActiveMedication
            , bool includePlannedMedication
            , bool includeStoppedMedication
            , bool includeFinishedMedication
            , [HiXParameter(AllowNull = true), HiXClassId("MEDICAT_VOORSCHRTP")]HiXCollectionReference prescriptionTypes
            , [HiXParameter(AllowNull = true), HiXClassId("MEDICAT_REGTYPE")]HiXCollectionReference registrationTypes
            , ServiceQueryOptions options
        );

        [OperationContract(Name = "GetMedicationPrescription")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeObject> GetMedicationPrescriptionAsync(
              [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference medicationId
            , ServiceViewOptions options
        );

        [OperationContract(Name = "TogglePausePrescriptions")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> TogglePausePrescriptionsAsync(
              [HiXClassId("MEDICAT_RECDEEL")]HiXCollectionReference prescriptionIds
            , ServiceQueryOptions options
        );

        [OperationContract(Name = "StopPrescriptionsWithDate")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> StopPrescriptionsWithDateAsync(
              [HiXClassId("MEDICAT_RECDEEL")]HiXCollectionReference prescriptionIds
            , string stopMotivation
            , [HiXClassId("MEDICAT_STOPRESUSE")]HiXObjectReference stopReasonUsageId
            , DateTime stopDateTime
            , ServiceQueryOptions options
        );

        [OperationContract(Name = "StopPrescriptionsWithPolicy")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeCollection> StopPrescriptionsWithPolicyAsync(
              [HiXClassId("MEDICAT_RECDEEL")]HiXCollectionReference prescriptionIds
            , string stopMotivation
            , [HiXClassId("MEDICAT_STOPRESUSE")]HiXObjectReference stopReasonUsageId
            , [HiXClassId("MEDICAT_DATUMDEF")]HiXObjectReference dateDefinitionId
            , [HiXClassId("MEDICAT_BELEIDLINK")]HiXObjectReference dateDefinitionLinkId
            , ServiceQueryOptions options
        );

        [OperationContract(Name = "GetStopDateDefinitions")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DATUMDEF")]
        Task<ExchangeCollection> GetStopDateDefinitionsAsync(
              [HiXClassId("MEDICAT_VOORSCHRTP")]HiXObjectReference prescriptionTypeId
            , ServiceQueryOptions options
        );

        [OperationContract(Name = "GetStopDateDefinitionLinks")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_BELEIDLINK")]
        Task<ExchangeCollection> GetStopDateDefinitionLinksAsync(
              [HiXClassId("MEDICAT_DATUMDEF")]HiXObjectReference dateDefinitionId
            , ServiceQueryOptions options
        );

        [OperationContract(Name = "GetPrescriptionTemplates")]
        [return: HiXClassId("MEDICAT_SJABLOON")]
        Task<ExchangeCollection> GetPrescriptionTemplatesAsync(
            string searchText,
            ServiceQueryOptions options
        );

        [OperationContract(Name = "GetPrescriptionTemplateSuggestions")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_SJABLOON")]
        Task<ExchangeCollection> GetPrescriptionTemplateSuggestionsAsync(
            ServiceQueryOptions options
        );

        [OperationContract(Name="AddPrescriptionFromTemplate")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_RECDEEL")]
        Task<ExchangeObject> AddPrescriptionFromTemplateAsync(
              [HiXClassId("MEDICAT_SJABLOON")]HiXObjectReference prescriptionTemplateId
            , ServiceViewOptions options
        );
        
		[OperationContract(Name = "AddPrescriptionFromTemplateWithWarnings")]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_RECDEEL")]
		Task<ExchangeObject> AddPrescriptionFromTemplateWithWarningsAsync(
			  [HiXClassId("MEDICAT_SJABLOON")]HiXObjectReference prescriptionTemplateId
			, Dictionary<string, string> prescriptionWarnings
			, ServiceViewOptions options
		);

        [OperationContract(Name = "RequestRepeatRecipe")]
		[HiXPatientRequired]
		[return: HiXClassId("MEDICAT_RECDEEL")]
		Task<ExchangeObject> RequestRepeatRecipeAsync(
            [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescriptionId
            , ServiceViewOptions options
        );

        [OperationContract(Name="DeletePrescription")]
        [HiXPatientRequired]
        Task<bool> DeletePrescriptionAsync(
            [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescriptionId
        );
        
        [OperationContract(Name="GetStandardDispatchTexts")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_STAFHTXT")]
        Task<ExchangeCollection> GetStandardDispatchTextsAsync(
            ServiceViewOptions options
        );

        [OperationContract(Name = "GetGipOnlineUrl")]
        [HiXPatientRequired]
        Task<string> GetGipOnlineUrlAsync(
            [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescriptionId
        );
    }
}
