/*
 * Fetches patient documents grouped on the given fields, newest first by
 * "MultiMediaDocument.Ouderdomdatum", through GetPatientDocumentsAsync with unlimited data
 * options. Each execution first resolves the data template. It uses
 * "MobileMultimediaGroupedCollectionMetaData" when the version checker reports it exists, and
 * otherwise the value held in _dataTemplate, which starts as
 * "MultimediaGroupedCollectionMetaData".
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasDataTemplateAttribute("MultimediaGroupedCollectionMetaData")]
    internal class GetGroupedCollectionServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMultiMediaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string[] _groupByFields;

        protected string _dataTemplate = "MultimediaGroupedCollectionMetaData";

        protected override string ResultClassId { get; } = "MULTIMED_GROUPEDCOLL";

        public GetGroupedCollectionServiceCallDefinition(string[] groupByFields)
        {
            // A null argument falls back to grouping on "Ouderdomdatum" alone; an empty array is
            // kept as given.
            _groupByFields = groupByFields ?? new[]
            {
                "Ouderdomdatum"
            };
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Encounter;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The result is stored back in the field, so a later execution whose check fails falls
            // back to whichever template was chosen last.
            _dataTemplate = await GetDataTemplate();

            var queryOptions = CreateQueryOptions(context, _dataTemplate, ApplicationInfo.ApplicationViewFolder + "MultimediaGroupedCollection");
            queryOptions.SortOptions = new SortOptionItems
            {
                new SortOption("MultiMediaDocument.Ouderdomdatum", SortDirection.Descending)
            };

            queryOptions.DataOptions = ServiceDataOptions.Unlimited;

            return await GetService(context).GetPatientDocumentsAsync(_groupByFields, queryOptions).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Exposes null as the cache inputs.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;
        
        private async Task<string> GetDataTemplate()
        {
            if (await VersionChecker.DataTemplatesExistsAsync("MobileMultimediaGroupedCollectionMetaData"))
            {
                return "MobileMultimediaGroupedCollectionMetaData";
            }
            return _dataTemplate;
        }
    }
}
