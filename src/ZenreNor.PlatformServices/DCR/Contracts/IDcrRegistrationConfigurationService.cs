using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// DCR configuration data: registration types, master registration types, registration
    /// statuses and coded terms, returned as ExchangeObjects.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDcrRegistrationConfigurationService
    {
        /// <summary>
        /// Gets the coded terms of a registration type.
        /// </summary>
        [OperationContract]
        ExchangeCollection GetCodedTerms([HiXClassId("DOSSIER_DIAGRELS")] HiXObjectReference registrationTypeCode, ServiceQueryOptions options);

        /// <summary>
        /// Gets the coded terms of a registration type that match <paramref name="searchTerms"/>.
        /// </summary>
        [OperationContract]
        ExchangeCollection GetCodedTermsBySearchQuery(string searchTerms, [HiXClassId("DOSSIER_DIAGRELS")] HiXObjectReference registrationTypeCode, ServiceQueryOptions options);

        /// <summary>
        /// Gets one registration type.
        /// </summary>
        [OperationContract]
        ExchangeObject GetRegistrationType([HiXClassId("DOSSIER_DIAGRELS")] HiXObjectReference registrationType, ServiceViewOptions options);

        /// <summary>
        /// Gets the registration types.
        /// </summary>
        [OperationContract]
        ExchangeCollection GetRegistrationTypes(ServiceQueryOptions options);

        /// <summary>
        /// Gets the master registration types.
        /// </summary>
        [OperationContract]
        ExchangeCollection GetMasterRegistrationTypes(ServiceQueryOptions options);

        /// <summary>
        /// Gets the registration statuses.
        /// </summary>
        [OperationContract]
        ExchangeCollection GetDcrRegistrationStatuses(ServiceQueryOptions options);

        /// <summary>
        /// Gets one registration status.
        /// </summary>
        [OperationContract]
        ExchangeObject GetDcrRegistrationStatus([HiXClassId("DCR_DIAGSTATUS")] HiXObjectReference registrationStatus, ServiceViewOptions options);

        /// <summary>
        /// Gets one master registration type.
        /// </summary>
        [OperationContract]
        ExchangeObject GetMasterRegistrationType([HiXClassId("DOSSIER_DRMASTER")] HiXObjectReference registrationType, ServiceViewOptions options);
    }
}
