using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Service voor Zorgrapportage configuratie gegevens.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IGoalReportConfigurationService
    {
        /// <summary>
        /// Haalt de vragenlijstdefinitie op die aan het zorg overzicht is gekoppeld
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]
        ExchangeObject GetGoalReportForPatientQuestionnaire(ServiceViewOptions options);

        /// <summary>
        /// Haalt de vragenlijstdefinitie op die aan het zorgrapportage is gekoppeld
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]
        ExchangeObject GetGoalReportQuestionnaire(ServiceViewOptions options);
    }
}
