/*
 * Task-based counterpart of the activity plan contract. The ServiceContract keeps the synchronous
 * interface's name and namespace, and each OperationContract name drops the Async suffix, so both
 * interfaces describe the same four operations. Parameter order, types and HiXClassId tags have to
 * stay identical to the synchronous methods, or requests and replies would no longer match that
 * contract.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Asynchrone variant van de service voor Verpleegkundig Plan.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IActivityPlanService")]
    public interface IActivityPlanServiceAsync
    {
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "GetNursingActivitiesForPatient")]
        [return: HiXClassId("VPK_ACTIV")]
        Task<ExchangeCollection> GetNursingActivitiesForPatientAsync([HiXClassId(ClassId = "VPK_CAVIEW")] HiXObjectReference selectedView,
            [HiXClassId(ClassId = "VPK_DIENST")] HiXObjectReference shift,
            bool groupByCategory, bool hideCompletedActivities, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Takes no options and has no patient requirement attribute, and the result is a bare bool
        /// rather than an exchange object.
        /// </summary>
        [OperationContract(Name = "IsUserAllowedToMoveActivities")]
        Task<bool> IsUserAllowedToMoveActivitiesAsync();

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "MoveActivities")]
        [return: HiXClassId("VPK_ACTIV")]
        Task<ExchangeCollection> MoveActivitiesAsync([HiXClassId("VPK_ACTIV")] HiXCollectionReference activitiesToMove, DateTime toDate, ServiceQueryOptions options);

        /// <summary>
        /// Shift, description and toDateTime are marked AllowNull, so a caller may pass null for
        /// any of them. Activity and options carry no such mark.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "UpdateActivity")]
        [return: HiXClassId("VPK_ACTIV")]
        Task<ExchangeObject> UpdateActivityAsync([HiXClassId("VPK_ACTIV")] HiXObjectReference activity, [HiXClassId("VPK_DIENST")][HiXParameter(AllowNull = true)][HiXClassId(ClassId = "VPK_DIENST")] HiXObjectReference shift,
            [HiXParameter(AllowNull = true)] string description, [HiXParameter(AllowNull = true)] DateTime? toDateTime, ServiceViewOptions options);
    }
}
