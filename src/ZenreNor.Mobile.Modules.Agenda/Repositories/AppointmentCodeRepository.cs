/*
 * Exposes the appointment codes that belong to an agenda or to a sub-agenda, each as a collection
 * service caller. The caller is built from a matching service call definition by the inherited
 * Factory. The caller yields IAppointmentCode items backed by the AppointmentCode model. Nothing
 * here runs the call; the caller of these methods decides when to execute it.
 */
using System.Collections.Generic;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <inheritdoc cref="IAppointmentCodeRepository" />
    public class AppointmentCodeRepository : Repository, IAppointmentCodeRepository
    {
        /// <summary>
        /// Singleton instance for the repository.
        /// </summary>
        public static AppointmentCodeRepository Instance => (AppointmentCodeRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAppointmentCodeRepository>();

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IAppointmentCode>> GetAppointmentCodesForAgenda(IAgenda agenda)
        {
            // The definition carries the whole agenda object. The caller is typed to the interface
            // but fills concrete AppointmentCode instances.
            return Factory.CreateCollectionServiceCaller<IAppointmentCode, AppointmentCode>(new GetAppointmentCodesForAgendaServiceCallDefinition(agenda));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IAppointmentCode>> GetAppointmentCodesForSubagenda(ISubAgenda subagenda)
        {
            // This mirrors the agenda variant, but the definition is built from a sub-agenda
            // instead.
            return Factory.CreateCollectionServiceCaller<IAppointmentCode, AppointmentCode>(new GetAppointmentCodesForSubagendaServiceCallDefinition(subagenda));
        }
    }
}
