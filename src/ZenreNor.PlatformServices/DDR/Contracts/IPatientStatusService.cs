using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    /// Each operation here has an asynchronous twin in IPatientStatusServiceAsync; keep attributes
    /// and parameter order identical in both.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPatientStatusService
    {
        /// <summary>
        /// Get a list of all Answer Overview templates defined for My Mobile in the current configuration.
        /// </summary>
        /// <param name="options">Query options for this service</param>
        /// <returns>The list of Answer Overview templates</returns>
        [OperationContract]
        [return: HiXClassId(ClassId = "VRLIJST_BEASJAB")]
        ExchangeCollection GetMyMobileAnswerOverviewTemplates(ServiceQueryOptions options);

        /// <summary>
        /// Gets the date and time of the last (new or updated) answer set for a specific answer result template
        /// </summary>
        /// <param name="template">The answer result template.</param>
        /// <param name="linkedObject">The linked object</param>
        /// <returns>
        /// The date and time the last answer set was stored
        /// </returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        DateTime GetLastAnswerSetDateTime(
            [HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference linkedObject);
        
        /// <summary>
        /// Builds one result object for a single answer set, with the template supplying its
        /// interpretation; both references are class-checked and a patient is required.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "VRLIJST_ANSWERSETOBJ")]
        ExchangeObject GetAnswerSetObject(
            [HiXClassId(ClassId
                = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet,
            [HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            ServiceViewOptions options);

        /// <summary>
        /// Resolve answer sets for a specific patient status template combined with a linked object
        /// </summary>
        /// <param name="answerSets">The collection with answer sets</param>
        /// <param name="template">The patient status template (used to determine specific result code unifiers)</param>
        /// <param name="options">Service selection options</param>
        /// <returns>An <see cref="ExchangeCollection"/> result collection containing an <see cref="ExchangeObject"/> for each result group</returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(ClassId = "VRLIJST_ANSWERSETOBJ")]
        ExchangeCollection GetAnswerSetObjects(
            [HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXCollectionReference answerSets,
            [HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template,
            ServiceQueryOptions options);
        
        /// <summary>
        /// Not marked as requiring a patient, unlike the other template-based operations here, so
        /// it can be called without patient context.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("VRLIJST_LIJSTDEF")]
        ExchangeCollection GetQuestionnairesForAddingAnswerSets(
            [HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template,
            ServiceQueryOptions options);

        /// <summary>
        /// The return value skips class id validation because the looked-up values may come from
        /// any class, depending on the input value named by inputValueName.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetInputValueLookUp(
            [HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]HiXObjectReference linkedObject,
            string inputValueName,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// The filter maps input value names to posted values; linkedObject may be null to match
        /// answer sets regardless of linked object.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeCollection GetAnswerSetsForTemplate(
            [HiXClassId(ClassId
                = "VRLIJST_BEASJAB")] HiXObjectReference template,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]HiXObjectReference linkedObject,
           Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the answerSet record object, and the linked object record object.
        /// </summary>
        /// <param name="answerSet">The answer set.</param>
        /// <param name="options">Query options for this service</param>
        /// <returns>
        /// The patrecord with its linked object
        /// </returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_ANSWERSETROB")] 
        ExchangeCollection GetAnswerSetRecordObjectsWithDefaultSettings(
            [HiXClassId(ClassId
                = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet, ServiceQueryOptions options);
    }
}
