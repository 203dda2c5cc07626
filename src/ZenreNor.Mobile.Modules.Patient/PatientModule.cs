/*
 * Registers the Patient module's data repositories and its string resources with the core
 * services. Each registration passes a factory delegate rather than an instance, so Register
 * builds no repository itself. The resource repository is keyed by "Patient", the name the view
 * models below use when they look up their strings.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Repositories;

namespace ZenreNor.Mobile.Modules.Patient
{
    /// <summary>
    ///     Defines the <see cref="IModule"/> instance for the Patient module.
    /// </summary>
    public class PatientModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Register data repositories.
            repositoryService.RegisterRepository<IPatientMruRepository>(() => new PatientMruRepository());
            // Each interface is bound to one concrete type: a view model that asks the repository
            // service for IPatientRepository or IEmergencyReasonRepository gets what these
            // factories build.
            repositoryService.RegisterRepository<IPatientRepository>(() => new PatientRepository());
            repositoryService.RegisterRepository<IEmergencyReasonRepository>(() => new EmergencyReasonRepository());
            repositoryService.RegisterRepository<IPatientContactRepository>(() => new PatientContactRepository());
            repositoryService.RegisterRepository<IGeneralPractitionerRepository>(() => new GeneralPractionerRepository());
            // Register resource repositories.
            resourceService.RegisterRepository("Patient",
                () => new ResourceRepository(Resources.Strings.ResourceManager));
        }
    }
}
