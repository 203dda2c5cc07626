/*
 * Registers the Medication module's services with the host: eight repository interfaces are each
 * paired with a lambda that constructs the matching concrete repository, and the module's
 * localized strings are registered under the name "Medication".
 */
namespace ZenreNor.Mobile.Modules.Medication
{
    using ZenreNor.Mobile.Core.Extensibility;
    using ZenreNor.Mobile.Core.Globalization;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Medication.Repositories;
    using ZenreNor.Mobile.Modules.Medication.Resources;

    /// <summary>
    ///   Provides logic to Medication to support extensibility.
    /// </summary>
    /// <seealso cref="IModule" />
    public class MedicationModule : IModule
    {
        /// <summary>
        ///   Registers all the services a module needs to work.
        /// </summary>
        /// <param name="repositoryService">The repository service.</param>
        /// <param name="resourceService">The resource service.</param>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Callers resolve repositories by interface type, as GetRepository<IPatientRepository>
            // does elsewhere, so changing which class backs an interface only requires editing its
            // lambda here.
            repositoryService.RegisterRepository<IPrescriptionRepository>(() => new PrescriptionRepository());
            repositoryService.RegisterRepository<IAdministrationRepository>(() => new AdministrationRepository());
            repositoryService.RegisterRepository<IInfusionRepository>(() => new InfusionRepository());
            repositoryService.RegisterRepository<IAdministerActionRepository>(() => new AdministerActionRepository());
            repositoryService.RegisterRepository<IAdministerActionDraftRepository>(() => new AdministerActionDraftRepository());
            repositoryService.RegisterRepository<IPrescriptionDraftRepository>(() => new PrescriptionDraftRepository());
            repositoryService.RegisterRepository<IPrescriptionTemplateRepository>(() => new PrescriptionTemplateRepository());
            repositoryService.RegisterRepository<IMedicationAgreementRepository>(() => new MedicationAgreementRepository());

            // The name "Medication" is the key these resources are registered under, and the
            // ResourceRepository reads its text from the Strings resource manager.
            resourceService.RegisterRepository("Medication", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
