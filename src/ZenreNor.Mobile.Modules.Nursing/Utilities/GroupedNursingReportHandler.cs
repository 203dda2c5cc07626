/*
 * Groups grouped nursing reports into display groups keyed by their exact DateTime, and decides
 * whether a selected report item may be opened for editing. CanOpenEditNursingReportShift reads a
 * flag that only SetNewUpdateRouteAvailableAsync sets. Until that call completes, the flag stays
 * false and indicator scores are refused. Reports with equal DateTime values are merged by
 * appending their items to one existing group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities
{
    public class GroupedNursingReportHandler : BaseNursingReportHandler
    {
        /// <summary>
        /// Stays false until SetNewUpdateRouteAvailableAsync completes, so indicator score items
        /// cannot be edited before then.
        /// </summary>
        private bool _isNewUpdateRouteAvailable = false;

        /// <summary>
        /// Determines if we can allow the user to open the screen to edit a nursing report.
        /// </summary>
        /// <param name="selectedNursingReportItem">The selected nursing report item.</param>
        /// <returns>True if allowed, false if not.</returns>
        public bool CanOpenEditNursingReportShift(object selectedNursingReportItem)
        {
            // Earlier NVO versions will not be allowed to edit indicator scores
            if (!this._isNewUpdateRouteAvailable && selectedNursingReportItem is IndicatorScoreHolder)
            {
                return false;
            }

            // A null item casts to null, and the data holder is then asked with a null ObjectId.
            // Any other non-BaseReportHolder type throws an InvalidCastException.
            var baseReportHolder = (BaseReportHolder)selectedNursingReportItem;
            var nursingReportDataHolder = NursingReportDataHolder.Instance;

            var canAddOrUpdateReport = nursingReportDataHolder.GetCanAddOrUpdateReport(baseReportHolder?.ProblemRegistration?.ObjectId);
            if (!canAddOrUpdateReport)
            {
                return false;
            }

            return true;
        }

        public override ObservableCollection<NursingReportItemsGroup> GroupReportItems(IEnumerable<IObjectModel> reportsToGroup, bool groupByProblemRegistration)
        {
            if (reportsToGroup == null)
            {
                return null;
            }

            var groups = new ObservableCollection<NursingReportItemsGroup>();
            // The foreach casts each element to GroupedNursingReport, so other IObjectModel types
            // throw here.
            foreach (GroupedNursingReport item in reportsToGroup)
            {
                var group = FindOrCreateGroup(item, groups);
                // FindOrCreateGroup may return a group already in the list, after appending items
                // to it. The Contains check keeps that group from being added twice.
                if (!groups.Contains(group))
                {
                    groups.Add(group);
                }

                if (groupByProblemRegistration)
                {
                    // Only the first item of each grouped report gets the problem registration
                    // title.
                    item.AllReportItems.FirstOrDefault().ShowProblemRegistrationTitle = true;
                }
            }

            return groups;
        }

        private NursingReportItemsGroup FindOrCreateGroup(GroupedNursingReport groupedNursingReport, ObservableCollection<NursingReportItemsGroup> nursingReportItemsGroups)
        {
            // Groups match on full DateTime equality, including the time of day. Two reports at
            // 08:00 on the same day merge, while 08:00 and 16:00 produce two groups.
            var existingGroup = nursingReportItemsGroups.FirstOrDefault(g => g.DateTime.Equals(groupedNursingReport.DateTime));
            if (existingGroup == null || !nursingReportItemsGroups.Any())
            {
                return new NursingReportItemsGroup(groupedNursingReport.DateTime, groupedNursingReport.Shift, groupedNursingReport.AllReportItems);
            }

            foreach (var item in groupedNursingReport.AllReportItems)
            {
                existingGroup.Add(item);
            }

            return existingGroup;
        }

        public async Task SetNewUpdateRouteAvailableAsync()
        {
            // Probes the shift service caller with the current time, and its availability becomes
            // the edit flag.
            this._isNewUpdateRouteAvailable =
                await NursingReportRepository.Instance
                    .GetGroupedNursingReportsServiceCallerForShift(DateTime.Now, null)
                    .IsAvailableAsync();
        }
    }
}
