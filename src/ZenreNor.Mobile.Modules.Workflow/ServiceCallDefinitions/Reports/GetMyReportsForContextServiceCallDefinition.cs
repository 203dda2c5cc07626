/*
 * Builds the request that fetches the reports set up for the current user for one order report
 * type, and returns them as an ExchangeCollection. The report type is fixed at construction.
 * ExecuteCallAsync combines it with query options built from the call context, a fixed data
 * template and a view under the application view folder.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using static ZenreNor.Mobile.Modules.Workflow.Constants;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Reports
{
    /// <summary>
    /// This servicecall definition is used to retrieve the reports configured for the logged in user for the specific orderReportType
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetMyReportsForContextAsync))]
    internal class GetMyReportsForContextServiceCallDefinition : HasServiceCallDefinition<
        IOrderServiceAsync, ExchangeCollection>
    {
        /// <summary>
        /// Passed unchanged to the service on every execution; it is not checked for null or empty
        /// here.
        /// </summary>
        private readonly string _orderReportType;
        private string DataTemplate => "OverviewGeneratorObjectTemplate3";
        private string View => ApplicationInfo.ApplicationViewFolder + "ReportDescriptionView";

        protected override string ResultClassId => "OVZGEN_OVZGEN";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasLimited;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public GetMyReportsForContextServiceCallDefinition(string orderReportType)
        {
            _orderReportType = orderReportType;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The query options carry the data template and view named above, so the request is
            // built with both.
            var serviceQueryOptions = CreateQueryOptions(context, DataTemplate, View);
            var service = GetService(context);
            return await service.GetMyReportsForContextAsync(_orderReportType, serviceQueryOptions);
        }
    }
}
