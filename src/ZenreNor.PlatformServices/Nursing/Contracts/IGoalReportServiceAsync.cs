/*
 * Task-based counterpart of the goal report contract. It uses the same contract name and
 * namespace, and its operation names are set to the synchronous ones, so both interfaces target
 * the same three operations. The two list calls take query options and return a collection, while
 * the single lookup takes view options and returns one object.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Asynchrone variant van de service voor Zorgrapportage.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IGoalReportService")]
    public interface IGoalReportServiceAsync
    {
        /// <summary>
        /// careInstanceType is marked AllowNull, so null is accepted here, and the same holds for
        /// the next operation.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "GetActiveGoalRegistrationsForPatient")]
        [return: HiXClassId("VPK_DOELREG")]
        Task<ExchangeCollection> GetActiveGoalRegistrationsForPatientAsync([HiXParameter(AllowNull = true)][HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "GetGoalRegistrationsForPatient")]
        [return: HiXClassId("VPK_DOELREG")]
        Task<ExchangeCollection> GetGoalRegistrationsForPatientAsync([HiXParameter(AllowNull = true)][HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "GetGoalRegistration")]
        [return: HiXClassId(ClassId = "VPK_DOELREG")]
        Task<ExchangeObject> GetGoalRegistrationAsync([HiXClassId(ClassId = "VPK_DOELREG")] HiXObjectReference goalRegistration, ServiceViewOptions options);
    }
}
