/*
 * Drives a grouped, one-day nursing activity plan for the signed-in user's first nursing activity
 * view. The base class asks this class for the current activity view, a data provider and the
 * shift list. The data provider fetches the activities in the filter's calendar day and passes
 * them through the legacy group provider. Shifts come from the service, with an extra "no shift"
 * entry appended at the end.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Legacy;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities.Legacy;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.Legacy
{
    public class LegacyActivityPlanViewModel : BaseActivityPlanViewModel
    {
        private LegacyActivityPlanGroupProvider ActivityPlanGroupProvider { get; } = new LegacyActivityPlanGroupProvider();

        public LegacyActivityPlanViewModel()
        {
            // The command parameter must be a LegacyActivityGroup, because the cast throws for any
            // other type; the group's main activity item is passed on.
            AddFreeTextOrderActivityCommand = new AsyncCommand(async obj => await AddFreeTextOrderActivityAsync(((LegacyActivityGroup)obj).MainActivityViewItem));
            IsGrouped = true;
        }

        protected override async Task<ActivityView> DetermineCurrentActivityViewAsync()
        {
            ServiceCallResult<IEnumerable<ActivityView>> activityViews = await ActivityPlanRepository.Instance.GetMyNursingActivityViewsServiceCaller().ExecuteAsync();

            // Returns null when the service yields no views or a null result; otherwise only the
            // first view is loaded in full.
            return activityViews.Result == null || !activityViews.Result.Any()
                ? null
                : (await ActivityPlanRepository.Instance.GetNursingActivityViewServiceCaller(activityViews.Result.FirstOrDefault().ObjectId).ExecuteAsync()).Result;
        }

        protected override DataProvider DetermineDataProvider()
        {
            if (CurrentActivityView == null)
            {
                // With no activity view there is nothing to query, so the provider reports that
                // retrieval was not started.
                return DataProvider.CreateWithRetrievalNotInitiatedStatus();
            }

            // The time part of the filter date is dropped; a date of 14:30 on some day gives that
            // day's midnight up to the next midnight.
            DateTime fromDateTime = ActivityPlanFilter.Date.Date;
            DateTime tillDateTime = fromDateTime.AddDays(1);
            HiXObjectReference activityViewObjectReference = CurrentActivityView.ObjectId;
            IServiceCaller<IEnumerable<Activity>> serviceCallerDataRetrieval = ActivityPlanRepository.Instance.NursingActivitiesForPatientServiceCaller(
                activityViewObjectReference, fromDateTime, tillDateTime);

            // Notifies the selected date and index so the view stays in step with the filter used
            // for this query.
            RaisePropertyChanged(nameof(SelectedDate));
            RaisePropertyChanged(nameof(SelectedIndex));

            return DataProvider.CreateWithServiceCallerStatus(
                serviceCallerDataRetrieval,
                arg => GroupActivities((IEnumerable<Activity>) arg));
        }

        private ObservableCollection<LegacyActivityGroup> GroupActivities(IEnumerable<Activity> activities)
        {
            return new ObservableCollection<LegacyActivityGroup>(ActivityPlanGroupProvider.DetermineActivityGroups(CurrentActivityView, activities, ActivityPlanFilter));
        }

        protected override async Task<List<Shift>> DetermineShiftsAsync()
        {
            List<Shift> shifts = (await ActivityPlanRepository.Instance.GetNursingShiftsServiceCaller().ExecuteAsync()).Result.ToList();
            // Appended after the service's shifts, so it is always the last entry.
            shifts.Add(new Shift(ResourceService.GetResource("Nursing", "NursingNoShift")));

            return shifts;
        }
    }
}
