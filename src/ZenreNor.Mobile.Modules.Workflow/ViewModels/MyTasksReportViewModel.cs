/*
 * Configures a task report list for the MyTasks view with a fixed view name and multi-row
 * execution. It builds the report's filter groups so that each filter input lookup goes through
 * the order repository's MyTasks lookup. It then builds a paged service caller from the report and
 * the current filter values.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    /// <summary>
    /// View model to show a configurable MyTasks report in a list.
    /// </summary>
    public class MyTasksReportViewModel : ConfigurableTaskReportViewModel
    {
        /// <inheritdoc />
        protected override string ViewName { get; } = "MyTasksView";

        /// <inheritdoc />
        protected override ReportExecutionType ReportExecutionType { get; } = ReportExecutionType.MultipleRows;

        /// <inheritdoc />
        public MyTasksReportViewModel(IReport report) : base(report)
        {
        }

        /// <inheritdoc />
        protected override async Task SetFilterGroups()
        {
            // The lookup delegate passes on the report, parameter object id and input value, and
            // drops the execution type argument. Every filter lookup for this report therefore
            // uses the MyTasks lookup.
            var filterGroups = await ReportFilter.InitFiltersWithExternalLookUpAsync(Report, null, ReportExecutionType, (report, parameterObjectId, inputValue, reportExecutionType) =>
                    OrderRepository.Instance.GetMyTasksReportInputValueLookupServiceCaller(report, parameterObjectId, inputValue));

            // The property is set only once the awaited filter groups exist.
            FilterGroups = filterGroups;
        }

        /// <inheritdoc />
        protected override void SetServiceCaller()
        {
            // No parameter object is given (null). The current FilterValues and ViewName shape the
            // request, and AsPager wraps the caller before it is stored.
            ServiceCaller = OrderRepository.Instance.GetTasksForMyTasksReportServiceCaller(Report, null, FilterValues, ViewName).AsPager();
        }
    }
}
