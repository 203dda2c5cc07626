/*
 * Builds service callers for sub-agendas, free time slots and locations through the repository
 * Factory. Each caller is paired with a call definition and returned without being executed.
 * SubAgendasServiceCaller first probes whether the agenda-reference call is available. If it is
 * not, the method falls back to a definition built from the agenda's first object id. Instance
 * resolves the registered ISubAgendaRepository through the service locator and casts it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <inheritdoc cref="ISubAgendaRepository"/>
    public class SubAgendaRepository : Repository, ISubAgendaRepository
    {
        /// <summary>
        /// The singleton instance of this repository.
        /// </summary>
        public static SubAgendaRepository Instance => (SubAgendaRepository) ServiceLocator.Default.GetService<IRepositoryService>()
            .GetRepository<ISubAgendaRepository>();

        /// <inheritdoc cref="ISubAgendaRepository.SubAgendasServiceCaller"/>
        public async Task<IServiceCaller<IEnumerable<ISubAgenda>>> SubAgendasServiceCaller(HiXObjectReference agendaId)
        {
            // The caller probed for availability is discarded, and a fresh one is created for the
            // return value.
            if (await GetSubAgendasForAgendaServiceCaller(agendaId).IsAvailableAsync())
                return GetSubAgendasForAgendaServiceCaller(agendaId);

            // ObjectIds[0] requires the agenda reference to hold at least one id; an empty id list
            // throws.
            return Factory.CreateCollectionServiceCaller<ISubAgenda, Models.SubAgendaObject>(new GetSubAgendasServiceCallDefinition(agendaId.ObjectIds[0]));
        }

        /// <inheritdoc cref="ISubAgendaRepository.GetSubAgendasForAgendaServiceCaller"/>
        public IServiceCaller<IEnumerable<ISubAgenda>> GetSubAgendasForAgendaServiceCaller(HiXObjectReference agendaId)
        {
            return Factory.CreateCollectionServiceCaller<ISubAgenda, Models.SubAgendaObject>(new GetSubAgendasForAgendaServiceCallDefinition(agendaId));
        }

        /// <inheritdoc cref="ISubAgendaRepository.GetFreeTimeSlotsForSubagenda"/>
        public IServiceCaller<IEnumerable<ITimeSlot>> GetFreeTimeSlotsForSubagenda(IEnumerable<ISubAgenda> subagendas, IAppointmentCode appointmentCode, ILocation location, DateTime searchDate)
        {
            // Results are mapped to Models.TimeSlot and exposed as ITimeSlot.
            return Factory.CreateCollectionServiceCaller<ITimeSlot, Models.TimeSlot>(new GetFreeTimeSlotsForSubagendaServiceCallDefinition(subagendas, appointmentCode, location, searchDate));
        }
        
        /// <summary>
        /// There is no fixed model type here. Each exchange object is converted by
        /// ISystemRepository.GetSpecificModelForExchangeObject, and any result that is not an
        /// ILocation becomes null through the as cast.
        /// </summary>
        public IServiceCaller<IEnumerable<ILocation>> GetLocationsForSubagenda(ISubAgenda subagenda)
        {
            return Factory.CreateCollectionServiceCaller<ILocation>(new GetLocationsForSubagendaServiceCallDefinition(subagenda), obj => RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(obj) as ILocation);
        }
    }
}
