/*
 * Fetches pathology results for the patient in the call context. ExecuteCallAsync builds query
 * options from the context, the pathology data template, the view path and entity links, then
 * hands them to the results service obtained through the inherited GetService.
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
    /// Retrieves the pathology results of the patient in the call's context, page by page.
    /// </summary>
    internal class GetPathologyResultsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IResultsServiceAsync>
    {
        /// <summary>
        /// The application view folder followed by "PathologyResult"; it is passed to
        /// CreateQueryOptions together with the template.
        /// </summary>
        private static readonly string PatientPathologyResultsView = $"{ApplicationInfo.ApplicationViewFolder}PathologyResult";
        private const string DefaultPathologyDataTemplate = "PathologyResultTemplate";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.General;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, DefaultPathologyDataTemplate, PatientPathologyResultsView, ServiceDataOptions.EntityLinks);
            // The query options are the only argument, and the returned collection is passed back
            // unchanged.
            return await GetService(context).GetPathologyResultsAsync(queryOptions);
        }

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "PATHO_PA_OND";
    }
}
