/*
 * Fetches, as a paged lookup, the physicians who can receive a given order, narrowed by free-text
 * search. The caller sets SearchText through ISupportsCustomSearching and may change it between
 * executions. ExecuteCallAsync reads it at call time, so each call uses its current value. The
 * order reference, the optional view and the fixed PhysicianTemplate are captured at construction.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
    /// <summary>
    /// <para>Retrieves all the persons that should be able to recieve this order based on the order id.</para>
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetSearchablePhysiciansLookupAsync))]
    [Obsolete("Remove when all customers have migrated to HiX version 6.3 or higher")]
    public class GetSearchablePhysiciansLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode, ISupportsCustomSearching
    {
        private const string DataTemplate = "PhysicianTemplate";
        private readonly HiXObjectReference _orderId;
        /// <summary>
        /// Optional view; it stays null when the caller gives none, and null is then passed to
        /// CreateQueryOptions as is.
        /// </summary>
        private readonly string _view;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.System;

        /// <inheritdoc />
        protected override string ResultClassId => "CSZISLIB_ARTS";

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Lookup;

        /// <summary>
        /// It is read only inside ExecuteCallAsync, so a change made after construction affects the
        /// next call.
        /// </summary>
        public string SearchText { get; set; }

        /// <inheritdoc />
        public GetSearchablePhysiciansLookupServiceCallDefinition(HiXObjectReference orderId, string view = null)
        {
            _orderId = orderId;
            _view = view;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, DataTemplate, _view);
            // Null becomes an empty string, so the service always gets a non-null search text. For
            // example, an unset SearchText is sent as "".
            var search = SearchText ?? string.Empty;

            return await GetService(context).GetSearchablePhysiciansLookupAsync(_orderId, search, queryOptions);
        }
    }
}
