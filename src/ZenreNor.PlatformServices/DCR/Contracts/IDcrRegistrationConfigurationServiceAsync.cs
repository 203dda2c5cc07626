using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// Task-based form of <see cref="IDcrRegistrationConfigurationService"/>; the Names bind it to
    /// the same contract and operations.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDcrRegistrationConfigurationService")]
    public interface IDcrRegistrationConfigurationServiceAsync
    {
        /// <summary>
        /// Gets the coded terms of a registration type.
        /// </summary>
        [OperationContract(Name = "GetCodedTerms")]
        Task<ExchangeCollection> GetCodedTermsAsync([HiXClassId("DOSSIER_DIAGRELS")] HiXObjectReference registrationTypeCode, ServiceQueryOptions options);

        /// <summary>
        /// Gets the coded terms of a registration type that match <paramref name="searchTerms"/>.
        /// </summary>
        [OperationContract(Name = "GetCodedTermsBySearchQuery")]
        Task<ExchangeCollection> GetCodedTermsBySearchQueryAsync(string searchTerms, [HiXClassId("DOSSIER_DIAGRELS")] HiXObjectReference registrationTypeCode, ServiceQueryOptions options);

        /// <summary>
        /// Gets one registration type.
        /// </summary>
        [OperationContract(Name = "GetRegistrationType")]
        Task<ExchangeObject> GetRegistrationTypeAsync([HiXClassId("DOSSIER_DIAGRELS")] HiXObjectReference registrationType, ServiceViewOptions options);

        /// <summary>
        /// Gets the registration types.
        /// </summary>
        [OperationContract(Name = "GetRegistrationTypes")]
        Task<ExchangeCollection> GetRegistrationTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Gets the master registration types.
        /// </summary>
        [OperationContract(Name = "GetMasterRegistrationTypes")]
        Task<ExchangeCollection> GetMasterRegistrationTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Gets the registration statuses.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistrationStatuses")]
        Task<ExchangeCollection> GetDcrRegistrationStatusesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Gets one registration status.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistrationStatus")]
        Task<ExchangeObject> GetDcrRegistrationStatusAsync([HiXClassId("DCR_DIAGSTATUS")] HiXObjectReference registrationStatus, ServiceViewOptions options);

        /// <summary>
        /// Gets one master registration type.
        /// </summary>
        [OperationContract(Name = "GetMasterRegistrationType")]
        Task<ExchangeObject> GetMasterRegistrationTypeAsync([HiXClassId("DOSSIER_DRMASTER")] HiXObjectReference registrationType, ServiceViewOptions options);
    }
}
