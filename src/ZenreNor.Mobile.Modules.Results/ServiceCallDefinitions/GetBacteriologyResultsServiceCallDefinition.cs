/*
 * Builds and runs the paged bacteriology-results query against the results service.
 * ExecuteCallAsync starts from base query options with the default template, the view and entity
 * links, plus a three-key sort. It switches to a newer template and a two-key sort only when the
 * server reports that template exists, then calls the service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Results.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Results.ServiceCallDefinitions
{
    /// <summary>
    /// The GetBacteriologyResultsServiceCallDefinition class must be used to faciliate the retrieval of bacteria results from the dservice.
    /// </summary>
    internal class GetBacteriologyResultsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IResultsServiceAsync>
    {
        /// <summary>
        /// Built at type load by appending "BacteriologyResult" to the application view folder; the
        /// interpolation is why it is static readonly rather than const.
        /// </summary>
        private static readonly string PatientBacteriologyResultsView = $"{ApplicationInfo.ApplicationViewFolder}BacteriologyResult";
        private const string DefaultBacteriologyDataTemplate = "BacteriologyResultTemplate";
        private const string BacteriologyResultTemplate1 = "BacteriologyResultTemplate1";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.General;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, DefaultBacteriologyDataTemplate, PatientBacteriologyResultsView, ServiceDataOptions.EntityLinks);
            queryOptions.SortOptions = new SortOptionItems
                                           {
                                               new SortOption("MonsterDatum", SortDirection.Ascending),
                                               new SortOption("Omschrijving", SortDirection.Ascending),
                                               new SortOption("Aanvrager.Naam.Lijstnaam", SortDirection.Descending)
                                           };
            // When BacteriologyResultTemplate1 exists, it replaces both the template and the sort;
            // otherwise the default template and the three-key sort stay in force.
            if (await VersionChecker.DataTemplatesExistsAsync(BacteriologyResultTemplate1))
            {
                queryOptions.DataTemplate = BacteriologyResultTemplate1;
                // Cleared first so the three default sort keys don't stay ahead of the new ones;
                // the result sorts only by MonsterDatum, then OnderzoekNr.
                queryOptions.SortOptions.Clear();
                queryOptions.SortOptions.AddRange(new[]
                                                      {
                                                      new SortOption("MonsterDatum", SortDirection.Ascending),
                                                      new SortOption("OnderzoekNr", SortDirection.Ascending)});
            }
            return await GetService(context).GetBacteriologyResultsAsync(queryOptions);
        }

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "BACLAB_PA_OND";
    }
}
