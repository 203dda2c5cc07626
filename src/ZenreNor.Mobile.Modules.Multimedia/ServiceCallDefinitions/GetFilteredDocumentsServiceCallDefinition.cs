/*
 * Queries patient multimedia documents page by page using caller-supplied parameters: a data
 * template, an optional view name, an optional filter set and an optional page size. The
 * constructor validates the parameters up front. ExecuteCallAsync turns them into query options
 * passed to GetPatientMultimediaDocumentsAsync, the operation named in the class attribute.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperationAttribute(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.GetPatientMultimediaDocumentsAsync))]
    internal class GetFilteredDocumentsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMultiMediaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly IServiceCallDefinitionParameters _parameters;

        protected override string ResultClassId { get; } = "MULTIMED_MULTMDOC";
        
        public GetFilteredDocumentsServiceCallDefinition(IServiceCallDefinitionParameters parameters)
        {
            _parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
            // A data template is mandatory because it is passed straight to CreateQueryOptions.
            // Null or empty throws at construction rather than when the call runs.
            if (string.IsNullOrEmpty(_parameters.DataTemplate))
            {
                throw new ArgumentNullException("DataTemplate cannot be null");
            }

            // Only a positive page size replaces the base class value; 0 or a negative number
            // leaves the inherited PageSize unchanged.
            if (parameters?.PageSize > 0)
            {
                PageSize = parameters.PageSize;
            }
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Encounter;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            string viewName = null;
            // An empty view name yields a null view, while a name such as "X" becomes
            // ApplicationViewFolder + "X".
            if(!string.IsNullOrEmpty(_parameters.ViewName))
            {
                viewName = ApplicationInfo.ApplicationViewFolder + _parameters.ViewName;
            }
            var queryOptions = CreateQueryOptions(context, _parameters.DataTemplate, viewName);
            queryOptions.DataOptions = ServiceDataOptions.Unlimited;

            // A supplied filter set replaces the query's filter options entirely instead of adding
            // to them.
            if(_parameters.FilterSet != null)
            {
                queryOptions.FilterOptions = _parameters.FilterSet;
            }
            
            return await GetService(context).GetPatientMultimediaDocumentsAsync(queryOptions).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
