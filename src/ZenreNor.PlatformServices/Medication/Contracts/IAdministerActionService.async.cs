namespace ZenreNor.PlatformServices.Medication.Contracts
{
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// This service provides access to medication administer actions for a patient.
    /// </summary>
    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS, Name = "IAdministerActionService")]
    public interface IAdministerActionServiceAsync
    {
        /// <summary>
        /// Returns an administration action based on its unique <see cref="WithId" />.
        /// </summary>
        /// <param name="administerAction">The administer action model to retrieve.</param>
        /// <param name="options">The service view options.</param>
        /// <recommendedview><see cref="ServiceViewOptions.Default" /></recommendedview>
        /// <returns>The <see cref="AdministerAction" />.</returns>
        [OperationContract(Name = "GetAdministerActionById")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId(ClassId = "MEDICAT_INFADMACT")]
        Task<ExchangeObject> GetAdministerActionByIdAsync(
            [HiXClassId(ClassId = "MEDICAT_INFADMACT")] HiXObjectReference administerAction,
            ServiceViewOptions options);
    }
}
