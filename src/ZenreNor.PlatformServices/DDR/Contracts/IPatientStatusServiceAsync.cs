/*
 * Declares the task-based twin of IPatientStatusService, with the same operations, parameters and
 * class ID and patient attributes. GetMyMobileAnswerOverviewTemplatesAsync returns class
 * VRLIJST_BEASJAB, which is the class that six of the eight operations expect for their template
 * parameter. GetAnswerSetsForTemplateAsync returns class VRLIJST_LSTOPSLG, which is the class that
 * the answer set parameters of GetAnswerSetObjectAsync, GetAnswerSetObjectsAsync and
 * GetAnswerSetRecordObjectsWithDefaultSettingsAsync take.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    /// Name gives this interface the contract name IPatientStatusService, which is the synchronous
    /// interface's name.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract",Name = "IPatientStatusService")]
    public interface IPatientStatusServiceAsync
    {
        /// <summary>
        /// Each operation Name drops the Async suffix, so it matches the synchronous method name
        /// exactly. This operation has no patient attribute.
        /// </summary>
        [OperationContract(Name = "GetMyMobileAnswerOverviewTemplates")]
        [return: HiXClassId(ClassId = "VRLIJST_BEASJAB")]
        Task<ExchangeCollection> GetMyMobileAnswerOverviewTemplatesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Requires a patient. linkedObject may be null and has no class ID check.
        /// </summary>
        [OperationContract(Name = "GetLastAnswerSetDateTime")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<DateTime> GetLastAnswerSetDateTimeAsync([HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]HiXObjectReference linkedObject);

        /// <summary>
        /// Unlike its neighbours, it takes ServiceViewOptions rather than ServiceQueryOptions. It
        /// resolves one answer set into one ExchangeObject.
        /// </summary>
        [OperationContract(Name = "GetAnswerSetObject")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "VRLIJST_ANSWERSETOBJ")]
        Task<ExchangeObject> GetAnswerSetObjectAsync([HiXClassId(ClassId
                = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet,
            [HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            ServiceViewOptions options);
        
        /// <summary>
        /// This is the collection form of the call above. It takes a HiXCollectionReference of
        /// VRLIJST_LSTOPSLG answer sets and resolves them against one template.
        /// </summary>
        [OperationContract(Name = "GetAnswerSetObjects")]    
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "VRLIJST_ANSWERSETOBJ")]
        Task<ExchangeCollection> GetAnswerSetObjectsAsync(
            [HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXCollectionReference answerSets,
            [HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template,
            ServiceQueryOptions options);
        
        /// <summary>
        /// This is the only template-based operation here with no patient attribute.
        /// </summary>
        [OperationContract(Name = "GetQuestionnairesForAddingAnswerSets")]
        [return: HiXClassId("VRLIJST_LIJSTDEF")]
        Task<ExchangeCollection> GetQuestionnairesForAddingAnswerSetsAsync(
            [HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template,
            ServiceQueryOptions options);

        /// <summary>
        /// The result has class ID validation disabled, so the rows are not tied to one class.
        /// filter maps names to PostValue entries.
        /// </summary>
        [OperationContract(Name = "GetInputValueLookUp")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetInputValueLookUpAsync([HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference linkedObject,
            string inputValueName,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes the same template, nullable linkedObject and filter parameters as the lookup. Its
        /// results, of class VRLIJST_LSTOPSLG, can feed the answer set calls.
        /// </summary>
        [OperationContract(Name = "GetAnswerSetsForTemplate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        Task<ExchangeCollection> GetAnswerSetsForTemplateAsync([HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference linkedObject,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes one answer set and returns VRLIJST_ANSWERSETROB objects.
        /// </summary>
        [OperationContract(Name = "GetAnswerSetRecordObjectsWithDefaultSettings")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_ANSWERSETROB")] 
        Task<ExchangeCollection> GetAnswerSetRecordObjectsWithDefaultSettingsAsync(
            [HiXClassId(ClassId
                = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet, ServiceQueryOptions options);
    }
}
