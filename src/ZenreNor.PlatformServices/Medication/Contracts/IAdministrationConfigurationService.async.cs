namespace ZenreNor.PlatformServices.Medication.Contracts
{
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Information for custom application settings.
    /// </summary>
    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS, Name = "IAdministrationConfigurationService")]
    public interface IAdministrationConfigurationServiceAsync
    {
        /// <summary>
        /// Retrieves known roundtimes for a location.
        /// </summary>
        /// <param name="locationId">Identifier for the location of the patient.</param>
        /// <param name="options">The service query options.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>Collection of roundtimes.</returns>
        [OperationContract(Name = "GetRoundTimesForLocation")]
        [return: HiXClassId(ClassId = "MEDICAT_RONDTIJD")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.VerifyViewContext)]
        Task<ExchangeCollection> GetRoundTimesForLocationAsync(
            [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference locationId,
            ServiceQueryOptions options);

        /// <summary>
        /// Retrieves known <see cref="AdministrationMotivation" />'s for a location.
        /// </summary>
        /// <param name="locationId">Identifier for the location of the patient.</param>
        /// <param name="options">The service query options.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>Collection of <see cref="AdministrationMotivation" />'s.</returns>
        [OperationContract(Name = "GetAdministrationMotivationsForLocation")]
        [return: HiXClassId(ClassId = "MEDICAT_TOEDMOTI")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.VerifyViewContext)]
        Task<ExchangeCollection> GetAdministrationMotivationsForLocationAsync(
            [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference locationId,
            ServiceQueryOptions options);
    }
}
