using System;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.PlatformServices.Audit.Contracts {
    /// <summary>
    /// Provide contract for the Audit Service
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IAuditService {

        /// <summary>
        /// Audit the object.
        /// </summary>
        /// <param name="code">SeeLog code</param>
        /// <param name="objectId">Id of object to audit</param>
        /// <param name="requestInformation">Contains logging specific information</param>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        SeeLogResult LogObject(String code, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference objectId, [HiXParameter(AllowNull = false)] AuditRequestInformation requestInformation);

        /// <summary>
        /// Audit the collection
        /// </summary>
        /// <param name="code">SeeLog Code</param>
        /// <param name="collectionId">Id of collection to audit</param>
        /// <param name="requestInformation">Contains logging specific information</param>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        SeeLogResult LogCollection(String code, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)] AuditRequestInformation requestInformation);

        /// <summary>
        /// Audit the objects in the collection
        /// </summary>
        /// <param name="code">SeeLog Code</param>
        /// <param name="collectionId">Id of collection with objects to audit</param>
        /// <param name="requestInformation">Contains logging specific information</param>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        SeeLogResult LogCollectionObjects(String code, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)] AuditRequestInformation requestInformation);

        /// <summary>
        /// Returns file access dates for theDate; isDay chooses whether the query covers that day
        /// or a wider span around it. No patient is required, unlike the Log operations.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.Audit.ClassId)]
        ExchangeCollection GetFileAccessDatesCollection(DateTime theDate, Boolean isDay, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection with FileAccess objects which were accessed between (and including) the firstDate and the lastDate.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.SeelogPatient.ClassId)]
        ExchangeCollection GetFileAccessCountCollection(DateTime firstDate, DateTime lastDate, ServiceQueryOptions options);

        /// <summary>
        /// Returns the users who accessed records on theDate. The class id is a literal here rather
        /// than a constant in AuditContractConstants, so both contracts must be kept in step by
        /// hand.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("ZISCON_USER")]
        ExchangeCollection GetAuditUsersForDate(DateTime theDate, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection with FileAccess/GetAuditUsers objects which were accessed between (and including) the firstDate and the lastDate.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("ZISCON_USER")]
        ExchangeCollection GetAuditUsersForPeriod(DateTime firstDate, DateTime endDate, ServiceQueryOptions options);

        /// <summary>
        /// Takes no date range, so the result is bounded only by options. Rows carry the
        /// SeeLogUserWithListRelativeId fields, such as the mutation user and the list relative id.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.SeeLogUserWithListRelativeId.ClassId)]
        ExchangeCollection GetAuditUsersWithListRelativeId(ServiceQueryOptions options);

        /// <summary>
        /// Same row shape as GetAuditUsersWithListRelativeId but limited to startDate through
        /// endDate. Its parameter names differ from GetAuditUsersForPeriod, which matters for
        /// callers that bind by name.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(AuditContractConstants.SeeLogUserWithListRelativeId.ClassId)]
        ExchangeCollection GetAuditUsersForPeriodWithListRelativeId(DateTime startDate, DateTime endDate, ServiceQueryOptions options);
    }
}
