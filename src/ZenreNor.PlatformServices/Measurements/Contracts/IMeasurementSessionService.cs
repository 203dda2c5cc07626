/*
 * Declares three ways to fetch a single METINGEN_MEETSESS session object, each taking
 * ServiceViewOptions. The operations appear once in a synchronous contract and once in a
 * Task-based contract that uses the same contract and operation names.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IMeasurementSessionService
    {
        /// <summary>
        /// Finds the session through a reference of class METINGEN_BEDLOCAT.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_MEETSESS")]
        ExchangeObject GetSessionByBedLocation([HiXClassId("METINGEN_BEDLOCAT")] HiXObjectReference bedLocation, ServiceViewOptions options);

        /// <summary>
        /// Unlike the other lookups, dataObject has no HiXClassId and is marked
        /// DisableHiXClassIdValidation instead, so the contract does not tie it to one class.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_MEETSESS")]
        ExchangeObject GetSessionByDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceViewOptions options);

        /// <summary>
        /// Takes no object reference, only options, so no parameter identifies which session to
        /// return.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_MEETSESS")]
        ExchangeObject GetSessionForPatient(ServiceViewOptions options);
    }

    /// <summary>
    /// The Name ties this interface to the synchronous contract, and each OperationContract Name
    /// drops the Async suffix, so an operation added to one interface must be mirrored in the
    /// other.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IMeasurementSessionService")]
    public interface IMeasurementSessionServiceAsync
    {
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetSessionByBedLocation")]
        [return: HiXClassId("METINGEN_MEETSESS")]
        System.Threading.Tasks.Task<ExchangeObject> GetSessionByBedLocationAsync([HiXClassId("METINGEN_BEDLOCAT")] HiXObjectReference bedLocation, ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetSessionByDataObject")]
        [return: HiXClassId("METINGEN_MEETSESS")]
        System.Threading.Tasks.Task<ExchangeObject> GetSessionByDataObjectAsync([DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetSessionForPatient")]
        [return: HiXClassId("METINGEN_MEETSESS")]
        System.Threading.Tasks.Task<ExchangeObject> GetSessionForPatientAsync(ServiceViewOptions options);
    }
}
