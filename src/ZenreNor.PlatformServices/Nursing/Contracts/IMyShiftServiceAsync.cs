/*
 * Task-based counterpart of the 'My Shift' contract, bound to the same contract name and
 * namespace, with every operation named after its synchronous method so both interfaces describe
 * the same five operations. Reads return a collection or a single object, the annotation update
 * returns the changed annotation, and the enabled check returns a bare bool.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Asynchrone variant van de service voor verpleegkundig 'Mijn Dienst'.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMyShiftService")]
    public interface IMyShiftServiceAsync
    {
        /// <summary>
        /// Unlike the next three operations, this one carries no HiXPatientRequired attribute,
        /// which matches the synchronous declaration.
        /// </summary>
        [OperationContract(Name = "GetMyShiftBedOccupationItems")]
        [return: HiXClassId("VPK_MSBEDOCCUPATION")]
        Task<ExchangeCollection> GetMyShiftBedOccupationItemsAsync(ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "GetMyShiftAnnotationForPatient")]
        [return: HiXClassId(ClassId = "VPK_MSANNOTATION")]
        Task<ExchangeObject> GetMyShiftAnnotationForPatientAsync(ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "UpdateMyShiftAnnotationValue")]
        [return: HiXClassId(ClassId = "VPK_MSANNOTATION")]
        Task<ExchangeObject> UpdateMyShiftAnnotationValueAsync([HiXClassId(ClassId = "VPK_MSANNOTATION")] HiXObjectReference myShiftAnnotationToUpdate, string annotationValue, ServiceViewOptions options);

        /// <summary>
        /// Takes a VPK_ACTIV reference but returns an object tagged VPK_MSACTIVITY, so the reply
        /// has a different class than the input.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract(Name = "AddActivityToMyShift")]
        [return: HiXClassId(ClassId = "VPK_MSACTIVITY")]
        Task<ExchangeObject> AddActivityToMyShiftAsync([HiXClassId(ClassId = "VPK_ACTIV")] HiXObjectReference nursingActivity, ServiceViewOptions options);

        [OperationContract(Name = "GetMyShiftEnabledService")]
        Task<bool> GetMyShiftEnabledServiceAsync();
    }
}
