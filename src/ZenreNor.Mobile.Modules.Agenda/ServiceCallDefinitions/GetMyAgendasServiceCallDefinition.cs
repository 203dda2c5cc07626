using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// <see cref="IServiceCallDefinition{TResult}"/> for the retrieval of all my agendas.
    /// </summary>
    internal class GetMyAgendasServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Most;

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template is passed. NonHistoric is the only data option, and DataAccessMode
            // is Most.
            var queryOptions = CreateQueryOptions(context, null, Views.MyAgendas, ServiceDataOptions.NonHistoric);

            // Sort options are added to the created options object, so they are included in the
            // request.
            queryOptions.SortOptions.Add(new SortOption("Naam", SortDirection.Ascending));

            // Results are cached (Inputs is null) and the call still runs live in offline mode.
            return GetService(context).GetMyAgendasAsync(queryOptions);
        }

        /// <inheritdoc />
        IEnumerable<CacheInput> ISupportsCache.Inputs => null;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.Agenda;
    }
}
