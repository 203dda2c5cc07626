/*
 * Task-based counterpart of the nursing configuration contract, sharing its contract name and
 * namespace. Each OperationContract name is set to the synchronous method name, so calls reach the
 * same four operations. Every operation requires at least ContextSecurity.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Asynchrone variant van de service voor de verpleegkundige configuratie gegevens.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "INursingConfigurationService")]
    public interface INursingConfigurationServiceAsync
    {
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract(Name = "GetNursingShifts")]
        [return: HiXClassId("VPK_DIENST")]
        Task<ExchangeCollection> GetNursingShiftsAsync(ServiceQueryOptions options);

        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract(Name = "GetShiftsForActivityPlanFilter")]
        [return: HiXClassId("VPK_DIENST")]
        Task<ExchangeCollection> GetShiftsForActivityPlanFilterAsync(ServiceQueryOptions options);

        /// <summary>
        /// The only operation here without an options parameter, and it returns a bare int rather
        /// than an exchange object.
        /// </summary>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract(Name = "GetMaxTextLengthForOrder")]
        Task<int> GetMaxTextLengthForOrderAsync();

        /// <summary>
        /// Returns a single object tagged VRLIJST_BEASJAB, unlike the two shift queries above,
        /// which return VPK_DIENST collections.
        /// </summary>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract(Name = "GetHomecareCareCard")]
        [return: HiXClassId(ClassId = "VRLIJST_BEASJAB")]
        Task<ExchangeObject> GetHomecareCareCardAsync(ServiceViewOptions options);
    }
}
