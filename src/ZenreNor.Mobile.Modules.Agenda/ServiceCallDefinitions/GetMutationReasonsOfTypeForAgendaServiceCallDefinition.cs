using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Gets all active mutation reasons of the specified type for the agenda.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetAppointmentMutationReasonsOfTypeForAgendaAsync))]
    [RequiresHasDataTemplate("AppointmentMutationReasonTemplate")]
    public class GetMutationReasonsOfTypeForAgendaServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>, ISupportsCache
    {
        /// <summary>
        /// Only the agenda's ObjectId is kept, never the IAgenda itself. Both fields are the cache
        /// inputs, so each agenda and mutation type has its own cached reasons.
        /// </summary>
        private readonly HiXObjectReference _agendaId;
        private readonly AppointmentMutationReasonType _mutationType;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        public IEnumerable<CacheInput> Inputs => new CacheInput[] { CacheInput.For("agendaId", _agendaId), CacheInput.For("mutationType", _mutationType) };

        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.AppointmentMutationReason;

        /// <summary>
        /// Creates a new instance of the <see cref="GetMutationReasonsOfTypeForAgendaServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="agenda">The agenda for which the mutation reasons are required.</param>
        /// <param name="mutationType">The mutation type to include.</param>
        public GetMutationReasonsOfTypeForAgendaServiceCallDefinition(IAgenda agenda, AppointmentMutationReasonType mutationType)
        {
            // ObjectId is read at construction, so a null agenda throws here rather than when the
            // call executes.
            _agendaId = agenda.ObjectId;
            _mutationType = mutationType;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Not really useful (and will fail) but added so the call definition can be cloned.
        /// </remarks>
        internal GetMutationReasonsOfTypeForAgendaServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This template name must match the RequiresHasDataTemplate attribute on the class.
            // The CancellationReasons view is used for every mutation type.
            var queryOptions = CreateQueryOptions(context, "AppointmentMutationReasonTemplate", Views.CancellationReasons);

            // The mutation type is passed to the service, which filters on it.
            return GetService(context).GetAppointmentMutationReasonsOfTypeForAgendaAsync(_agendaId, _mutationType, queryOptions);
        }
    }
}
