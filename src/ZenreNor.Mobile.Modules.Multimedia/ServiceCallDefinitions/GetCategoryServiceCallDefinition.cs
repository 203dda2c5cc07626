/*
 * Fetches multimedia categories from the multimedia service as a collection, sorted on
 * "Omschrijving" and optionally narrowed to one "CategorieID". Before querying, it asks the
 * version checker whether the server offers GetMyCategoriesForAddDocumentAsync. It calls that
 * operation when it does and GetMyCategoriesAsync otherwise, and both receive the same query
 * options.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class GetCategoryServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeCollection>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// An empty string means no category filter. The parameterless constructor sets it that
        /// way, while the other constructor rejects null, so the filter check only ever sees a
        /// string.
        /// </summary>
        private readonly string _objectId;

        protected override string ResultClassId { get; } = "MULTIMED_MULTCATE";

        public GetCategoryServiceCallDefinition()
        {
            _objectId = string.Empty;
        }

        public GetCategoryServiceCallDefinition(string objectId)
        {
            _objectId = objectId ?? throw new ArgumentNullException(nameof(objectId));
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Stays false when the version check throws, so any failure there falls back to
            // GetMyCategoriesAsync.
            var hasGetMyCategoriesForAddDocument = false;
            try
            {
                hasGetMyCategoriesForAddDocument =
                    await VersionChecker.ServiceOperationsExistsAsync("GetMyCategoriesForAddDocumentAsync").ConfigureAwait(false);
            }
            catch(Exception e)
            {
                var message = e.Message;
            }

            var queryOptions = CreateQueryOptions(context, "MultiMediaCategoryTemplate",
                ApplicationInfo.ApplicationViewFolder + "MultimediaCategory");

            queryOptions.SortOptions = new SortOptionItems
            {
                new SortOption("Omschrijving")
            };

            // With the default constructor the value is empty, so no "CategorieID" filter is added
            // and every category is requested.
            if (!string.IsNullOrEmpty(_objectId))
            {
                queryOptions.FilterOptions.Filters.Add(new FilterExpression("CategorieID", FilterOperator.Equal,
                    new FilterStringValue(_objectId)));
            }

            if (hasGetMyCategoriesForAddDocument)
            {
                return await GetService(context).GetMyCategoriesForAddDocumentAsync(queryOptions).ConfigureAwait(continueOnCapturedContext: false);
            }

            return await GetService(context).GetMyCategoriesAsync(queryOptions).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Returns null as this call's cache inputs.
        /// </summary>
        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
    }
}
