/*
 * Fetches multimedia documents grouped per order or function as a paged collection via
 * GetMultimediaDocumentsForOrdersOrFunctionAsync. ExecuteCallAsync builds query options from the
 * MultimediaGroupedCollectionMetaData template and the MultimediaGroupedCollection view. It sets a
 * single sort on MultiMediaDocument.Ouderdomdatum and passes the accession reference alongside.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    /// <summary>
    /// Element is <see cref="MultimediaGroupedCollection"/>
    /// </summary>
    [RequiresHasOperation(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.GetMultimediaDocumentsForOrdersOrFunctionAsync))]
    internal class GetMultimediaDocumentsForOrdersOrFunctionServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMultiMediaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and is then passed to the service
        /// as null.
        /// </summary>
        private readonly HiXObjectReference _accessionId;

        protected override sealed ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;
        
        protected sealed override string ResultClassId => "MULTIMED_MULTMDOC";

        public GetMultimediaDocumentsForOrdersOrFunctionServiceCallDefinition()
        {
        }

        public GetMultimediaDocumentsForOrdersOrFunctionServiceCallDefinition(HiXObjectReference accessionId)
        {
            _accessionId = accessionId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "MultimediaGroupedCollectionMetaData", ApplicationInfo.ApplicationViewFolder + "MultimediaGroupedCollection", ServiceDataOptions.Optimize);
            // Assigning a new SortOptionItems discards any sort CreateQueryOptions supplied, so
            // this single key is the only ordering sent with the query.
            queryOptions.SortOptions = new SortOptionItems { new SortOption("MultiMediaDocument.Ouderdomdatum") };
            queryOptions.DataOptions = ServiceDataOptions.Default;
            
            return await GetService(context).GetMultimediaDocumentsForOrdersOrFunctionAsync(_accessionId, queryOptions);
        }
    }
}
