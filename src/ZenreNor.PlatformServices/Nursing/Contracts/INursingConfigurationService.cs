using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Service voor de verpleegkundige configuratie gegevens.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface INursingConfigurationService
    {
        /// <summary>
        /// Haalt alle beschikbare verpleegkundige diensten op uit de database.
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract]
        [return: HiXClassId("VPK_DIENST")]
        ExchangeCollection GetNursingShifts(ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle beschikbare verpleegkundige diensten op die gebruik worden om het activiteitenplan te filteren.
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract]
        [return: HiXClassId("VPK_DIENST")]
        ExchangeCollection GetShiftsForActivityPlanFilter(ServiceQueryOptions options);

        /// <summary>
        /// Haalt de maximale tekstlengte voor een opdracht op.
        /// </summary>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract]
        int GetMaxTextLengthForOrder();

        /// <summary>
        /// Haal de instellingen op die door de kaart thuiszorg verpleging doorgestuurd moeten worden naar de opdracht.
        /// </summary>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract]
        [return: HiXClassId(ClassId = "VRLIJST_BEASJAB")]
        ExchangeObject GetHomecareCareCard(ServiceViewOptions options);
    }
}
