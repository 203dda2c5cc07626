/*
 * Registers the agenda module's data access and localized strings with the services passed in.
 * Each repository interface is bound to a lambda that builds its concrete repository, so Register
 * itself constructs nothing; when and how often those factories run is up to the repository
 * service. The module's string resources are registered the same way under the key "Agenda".
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda
{
    public class AgendaModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IAgendaRepository>(() => new AgendaRepository());
            repositoryService.RegisterRepository<ISubAgendaRepository>(() => new SubAgendaRepository());
            repositoryService.RegisterRepository<IAppointmentRepository>(() => new AppointmentRepository());
            repositoryService.RegisterRepository<IHomecareActivitiesOverviewRepository>(() => new HomecareActivitiesOverviewRepository());
            repositoryService.RegisterRepository<ICancelReasonRepository>(() => new CancelReasonRepository());
            repositoryService.RegisterRepository<INonClientActivitiesRepository>(() => new NonClientActivitiesRepository());
            repositoryService.RegisterRepository<IAppointmentCodeRepository>(() => new AppointmentCodeRepository());
            repositoryService.RegisterRepository<IFieldLookupRepository>(() => new FieldLookupRepository());
            repositoryService.RegisterRepository<IAuthorizationRepository>(() => new AuthorizationRepository());
            repositoryService.RegisterRepository<IPatientAppointmentsRepository>(() => new PatientAppointmentsRepository());
            // The view models in this module look up their titles and failure messages with this
            // same "Agenda" key.
            resourceService.RegisterRepository(
                "Agenda",
                () => new ResourceRepository(Resources.Strings.ResourceManager));
        }
    }
}
