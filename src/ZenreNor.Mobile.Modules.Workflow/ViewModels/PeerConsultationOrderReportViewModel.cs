/*
 * Configures an order report list for the peer consultation view with a fixed view name and
 * multi-row execution. Filter groups come from the report, and their input lookups use the order
 * repository's peer consultation lookup. The service caller that fetches the orders is built from
 * the report and the current filter values and wrapped with AsPager.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    /// <summary>
    /// View model to show a peer consultation order report in a list.
    /// </summary>
    public class PeerConsultationOrderReportViewModel : ConfigurableOrderReportViewModel
    {
        /// <inheritdoc />
        protected override string ViewName { get; } = "PeerConsultationOrdersView";

        /// <inheritdoc />
        protected override ReportExecutionType ReportExecutionType { get; } = ReportExecutionType.MultipleRows;

        /// <inheritdoc />
        public PeerConsultationOrderReportViewModel(IReport report) : base(report)
        {
        }

        /// <inheritdoc />
        protected override async Task SetFilterGroups()
        {
            // Filters are set up without a parameter object (null). Inside the delegate, the
            // report, parameter object id and input value go to the peer consultation lookup, and
            // the execution type argument is ignored.
            var filterGroups = await ReportFilter.InitFiltersWithExternalLookUpAsync(Report, null, ReportExecutionType, (report, parameterObjectId, inputValue, reportExecutionType) =>
                    OrderRepository.Instance.GetPeerConsultationReportInputValueLookupServiceCaller(report, parameterObjectId, inputValue));

            // FilterGroups is replaced in one step with the finished set.
            FilterGroups = filterGroups;
        }

        /// <inheritdoc />
        protected override void SetServiceCaller()
        {
            // The order request gets no parameter object. It is rebuilt from the current
            // FilterValues each time this method runs.
            ServiceCaller = OrderRepository.Instance.GetOrdersForPeerConsultationReportServiceCaller(Report, null, FilterValues, ViewName).AsPager();
        }
    }
}
