/*
 * Drives the nursing activity plan. It takes the user's first nursing activity view, loads the
 * shifts for the filter, and fetches the activities for the chosen view, shift and filter day,
 * then turns them into activity groups. It reloads itself whenever an order is placed, through a
 * handler attached in the constructor and detached in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;

using System.Collections.ObjectModel;


namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
	public class ActivityPlanViewModel : BaseActivityPlanViewModel
	{
		public ActivityPlanViewModel()
		{
			// The command parameter must be an ActivityGroup, or the cast throws; its Key is what
			// gets passed to AddFreeTextOrderActivityAsync.
			AddFreeTextOrderActivityCommand = new AsyncCommand(async (obj) => await AddFreeTextOrderActivityAsync(((ActivityGroup)obj).Key));

			// Dispose removes this subscription; without that, the order repository would keep
			// this view model reachable and refreshing.
			RepositoryService.GetRepository<IOrderRepository>().PlacedOrder += HandleOrderPlaced;
		}

		private async void HandleOrderPlaced()
		{
			await ((ISupportsRefresh)this).RefreshAsync();
		}

		/// <summary>
		/// Yields null when no view is returned, which makes DetermineDataProvider report a faulted
		/// status.
		/// </summary>
		protected override async Task<ActivityView> DetermineCurrentActivityViewAsync()
		{
			return (await ActivityPlanRepository.Instance.GetMyNursingActivityViewsServiceCaller().ExecuteAsync()).Result.FirstOrDefault();
		}

		protected override DataProvider DetermineDataProvider()
		{
			// Both checks must come before GetNursingActivitiesServiceCaller, which reads ObjectId
			// from the view and from the selected shift.
			if (CurrentActivityView == null || ActivityPlanFilter.SelectedShift == null)
			{
				return DataProvider.CreateWithFaultedStatus();
			}

			return DataProvider.CreateWithServiceCallerStatus(
				GetNursingActivitiesServiceCaller(CurrentActivityView),
				activities => CreateGroupedActivityHolders((IEnumerable<IObjectModel>)activities));
		}

		private IPager<IEnumerable<Activity>> GetNursingActivitiesServiceCaller(ActivityView selectedView)
		{
			// The range covers exactly the filter's calendar day: a filter value of day D at 14:30
			// gives D 00:00 up to D+1 00:00.
			var startDate = ActivityPlanFilter.Date.Date;
			var endDate = startDate.AddDays(1);

			return Pager.AsPager(ActivityPlanRepository.Instance.GetNursingActivitiesForPatientServiceCaller(selectedView.ObjectId, ActivityPlanFilter.SelectedShift.ObjectId, ActivityPlanFilter.GroupByCategory,
				ActivityPlanFilter.HideCompletedActivities, startDate, endDate));
		}

		private ObservableCollection<ActivityGroup> CreateGroupedActivityHolders(IEnumerable<IObjectModel> currentObjects)
		{
			// Empty input gives a collection with no groups, not a single empty ungrouped group.
			if (!currentObjects.Any())
			{
				return new ObservableCollection<ActivityGroup>();
			}

			var activityHolders = ActivityHolder.Create(currentObjects.Cast<Activity>(), false);

			if (ActivityPlanFilter.GroupByCategory)
			{
				// One group per distinct main activity view item, in the order each item first
				// appears.
				return new ObservableCollection<ActivityGroup>(
					activityHolders.GroupBy(a => a.Activity.ActivityViewItem.MainActivityViewItem, (activityViewItem, allActivityHolders) => new ActivityGroup(activityViewItem, allActivityHolders)));
			}

			return new ObservableCollection<ActivityGroup>
			{
				new ActivityGroup(activityHolders)
			};
		}

		protected override async Task<List<Shift>> DetermineShiftsAsync()
		{
			return (await ActivityPlanRepository.Instance.GetShiftsForActivityPlanFilterServiceCaller().ExecuteAsync()).Result.ToList();
		}

		protected override void Dispose()
		{
			base.Dispose();

			RepositoryService.GetRepository<IOrderRepository>().PlacedOrder -= HandleOrderPlaced;
		}
	}
}
