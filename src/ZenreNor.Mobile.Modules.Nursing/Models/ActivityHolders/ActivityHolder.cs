/*
 * Wraps an Activity for display with bindable properties, a selection command and a list of item
 * actions, and creates the subclass that matches each activity type. The constructor builds the
 * item actions and a SelectionCommand that calls the virtual CanExecute and ExecuteAsync. Here
 * those methods and the cancel hooks do nothing, and subclasses override them. Which item actions
 * appear depends on runtime settings: add-to-my-shift appears when the shift service is enabled,
 * two move actions appear when moving is allowed, and cancel is always added. The move actions
 * only send a message, while add-to-my-shift calls the repository and reports the outcome in a
 * toast.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Factories;
using ZenreNor.Mobile.Modules.Nursing.Handlers;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models.Legacy;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders
{
    public abstract class ActivityHolder : Notifier
    {
        private Activity _activity;

        public CommandViewStyles CommandViewStyle { get; set; }
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        public Activity Activity
        {
            get => _activity;
            set
            {
                _activity = value;
                RaisePropertyChanged(nameof(Activity));
            }
        }

        public List<ItemAction> ActivityItemActions { get; private set; }

        private bool _isProcessing;

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                _isProcessing = value;
                RaisePropertyChanged(nameof(IsProcessing));
            }
        }

        public Command SelectionCommand { get; }

        /// <summary>
        /// The value is stored on the current Activity, so reading or setting it requires a
        /// non-null Activity.
        /// </summary>
        public IObjectModel ResultObject
        {
            get => Activity.ResultObject;
            set
            {
                Activity.ResultObject = value;
                RaisePropertyChanged(nameof(ResultObject));
            }
        }

        public virtual bool IsLegacy => false;

        public ActivityHolder(Activity activity)
        {
            // Assigning the field directly raises no PropertyChanged during construction.
            // SetItemActions runs before any subclass constructor, but its canExecute lambdas call
            // the virtual overrides only later, when they are queried.
            _activity = activity;
            SetItemActions();

            // The command parameter is ignored. CanExecute returns false here, so holders that do
            // not override it, such as appointments and notes, are never selectable.
            SelectionCommand = new Command(async (holder) => await ExecuteAsync(), (holder) => CanExecute());
        }

        public virtual void SetActivity(Activity activity)
        {
            Activity = activity;
            if (activity != null)
            {
                // This writes the new activity's own ResultObject back onto it; the only effect is
                // the ResultObject change notification.
                ResultObject = activity.ResultObject;
            }
        }

        protected void SetItemActions()
        {
            // A new list is built on every call, so OrderActivityHolder can call this again after
            // a state change and bindings get a fresh list through the notification at the end.
            ActivityItemActions = new List<ItemAction>();

            if (ServiceLocator.Default.GetService<IMyShiftService>().IsEnabled)
            {
                ActivityItemActions.Add(new ItemAction(ResourceService.GetResource("Nursing", "AddToMyShift"), async (activityHolder) => await AddToMyShiftAsync(activityHolder as ActivityHolder)));
            }

            // A null MoveActivitiesAllowed is treated the same as false.
            if (ActivityVersioningHolder.Instance.MoveActivitiesAllowed.HasValue && ActivityVersioningHolder.Instance.MoveActivitiesAllowed.Value)
            {
                // The forward action targets one day after the activity's DateTime, and the
                // to-date action sends no ToDate. Both send this holder's Activity, while
                // canExecute checks the activity of the holder passed in.
                ActivityItemActions.Add(new ItemAction(text: ResourceService.GetResource("Nursing", "MoveActivityForwards"),
                    execute: (_) => MessagingService.Send(new MoveActivityMessage { SelectedActivity = Activity, ToDate = Activity.DateTime.AddDays(1)}, this),
                    canExecute: (holder) => holder != null && ((ActivityHolder)holder).Activity.CanMove));
                ActivityItemActions.Add(new ItemAction(text: ResourceService.GetResource("Nursing", "MoveActivityToDate"),
                    execute: (_) => MessagingService.Send(new MoveActivityMessage { SelectedActivity = Activity }, this),
                    canExecute: (holder) => holder != null && ((ActivityHolder)holder).Activity.CanMove));
            }

            ActivityItemActions.Add(new ItemAction(text: ResourceService.GetResource("Nursing", "CancelActivity"),
            execute: async (activity) => await CancelActivityAsync(),
            canExecute: (activity) => CanCancelActivity()));

            RaisePropertyChanged(nameof(ActivityItemActions));
        }

        private async Task AddToMyShiftAsync(ActivityHolder activityHolder)
        {
            MyShiftRepository repository = MyShiftRepository.Instance;
            var result = await repository.AddActivityToMyShiftService(activityHolder.Activity).ExecuteAsync();
            // Only a null result counts as failure; both outcomes show a 5000 ms toast.
            if (result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Nursing", "AddActivityToMyShiftFailed_Text"), true, 5000, ToastType.Error);
                return;
            }

            // On success, a shift data refresh is broadcast before the confirmation toast.
            MessagingService.Send(new MyShiftMessage { Action = MyShiftBedOccupationAction.RefreshData }, this);

            await NavigationService.ShowToastAsync(ResourceService.GetResource("Nursing", "AddActivityToMyShiftSucces_Text"), true, 5000, ToastType.Info);
        }

        protected virtual bool CanExecute()
        {
            return false;
        }

        protected virtual Task ExecuteAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual bool CanCancelActivity()
        {
            return false;
        }

        protected virtual Task CancelActivityAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unknown activity types return null, and isLegacy only affects orders.
        /// </summary>
        public static ActivityHolder Create(Activity activity, bool isLegacy = false)
        {
            switch (activity.ActivityType)
            {
                case ActivityType.Order:
                    return isLegacy ? new LegacyOrderActivityHolder(activity) : (ActivityHolder)new OrderActivityHolder(activity);
                case ActivityType.Appointment:
                    return new AppointmentActivityHolder(activity);
                case ActivityType.Note:
                    return new NoteActivityHolder(activity);
                default:
                    return null;
            }
        }

        public static List<ActivityHolder> Create(IEnumerable<Activity> activities, bool isLegacy = false)
        {
            // The list is built eagerly and can contain null entries for unsupported activity
            // types.
            return activities.Select((activity) => Create(activity, isLegacy)).ToList();
        }
    }
}
