/*
 * Declares the asynchronous WCF contract for nursing data: patient diagnoses, categories,
 * activities and reports, the views that filter them, and predefined texts. Every list-returning
 * operation takes ServiceQueryOptions and returns an ExchangeCollection. Every single-item read or
 * write takes ServiceViewOptions and returns an ExchangeObject, and the remaining checks return a
 * bare bool, string or DateTime. Object references and results carry class ids from
 * NursingContractConstants, which ties an id returned by one operation to the parameters of
 * others; for example, view references from GetMyAllowedNursingViews feed the diagnosis, category
 * and report queries.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// The contract Name is set to INursingService and each operation Name drops the Async suffix,
    /// so the wire contract keeps those names while this interface exposes Task-returning methods.
    /// </summary>
    [ServiceContract(Name = "INursingService", Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface INursingServiceAsync
    {

        /// <summary>
        /// desiredViews takes references of the class GetMyAllowedNursingViews returns. The result
        /// carries the NursingProblems class id, which AddReport, CanAddReport and the
        /// predefined-text operations expect for problemRegistrationId.
        /// </summary>
        [OperationContract(Name = "GetNursingDiagnosesForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingProblems.ClassId)]
        Task<ExchangeCollection> GetNursingDiagnosesForPatientAsync(DateTime startDate, DateTime endDate, [HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)] HiXCollectionReference desiredViews, ServiceQueryOptions options);

        /// <summary>
        /// Carries no patient-required attribute, and neither do the other activity view lookups or
        /// CanAddActivity.
        /// </summary>
        [OperationContract(Name = "GetMyAllowedNursingViews")]
        [return: HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)]
        Task<ExchangeCollection> GetMyAllowedNursingViewsAsync(ServiceQueryOptions options);

        /// <summary>
        /// selectedViewId is a single view reference of the class GetMyNursingActivityViews
        /// returns, unlike the diagnosis queries, which take a collection of views.
        /// </summary>
        [OperationContract(Name = "GetNursingActivitiesForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.Activity.ClassId)]
        Task<ExchangeCollection> GetNursingActivitiesForPatientAsync([ HiXClassId(NursingContractConstants.CustomActivityView.ClassId)] HiXObjectReference selectedViewId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);


        [OperationContract(Name = "GetMyNursingActivityViews")]
        [return: HiXClassId(NursingContractConstants.CustomActivityView.ClassId)]
        Task<ExchangeCollection> GetMyNursingActivityViewsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Unlike the activity list, it takes one dateTime instead of a start and end pair and
        /// returns a single view object.
        /// </summary>
        [OperationContract(Name = "GetNursingActivityView")]
        [return: HiXClassId(NursingContractConstants.CustomActivityView.ClassId)]
        Task<ExchangeObject> GetNursingActivityViewAsync([HiXClassId(NursingContractConstants.CustomActivityView.ClassId)] HiXObjectReference selectedViewId, DateTime dateTime, ServiceViewOptions options);

        /// <summary>
        /// activityId has the Activity class id that GetNursingActivitiesForPatient and both add
        /// operations return.
        /// </summary>
        [OperationContract(Name = "GetNursingActivity")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.Activity.ClassId)]
        Task<ExchangeObject> GetNursingActivityAsync([HiXClassId(NursingContractConstants.Activity.ClassId)] HiXObjectReference activityId, ServiceViewOptions options);

        [OperationContract(Name = "CanAddActivity")]
        Task<bool> CanAddActivityAsync();

        /// <summary>
        /// Takes the selected activity view and one of its view items by class id and returns an
        /// Activity object; AddNoteActivity below has the same parameter list.
        /// </summary>
        [OperationContract(Name = "AddTextOrderActivity")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.Activity.ClassId)]
        Task<ExchangeObject> AddTextOrderActivityAsync(
            [HiXClassId(NursingContractConstants.CustomActivityView.ClassId)] HiXObjectReference selectedViewId,
            [HiXClassId(NursingContractConstants.CustomActivityViewItem.ClassId)] HiXObjectReference viewItemId,
            string text, DateTime dateTime, ServiceViewOptions options);

        [OperationContract(Name = "AddNoteActivity")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.Activity.ClassId)]
        Task<ExchangeObject> AddNoteActivityAsync([HiXClassId(NursingContractConstants.CustomActivityView.ClassId)] HiXObjectReference selectedViewId,
            [HiXClassId(NursingContractConstants.CustomActivityViewItem.ClassId)] HiXObjectReference viewItemId,
            string text, DateTime dateTime, ServiceViewOptions options);


        /// <summary>
        /// Same parameter list as GetNursingDiagnosesForPatient, but its results carry the
        /// NursingProblemCategory class id.
        /// </summary>
        [OperationContract(Name = "GetNursingDiagnosisCategories")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingProblemCategory.ClassId)]
        Task<ExchangeCollection> GetNursingDiagnosisCategoriesAsync(DateTime startDate, DateTime endDate, [HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);


        /// <summary>
        /// careInstanceTypeId is marked as allowed to be null and uses the class id
        /// GetNursingCareInstanceTypes returns; the other parameters match
        /// GetNursingDiagnosisCategories.
        /// </summary>
        [OperationContract(Name = "GetNursingDiagnosisCategoriesForCareInstanceType")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingProblemCategory.ClassId)]
        Task<ExchangeCollection> GetNursingDiagnosisCategoriesForCareInstanceTypeAsync(DateTime startDate, DateTime endDate, [HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)] HiXCollectionReference desiredViewIds, [HiXParameter(AllowNull = true), HiXClassId(NursingContractConstants.ConsultCareInstance.ClassId)] HiXObjectReference careInstanceTypeId, ServiceQueryOptions options);


        [OperationContract(Name = "HasCareInstanceTypeFilteringEnabled")]
        [HiXPatientRequired]
        Task<bool> HasCareInstanceTypeFilteringEnabledAsync();

        [OperationContract(Name = "GetReportsForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingReport.ClassId)]
        Task<ExchangeCollection> GetReportsForPatientAsync(DateTime startDate, DateTime endDate, [HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);


        [OperationContract(Name = "GetReportsForPatientWithStructuredReport")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingReport.ClassId)]
        Task<ExchangeCollection> GetReportsForPatientWithStructuredReportAsync(DateTime startDate, DateTime endDate, [HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);

        /// <summary>
        /// Same parameters as GetReportsForPatient, with searchText placed before the view
        /// collection.
        /// </summary>
        [OperationContract(Name = "GetReportsForPatientForSearchTerm")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingReport.ClassId)]
        Task<ExchangeCollection> GetReportsForPatientForSearchTermAsync(DateTime startDate, DateTime endDate, string searchText, [HiXClassId(NursingContractConstants.CustomNursingDiagnosesView.ClassId)] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);



        /// <summary>
        /// Explicitly sets PatientRequired to No. Its return class id is a literal rather than a
        /// NursingContractConstants entry.
        /// </summary>
        [OperationContract(Name = "GetMySearchHistory")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
        [return: HiXClassId("VPK_SEARCHHISTORY")]
        Task<ExchangeCollection> GetMySearchHistoryAsync(ServiceQueryOptions options);


        /// <summary>
        /// problemRegistrationId is marked as allowed to be null, both here and in CanAddReport,
        /// which takes the same reference.
        /// </summary>
        [OperationContract(Name = "AddReport")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingReport.ClassId)]
        Task<ExchangeObject> AddReportAsync([HiXClassId(NursingContractConstants.NursingProblems.ClassId), HiXParameter(AllowNull = true)] HiXObjectReference problemRegistrationId, DateTime dateTimeAdded, string text, ServiceViewOptions options);

        [OperationContract(Name = "CanAddReport")]
        [HiXPatientRequired]
        Task<bool> CanAddReportAsync([HiXClassId(NursingContractConstants.NursingProblems.ClassId), HiXParameter(AllowNull = true)] HiXObjectReference problemRegistrationId);

        /// <summary>
        /// reportId uses the NursingReport class that the report queries and AddReport return.
        /// </summary>
        [OperationContract(Name = "UpdateReport")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.NursingReport.ClassId)]
        Task<ExchangeObject> UpdateReportAsync([HiXClassId(NursingContractConstants.NursingReport.ClassId)] HiXObjectReference reportId, DateTime updateDateTime, string text, ServiceViewOptions options);

        /// <summary>
        /// The five boolean flags are passed as separate parameters. The result carries the
        /// PredefinedTextExecutor class id, which differs from the PredefinedText class that
        /// ExecutePlainTextPredefinedTextForProblemRegistration expects.
        /// </summary>
        [OperationContract(Name = "GetMyPredefinedTextExecutorsForNursingReport")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.PredefinedTextExecutor.ClassId)]
        Task<ExchangeCollection> GetMyPredefinedTextExecutorsForNursingReportAsync([HiXClassId(NursingContractConstants.NursingProblems.ClassId)] HiXObjectReference problemRegistrationId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        [OperationContract(Name = "ExecutePlainTextPredefinedTextForProblemRegistration")]
        [HiXPatientRequired]
        Task<string> ExecutePlainTextPredefinedTextForProblemRegistrationAsync([HiXClassId(NursingContractConstants.PredefinedText.ClassId)] HiXObjectReference predefinedTextId, [HiXClassId(NursingContractConstants.PredefinedTextDictionaryLink.ClassId)] HiXObjectReference dictionaryLinkId, [HiXClassId(NursingContractConstants.NursingProblems.ClassId)] HiXObjectReference problemRegistrationId);


        /// <summary>
        /// Source of the ConsultCareInstance references that careInstanceTypeId accepts.
        /// </summary>
        [OperationContract(Name = "GetNursingCareInstanceTypes")]
        [HiXPatientRequired]
        [return: HiXClassId(NursingContractConstants.ConsultCareInstance.ClassId)]
        Task<ExchangeCollection> GetNursingCareInstanceTypesAsync(ServiceQueryOptions options);
        
        [OperationContract(Name = "GetDateTimeForLastReport")]
        [HiXPatientRequired]
        Task<DateTime> GetDateTimeForLastReportAsync();
    }
}
