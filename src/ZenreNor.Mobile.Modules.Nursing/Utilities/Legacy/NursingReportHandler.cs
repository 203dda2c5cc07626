/*
 * Groups legacy reports by calendar date and shift into display groups, and can mark where the
 * problem registration changes within each group. It also handles editing: CanEditReport checks
 * permission, and NavigateToUpdateReportViewAsync opens the update view and copies the edited text
 * back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities.Legacy
{
    public class NursingReportHandler : BaseNursingReportHandler
    {
        public override ObservableCollection<NursingReportItemsGroup> GroupReportItems(IEnumerable<IObjectModel> reportsToGroup, bool groupByProblemRegistration)
        {
            if (reportsToGroup == null)
            {
                return null;
            }

            // The key is the date part plus the Shift, so reports at different times on the same
            // day and shift share one group. Each element is cast to Report.
            var groups = new ObservableCollection<NursingReportItemsGroup>(
                from Report report in reportsToGroup
                group report by new
                {
                    report.DateTime.Date,
                    report.Shift
                }
                into dateTimeGroup
                select new NursingReportItemsGroup(
                    dateTimeGroup.Key.Date, dateTimeGroup.Key.Shift, from item in dateTimeGroup select new ReportHolder(item)
                    )
            );

            if (groupByProblemRegistration)
            {
                groups.ToList().ForEach(group =>
                {
                    DetermineToShowProblemRegistration(group);
                });
            }

            return groups;
        }

        private void DetermineToShowProblemRegistration(NursingReportItemsGroup group)
        {
            ProblemRegistration prevProblemRegistration = null;

            foreach (var holder in group)
            {
                // The title appears on the first holder and wherever the registration differs from
                // the previous holder. For A, A, B, A, titles show on the 1st, 3rd and 4th
                // holders.
                if (prevProblemRegistration == null || holder.ProblemRegistration.ObjectId != prevProblemRegistration.ObjectId)
                {
                    holder.ShowProblemRegistrationTitle = true;
                    prevProblemRegistration = holder.ProblemRegistration;
                }
            }
        }

        public bool CanEditReport(ReportHolder holder)
        {
            // Both the global update flag and the report's own CanUpdateReport must be true.
            return NursingReportDataHolder.Instance.HasCallsToUpdateReport.Value && holder.Report.CanUpdateReport;
        }

        public async Task NavigateToUpdateReportViewAsync(ReportHolder holder)
        {
            Report report = await ActionLink.ExecuteAsync<Report>("NursingReport/ShowUpdateReportView", holder.Report);

            // A null result leaves the report untouched. Otherwise only the description and the
            // RTF flag are copied back.
            if (report != null)
            {
                holder.Report.Description = report.Description;
                holder.Report.HasRtfFormatting = report.HasRtfFormatting;
            }
        }
    }
}
