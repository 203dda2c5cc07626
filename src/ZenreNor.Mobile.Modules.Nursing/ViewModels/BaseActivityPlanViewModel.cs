/*
 * An abstract base for the day-by-day activity plan list; subclasses supply the shifts, the
 * current activity view and the data provider. ActivityPlanFilter holds the date, shift and
 * move-date state that filtering, day paging and moving all read and write. Refreshes come from
 * RefreshActivityPlanMessage, from filter changes (debounced by 500 ms), and after a successful
 * move. An activity is moved through MoveActivityMessage, either directly to a given date or via a
 * date chosen through MoveActivityDatesSelectionChangedCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    public abstract class BaseActivityPlanViewModel : CollectionViewModel<IActivity>, ISupportsDataProvider
    {
        private IEnumerable<IShift> _shifts;

        private bool _canAddActivity;

        /// <summary>
        /// Three pages show the previous, current and next day; SelectedIndex always reports the
        /// middle page, so the current day stays centred.
        /// </summary>
        private const int PreviousDayIndex = 0;
        private const int CurrentDayIndex = 1;
        private const int NextDayIndex = 2;

        /// <summary>
        /// One holder per page index, in the same order as the indices above.
        /// </summary>
        private List<ActivityPlanHolder> _activityPlanHolders = new List<ActivityPlanHolder>
        {
            new ActivityPlanHolder(),
            new ActivityPlanHolder(),
            new ActivityPlanHolder()
        };
        
        private IActivity _selectedActivityToMove;

        /// <summary>
        /// Replaced whenever a pending refresh is cancelled; each refresh task keeps the token it
        /// captured.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private Task _refreshActivityPlanDataTask;

        public Command AddFreeTextOrderActivityCommand { get; protected set; }
        
        public ActivityPlanFilter ActivityPlanFilter { get; }

        public ActivityView CurrentActivityView { get; private set; }

        public IEnumerable<IShift> Shifts
        {
            get => _shifts;
            private set
            {
                _shifts = value;
                RaisePropertyChanged(nameof(Shifts));
            }
        }

        public bool CanAddActivity
        {
            get => _canAddActivity;
            private set
            {
                _canAddActivity = value;
                RaisePropertyChanged(nameof(CanAddActivity));
            }
        }

        public DateTime SelectedDate
        {
            get => ActivityPlanFilter.Date;
            set
            {
                // Compares the full DateTime, so a value differing only in time of day still
                // counts as a change.
                if (!DateTime.Equals(ActivityPlanFilter.Date, value))
                {
                    ActivityPlanFilter.Date = value;
                    RaisePropertyChanged(nameof(SelectedDate));
                }
            }
        }

        public List<ActivityPlanHolder> ActivityPlanHolders
        {
            get => _activityPlanHolders;
            set
            {
                _activityPlanHolders = value;
                RaisePropertyChanged(nameof(ActivityPlanHolders));
            }
        }

        public int SelectedIndex 
        {
            get => CurrentDayIndex;
            set => OnSelectedIndexChanged(value);
        }

        public IActivity SelectedActivityToMove
        {
            get => _selectedActivityToMove;
            set
            {
                _selectedActivityToMove = value;
                RaisePropertyChanged(nameof(SelectedActivityToMove));
            }
        }

        /// <summary>
        /// Invoked on the UI thread when a move message arrives with no target date, so it has to
        /// be assigned before such a message is handled.
        /// </summary>
        public Action ExecuteAction { get; set; }

        public AsyncCommand MoveActivityDatesSelectionChangedCommand { get; set; }

        public BaseActivityPlanViewModel()
        {
            IsGrouped = true;
            HasFilter = true;

            ActivityPlanFilter = new ActivityPlanFilter();

            // Both subscriptions are removed again in Dispose.
            MessagingService.Subscribe(this, async (RefreshActivityPlanMessage obj) =>
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            });

            MessagingService.Subscribe(this, async (MoveActivityMessage obj) =>
            {
                await HandleMoveActivityMessageAsync(obj);
            });

            MoveActivityDatesSelectionChangedCommand = new AsyncCommand(OnMoveActivityDateSelectedAsync);
        }
        
        private async Task OnMoveActivityDateSelectedAsync(object obj)
        {
            if (SelectedActivityToMove == null)
            {
                return;
            }

            // Ignored when no activity is waiting to be moved, when the argument is not a
            // DateTime, or when the chosen date equals the filter's date.
            if (obj is DateTime newDate)
            {
                if (newDate.Date == ActivityPlanFilter.Date)
                {
                    return;
                }

                var toDate = ((DateTime)obj).Date;

                await MoveActivityAsync(SelectedActivityToMove.ObjectId, toDate);
            }
        }

        private async Task HandleMoveActivityMessageAsync(MoveActivityMessage moveActivityMessage)
        {
            SelectedActivityToMove = moveActivityMessage.SelectedActivity;

            // DateTime.MinValue means no target date yet: the move date is seeded with the shown
            // date, the choices are computed, and ExecuteAction runs; any other date moves the
            // activity at once.
            if (moveActivityMessage.ToDate == DateTime.MinValue)
            {
                ActivityPlanFilter.SelectedMoveActivityDate = ActivityPlanFilter.Date;
                ActivityPlanFilter.DetermineMoveActivityDateTimes();

                ServiceLocator.Default.GetOptionalService<IUIThreadService>().RunOnUIThread(() =>
                {
                    ExecuteAction.Invoke();
                });
            }
            else
            {
                await MoveActivityAsync(SelectedActivityToMove.ObjectId, moveActivityMessage.ToDate);
            }
        }

        private async Task MoveActivityAsync(HiXObjectReference selectedActivityToMove, DateTime toDate)
        {
            // The single activity is wrapped in a collection reference because the move service
            // takes a collection.
            var activityCollectionReference = new HiXCollectionReference("VPK_ACTIV") { selectedActivityToMove };

            var result = await ActivityPlanRepository.Instance.GetMoveActivitiesServiceCaller(activityCollectionReference, toDate)
                .ExecuteAsync().WithActivityIndicatorAsync(this);

            // The pending move is cleared whatever the outcome; the list is refreshed only when
            // the service executed and returned a result.
            SelectedActivityToMove = null;

            if (result.DidExecute && result.Result != null)
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        protected override Task InitializeDataAsync()
        {
            // All five loads, including the base initialization, run concurrently.
            return Task.WhenAll(base.InitializeDataAsync(), 
                SetShiftsAsync(),
                SetActivityViewAsync(), 
                DetermineCanAddActivityAsync(),
                DetermineIsUserAllowedToMoveActivitiesAsync());
        }

        private async Task DetermineIsUserAllowedToMoveActivitiesAsync()
        {
            await ActivityVersioningHolder.Instance.DetermineIsUserAllowedToMoveActivitiesAsync();
        }

        private async Task DetermineCanAddActivityAsync()
        {
            var result = await ActivityPlanRepository.Instance.GetCanAddActivityServiceCaller().ExecuteAsync();
            CanAddActivity = (bool)result;
        }

        private async Task SetActivityViewAsync()
        {
            CurrentActivityView = await DetermineCurrentActivityViewAsync();
        }

        private async Task SetShiftsAsync()
        {
            // The default shift can only be chosen once the shifts are loaded, so it follows the
            // await.
            Shifts = await DetermineShiftsAsync();

            SetDefaultShiftInFilter();
        }

        protected async Task AddFreeTextOrderActivityAsync(IActivityViewItem mainActivityViewItem)
        {
            // Does nothing silently when adding is not permitted; otherwise navigates through the
            // action link, passing the main item along.
            if (!CanAddActivity)
            {
                return;
            }

            await ActionLink.ExecuteAsync("ActivityPlan/ShowAddTextOrderActivityView", mainActivityViewItem);
        }

        protected abstract Task<List<Shift>> DetermineShiftsAsync();
        protected abstract Task<ActivityView> DetermineCurrentActivityViewAsync();

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        protected abstract DataProvider DetermineDataProvider();

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            if (ActivityPlanFilter == null)
            {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            return Task.FromResult(DetermineDataProvider());
        }

        private void SetDefaultShiftInFilter()
        {
            // An existing shift selection is kept; otherwise the shift whose ObjectId is void is
            // chosen, or null if there is none.
            if (ActivityPlanFilter.SelectedShift == null)
            {
                ActivityPlanFilter.SelectedShift =
                    Shifts.FirstOrDefault(shift => shift.ObjectId.IsVoid);
            }
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters,
            IEnumerable<IFilter> allFilters,
            PlatformServices.Shared.Protocol.Filters.FilterSet @set)
        {
            // The base filter handling runs first, then the values are copied into
            // ActivityPlanFilter, which the refresh reads.
            await base.ApplyFilterAsync(changedFilters, allFilters, @set);
            ActivityPlanFilter.SetFilterValues(allFilters);

            await RefreshActivityPlanDataAsync();
        }

        /// <summary>
        /// Debounces refreshes: a call made while an earlier one is still pending cancels that
        /// earlier one, and each waits 500 ms before refreshing, so changes within 500 ms of each
        /// other collapse into one refresh. The superseded caller sees OperationCanceledException,
        /// which is swallowed so it just returns.
        /// </summary>
        private async Task RefreshActivityPlanDataAsync()
        {
            if (_refreshActivityPlanDataTask != null && !_refreshActivityPlanDataTask.IsCompleted)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = new CancellationTokenSource();
            }

            try
            {
                // Captured before Task.Run so the task keeps its own source's token even after the
                // field is replaced.
                var cancellationToken = _cancellationTokenSource.Token;
                _refreshActivityPlanDataTask = Task.Run(async () =>
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    await Task.Delay(500, cancellationToken);
                    await ((ISupportsRefresh)this).RefreshAsync();
                });

                await _refreshActivityPlanDataTask;
            }
            catch (OperationCanceledException)
            {
                
            }
        }
        
        private void OnSelectedIndexChanged(int selectedIndex)
        {
            // SelectedIndex always returns 1, so choosing page 1 does nothing; 0 moves the date
            // back a day and 2 moves it forward. Example: on the 10th, choosing page 2 sets the
            // 11th.
            if (SelectedIndex == selectedIndex)
            {
                return;
            }

            if (selectedIndex == PreviousDayIndex)
            {
                SelectedDate = SelectedDate.AddDays(-1);
            }
            else if (selectedIndex == NextDayIndex)
            {
                SelectedDate = SelectedDate.AddDays(1);
            }

            // Makes the bound view read SelectedIndex again, which returns 1 and recentres it on
            // the new day.
            RaisePropertyChanged(nameof(SelectedIndex));
        }

        /// <summary>
        /// Removes the two message subscriptions made in the constructor.
        /// </summary>
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<RefreshActivityPlanMessage>(this);
            MessagingService.Unsubscribe<MoveActivityMessage>(this);
        }
    }
}
