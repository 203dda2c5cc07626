namespace ZenreNor.PlatformServices.Medication.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Information for custom application settings.
    /// </summary>
    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
    public interface IAdministrationConfigurationService
    {
        /// <summary>
        /// Retrieves known roundtimes for a location.
        /// </summary>
        /// <param name="locationId">Identifier for the location of the patient.</param>
        /// <param name="options">The service query options.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>Collection of roundtimes.</returns>
        [OperationContract]
        [return: HiXClassId(ClassId = "MEDICAT_RONDTIJD")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.VerifyViewContext)]
        ExchangeCollection GetRoundTimesForLocation(
            [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference locationId,
            ServiceQueryOptions options);

        /// <summary>
        /// Retrieves known <see cref="AdministrationMotivation" />'s for a location.
        /// </summary>
        /// <param name="locationId">Identifier for the location of the patient.</param>
        /// <param name="options">The service query options.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>Collection of <see cref="AdministrationMotivation" />'s.</returns>
        [OperationContract]
        [return: HiXClassId(ClassId = "MEDICAT_TOEDMOTI")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.VerifyViewContext)]
        ExchangeCollection GetAdministrationMotivationsForLocation(
            [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference locationId,
            ServiceQueryOptions options);
    }
}
