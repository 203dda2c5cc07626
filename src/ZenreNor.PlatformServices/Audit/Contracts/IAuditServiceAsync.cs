using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.PlatformServices.Audit.Contracts {
    /// <summary>
    /// Provide contract for the Audit Service
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = nameof(IAuditService))]
    public interface IAuditServiceAsync {

        /// <summary>
        /// Audit the object.
        /// </summary>
        /// <param name="code">SeeLog code</param>
        /// <param name="objectId">Id of object to audit</param>
        /// <param name="requestInformation">Contains logging specific information</param>
        [OperationContract(Name = nameof(IAuditService.LogObject))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<SeeLogResult> LogObjectAsync(String code, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference objectId, [HiXParameter(AllowNull = false)] AuditRequestInformation requestInformation);

        /// <summary>
        /// Audit the collection
        /// </summary>
        /// <param name="code">SeeLog Code</param>
        /// <param name="collectionId">Id of collection to audit</param>
        /// <param name="requestInformation">Contains logging specific information</param>
        [OperationContract(Name = nameof(IAuditService.LogCollection))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<SeeLogResult> LogCollectionAsync(String code, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)] AuditRequestInformation requestInformation);

        /// <summary>
        /// Audit the objects in the collection
        /// </summary>
        /// <param name="code">SeeLog Code</param>
        /// <param name="collectionId">Id of collection with objects to audit</param>
        /// <param name="requestInformation">Contains logging specific information</param>
        [OperationContract(Name = nameof(IAuditService.LogCollectionObjects))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<SeeLogResult> LogCollectionObjectsAsync(String code, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)] AuditRequestInformation requestInformation);

        /// <summary>
        /// Each Name points to the matching IAuditService operation, and the contract Name is
        /// IAuditService too, so this task-based interface uses the same service contract. Renaming
        /// an operation in either interface without the other breaks that match. Attributes and
        /// return class ids must also stay the same as on the synchronous operations.
        /// </summary>
        [OperationContract(Name = nameof(IAuditService.GetFileAccessDatesCollection))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.Audit.ClassId)]
        Task<ExchangeCollection> GetFileAccessDatesCollectionAsync(DateTime theDate, Boolean isDay, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection with FileAccess objects which were accessed between (and including) the firstDate and the lastDate.
        /// </summary>
        [OperationContract(Name = nameof(IAuditService.GetFileAccessCountCollection))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.SeelogPatient.ClassId)]
        Task<ExchangeCollection> GetFileAccessCountCollectionAsync(DateTime firstDate, DateTime lastDate, ServiceQueryOptions options);

        /// <summary>
        /// The "ZISCON_USER" literal is repeated from IAuditService; if it changes in one place it
        /// must change in the other, or the two variants will declare different result classes.
        /// </summary>
        [OperationContract(Name = nameof(IAuditService.GetAuditUsersForDate))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("ZISCON_USER")]
        Task<ExchangeCollection> GetAuditUsersForDateAsync(DateTime theDate, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection with FileAccess/GetAuditUsers objects which were accessed between (and including) the firstDate and the lastDate.
        /// </summary>
        [OperationContract(Name = nameof(IAuditService.GetAuditUsersForPeriod))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("ZISCON_USER")]
        Task<ExchangeCollection> GetAuditUsersForPeriodAsync(DateTime firstDate, DateTime endDate, ServiceQueryOptions options);

        /// <summary>
        /// Task-based form of GetAuditUsersWithListRelativeId. With no date range, the size of the
        /// result depends only on options.
        /// </summary>
        [OperationContract(Name = nameof(IAuditService.GetAuditUsersWithListRelativeId))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.SeeLogUserWithListRelativeId.ClassId)]
        Task<ExchangeCollection> GetAuditUsersWithListRelativeIdAsync(ServiceQueryOptions options);

        /// <summary>
        /// Its parameter names are startDate and endDate, matching the synchronous operation, so
        /// callers that bind by name see the same message shape through either interface.
        /// </summary>
        [OperationContract(Name = nameof(IAuditService.GetAuditUsersForPeriodWithListRelativeId))]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.SeeLogUserWithListRelativeId.ClassId)]
        Task<ExchangeCollection> GetAuditUsersForPeriodWithListRelativeIdAsync(DateTime startDate, DateTime endDate, ServiceQueryOptions options);
    }
}
