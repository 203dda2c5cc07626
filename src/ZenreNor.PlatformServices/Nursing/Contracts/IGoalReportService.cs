using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Service voor Zorgrapportage.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IGoalReportService
    {
        /// <summary>
        /// Haal de actieve zorgrapportages op voor de patiënt.
        /// </summary>
        /// <param name="careInstanceType">(Optioneel) - Filtert op het type opname. Als deze parameter null is, dan wordt er niet op gefilterd.</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_DOELREG")]
        ExchangeCollection GetActiveGoalRegistrationsForPatient([HiXParameter(AllowNull = true)][HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, ServiceQueryOptions options);

        /// <summary>
        /// Haal de zorgrapportages op voor de patiënt.
        /// </summary>
        /// <param name="careInstanceType">(Optioneel) - Filtert op het type opname. Als deze parameter null is, dan wordt er niet op gefilterd.</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_DOELREG")]
        ExchangeCollection GetGoalRegistrationsForPatient([HiXParameter(AllowNull = true)][HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, ServiceQueryOptions options);

        /// <summary>
        /// Haal een doelregistratie op 
        /// </summary>
        /// <param name="goalRegistration">De zorgrapportage die moet worden opgehaald.</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_DOELREG")]
        ExchangeObject GetGoalRegistration([HiXClassId(ClassId = "VPK_DOELREG")] HiXObjectReference goalRegistration, ServiceViewOptions options);
    }
}
