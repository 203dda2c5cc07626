using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Service voor verpleegkundig 'Mijn Dienst'.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMyShiftService
    {
        /// <summary>
        /// Haalt mijn dienst bedbezetting items op
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_MSBEDOCCUPATION")]
        ExchangeCollection GetMyShiftBedOccupationItems(ServiceQueryOptions options);

        /// <summary>
        /// Haal mijn dienst aantekening op van patiënt
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_MSANNOTATION")]
        ExchangeObject GetMyShiftAnnotationForPatient(ServiceViewOptions options);

        /// <summary>
        /// Werk de waarde van een mijn dienst aantekening bij
        /// </summary>
        /// <param name="myShiftAnnotationToUpdate">Mijn dienst aantekening die bijgewerkt moet worden</param>
        /// <param name="annotationValue">Waarde waarop bijgewerkt moet worden</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_MSANNOTATION")]
        ExchangeObject UpdateMyShiftAnnotationValue([HiXClassId(ClassId = "VPK_MSANNOTATION")] HiXObjectReference myShiftAnnotationToUpdate, string annotationValue, ServiceViewOptions options);

        /// <summary>
        /// Voeg een activiteit impliciet toe aan de dienst. 
        /// </summary>
        /// <param name="nursingActivity">De verpleegkundige activiteit</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_MSACTIVITY")]
        ExchangeObject AddActivityToMyShift([HiXClassId(ClassId = "VPK_ACTIV")] HiXObjectReference nursingActivity, ServiceViewOptions options);

        /// <summary>
        /// Haalt op of 'Mijn Dienst' is ingeschakeld
        /// </summary>
        [OperationContract]
        bool GetMyShiftEnabledService();
    }
}
