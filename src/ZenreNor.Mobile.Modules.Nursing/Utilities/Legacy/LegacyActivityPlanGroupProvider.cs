/*
 * Builds the activity groups for a legacy activity plan. Activities are sorted by time and then
 * filtered by completion and shift. They are then either put into one ungrouped group or spread
 * over category groups taken from the activity view. DetermineActivityGroups filters and then
 * fills; grouping by category creates groups from the view, places the activities, and drops empty
 * groups. The filtering is deferred LINQ, so it runs while the groups are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Models.Legacy;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities.Legacy
{
    internal class LegacyActivityPlanGroupProvider
    {
        /// <summary>
        /// Returns null when the view or the activities are null. activityPlanFilter is
        /// dereferenced without a check.
        /// </summary>
        internal List<LegacyActivityGroup> DetermineActivityGroups(ActivityView currentActivityView, IEnumerable<Activity> allActivities, ActivityPlanFilter activityPlanFilter)
        {
            if (currentActivityView == null || allActivities == null)
                return null;

            var filteredActivities = GetFilteredActivities(allActivities, activityPlanFilter);
            return FillActivityGroups(filteredActivities, currentActivityView, activityPlanFilter);
        }

        private IEnumerable<Activity> GetFilteredActivities(IEnumerable<Activity> activities, ActivityPlanFilter activityPlanFilter)
        {
            // Sorting first means every group receives its activities in ascending DateTime order.
            IEnumerable<Activity> filteredActivities = activities.OrderBy(activity => activity.DateTime);
            if (activityPlanFilter.HideCompletedActivities)
                filteredActivities = filteredActivities.Where(activity => !activity.ActivityType.Equals(ActivityType.Protocol) || activity.OrderState.Equals(OrderState.Active));

            // The shift filter applies only when a selected shift has a non-void ObjectId.
            // Activities without a ShiftId stay visible under every shift.
            if (activityPlanFilter.SelectedShift != null && !activityPlanFilter.SelectedShift.ObjectId.IsVoid)                
                filteredActivities = filteredActivities.Where(activity => string.IsNullOrEmpty(activity.Shift.ShiftId) || activity.Shift.ShiftId.Equals(activityPlanFilter.SelectedShift.ShiftId));

            return filteredActivities;
        }

        private List<LegacyActivityGroup> FillActivityGroups(IEnumerable<Activity> activities, IActivityView currentActivityView, ActivityPlanFilter activityPlanFilter)
        {
            if (currentActivityView == null)
                throw new NullReferenceException("CurrentActivityView cannot be null!");

            var activityGroups = new List<LegacyActivityGroup>();

            if (activityPlanFilter.GroupByCategory)
            {
                activityGroups = this.GroupActivitiesByCategory(activities, currentActivityView);
            }
            else
            {
                // Without category grouping, all filtered activities end up in one group.
                activityGroups = new List<LegacyActivityGroup>
                {
                    new LegacyActivityGroup(ActivityHolder.Create(activities, true))
                };
            }

            return activityGroups;
        }

        private List<LegacyActivityGroup> GroupActivitiesByCategory(IEnumerable<IActivity> activities, IActivityView currentActivityView)
        {
            var activityGroups = this.CreateActivityGroups(currentActivityView);
            this.AddActivitiesToActivityGroups(activities, activityGroups);
            return this.GetActivityGroupsWithActivities(activityGroups);
        }

        private List<LegacyActivityGroup> CreateActivityGroups(IActivityView currentActivityView)
        {
            var activityGroups = new List<LegacyActivityGroup>();

            // Default main category, catches all activities when there is no main category defined
            var defaultMainCategoryAdded = false;

            // The default group is inserted at index 0 once, at the first non-main item, and
            // collects every non-main item. Groups for main categories that were already added
            // shift right. For example, [Main A, Sub x, Main B, Sub y] becomes [default{x,y}, A,
            // B].
            foreach (var activityViewItem in currentActivityView.ActivityViewItems)
            {
                if (activityViewItem.IsMainCategory)
                {
                    activityGroups.Add(new LegacyActivityGroup(activityViewItem));
                }
                else
                {
                    if (!defaultMainCategoryAdded)
                    {
                        activityGroups.Insert(0, new LegacyActivityGroup());
                        defaultMainCategoryAdded = true;
                    }

                    activityGroups[0].ActivityViewItems.Add(activityViewItem);
                }
            }

            return activityGroups;
        }

        private void AddActivitiesToActivityGroups(IEnumerable<IActivity> activities, List<LegacyActivityGroup> activityGroups)
        {
            foreach (var iActivity in activities)
            {
                // Casts to Activity, so any other IActivity implementation throws.
                Activity activity = (Activity)iActivity;
                // The first group containing the category wins. Activities that match no group are
                // silently dropped.
                var activityGroup = activityGroups.Where(item => item.ContainsCategory(activity.CategoryId)).FirstOrDefault();
                if (activityGroup != null)
                {
                    var activityHolder = ActivityHolder.Create(activity, true);
                    activityGroup.Add(activityHolder);
                }
            }
        }

        private List<LegacyActivityGroup> GetActivityGroupsWithActivities(List<LegacyActivityGroup> activityGroups)
        {
            // Removes groups that received no activities.
            return activityGroups.Where(activityGroup => activityGroup.Any()).ToList();
        }
    }
}
