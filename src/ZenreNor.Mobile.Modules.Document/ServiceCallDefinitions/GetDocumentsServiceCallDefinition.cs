using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Document.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Document.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition for getting documents.
    /// </summary>
    [RequiresHasOperation(typeof(IDocumentServiceAsync), "GetDocumentsAsync")]
    internal class GetDocumentsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IDocumentServiceAsync>
    {
        private string _viewName;
        private FilterSet _filter;

        /// <summary>
        /// Initializes a new instance of <see cref="GetDocumentsServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="viewName">Name of a view, optional parameter.</param>
        /// <param name="filter">Filter set for the document overview.</param>
        internal GetDocumentsServiceCallDefinition(string viewName = null, FilterSet filter = null)
        {
            _viewName = viewName;
            _filter = filter;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.UseClientDatabase;

        /// <inheritdoc />
        protected override string ResultClassId => "WI_DOCUMENT";

        /// <inheritdoc/>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, null, _viewName, ServiceDataOptions.DocumentProperty);
            // A null filter leaves the query unfiltered.
            queryOptions.FilterOptions = _filter;

            // DateTime.MinValue passed as the first argument applies no lower date bound to the
            // query.
            return GetService(context).GetDocumentsAsync(DateTime.MinValue, queryOptions);
        }
    }
}
