/*
 * Wraps the plan-object repository's lookup of patient appointments inside one group appointment
 * as this provider's service caller. The repository is taken from the service locator's repository
 * service, and while the group appointment is null no caller is created.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    internal class AppointmentsInGroupDataProvider : ServiceCallerBaseDataProvider
    {
        private readonly IObjectModel _groupAppointment;

        public AppointmentsInGroupDataProvider(IObjectModel groupAppointment)
        {
            _groupAppointment = groupAppointment;
        }

        protected override Task<bool> CanCreateServiceCaller()
        {
            // Reports false only for a null group appointment; no other condition is checked.
            return Task.FromResult(_groupAppointment != null);
        }

        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            return Task.FromResult<IServiceCaller>(ServiceLocator.Default
                .GetService<IRepositoryService>()
                .GetRepository<IPlanObjectRepository>()
                .GePatientAppointmentsInGroupAsPlanObjects(_groupAppointment));
        }
    }
}
