/*
 * Builds callers that fetch cancellation, blockade and mutation reasons, all mapped to
 * CancellationReason models. The two blockade methods are async only because they first ask
 * VersionChecker whether a newer definition is supported. If it is not, they fall back to
 * GetBlockadeReasonsServiceCallDefinition. Even then they return a caller, not the reasons
 * themselves, so the caller still has to be executed afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Repository for the appointment cancel reasons
    /// </summary> 
    public class CancelReasonRepository : Repository, ICancelReasonRepository
    {
        /// <summary>
        /// The one and only instance of the CancelReason repository
        /// </summary> 
        public static CancelReasonRepository Instance => (CancelReasonRepository) ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<ICancelReasonRepository>();

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<ICancellationReason>> GetReasonsForCancellingAppointment()
        {
            return Factory.CreateCollectionServiceCaller<ICancellationReason, CancellationReason>(new GetCancellationReasonsServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<bool> CanRegisterCancellationReason(HiXObjectReference appointmentId)
        {
            // Takes only the appointment's object reference. The returned bool tells whether a
            // cancellation reason must be registered for that appointment.
            return Factory.CreateServiceCaller(new GetCancellationReasonRequiredServiceCallDefinition(appointmentId));
        }

        /// <inheritdoc/>        
        public async Task<IServiceCaller<IEnumerable<ICancellationReason>>> GetBlockadeReasonsAsync()
        {
            // Prefers the executer-specific blockade list when it is supported. Otherwise the
            // generic blockade list is used, so callers get reasons from either version.
            if (await GetBlockadeReasonsForExecuterAvailableAsync())
                return Factory.CreateCollectionServiceCaller<ICancellationReason, CancellationReason>(new GetBlockadeReasonsForExecuterServiceCallDefinition());

            return Factory.CreateCollectionServiceCaller<ICancellationReason, CancellationReason>(new GetBlockadeReasonsServiceCallDefinition());
        }

        /// <inheritdoc />
        public async Task<IServiceCaller<IEnumerable<ICancellationReason>>> GetBlockadeReasonsForAgendaAsync(IAgenda agenda)
        {
            // The version check targets the agenda-aware mutation reason definition. Its result
            // decides between an agenda-specific list and the generic one.
            bool mutationReasonsForAgendaAreAvailable = await VersionChecker.IsAvailableAsync<GetMutationReasonsOfTypeForAgendaServiceCallDefinition>();
            
            if (mutationReasonsForAgendaAreAvailable)
                return Factory.CreateCollectionServiceCaller<ICancellationReason, CancellationReason>(new GetMutationReasonsOfTypeForAgendaServiceCallDefinition(agenda, AppointmentMutationReasonType.Block));

            // In the fallback the agenda argument is not used, and the generic blockade list is
            // returned.
            return Factory.CreateCollectionServiceCaller<ICancellationReason, CancellationReason>(new GetBlockadeReasonsServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<ICancellationReason>> GetMutationReasonsOfTypeForAgenda(IAgenda agenda, AppointmentMutationReasonType mutationType)
        {
            // Unlike GetBlockadeReasonsForAgendaAsync, this makes no availability check. Callers
            // must know the definition is supported before executing it.
            return Factory.CreateCollectionServiceCaller<ICancellationReason, CancellationReason>(new GetMutationReasonsOfTypeForAgendaServiceCallDefinition(agenda, mutationType));
        }

        /// <summary>
        /// Checks if the service call to GetBlockadeReasonsForExecuter is available
        /// </summary> 
        /// <returns>service call availability</returns>
        private async Task<bool> GetBlockadeReasonsForExecuterAvailableAsync()
        {
            return await VersionChecker.IsAvailableAsync<GetBlockadeReasonsForExecuterServiceCallDefinition>();
        }
    }
}
