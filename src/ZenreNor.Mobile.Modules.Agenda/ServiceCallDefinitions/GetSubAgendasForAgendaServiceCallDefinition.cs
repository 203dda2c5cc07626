using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// <see cref="IServiceCallDefinition{TResult}"/> for retrieval of all subagendas for a certain agenda
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetSubAgendasForAgendaAsync))]
    internal class GetSubAgendasForAgendaServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// This is a full object reference, so its class id comes from the caller rather than being
        /// fixed here.
        /// </summary>
        private readonly HiXObjectReference _agendaId;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Most;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.Subagenda;

        /// <summary>
        /// Creates a new instance of <see cref="GetSubAgendasForAgendaServiceCallDefinition"/>
        /// </summary>
        /// <param name="agendaId">The ID of the agenda</param>
        public GetSubAgendasForAgendaServiceCallDefinition(HiXObjectReference agendaId)
        {
            // A null reference throws at construction. This also keeps the cache input below
            // non-null.
            _agendaId = agendaId ?? throw new ArgumentNullException(nameof(agendaId));
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // SubAgendaTemplate is used without version negotiation.
            var queryOptions = CreateQueryOptions(context,
                                                  DataTemplates.SubAgendaTemplate,
                                                  Views.MySubAgendas);

            // Results are sorted by the "Naam" field, ascending.
            queryOptions.SortOptions.Add(new SortOption("Naam", SortDirection.Ascending));

            return GetService(context).GetSubAgendasForAgendaAsync(_agendaId, queryOptions);
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // The cache entry is keyed by the agenda reference under "agendaId", so each
                // agenda has its own cached sub-agenda list.
                yield return CacheInput.For("agendaId", _agendaId);
            }
        }
    }
}
