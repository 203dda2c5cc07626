/*
 * Drives a home-care appointment start page that records check-in and check-out times and can mark
 * the visit as not complete. Each change goes through an appointment repository call. The copy it
 * returns is copied into CurrentObject, and only when that copy has a data source are the
 * IsCheckedIn, IsCheckedOut and IsNotComplete flags updated, the check commands re-evaluated and a
 * RefreshMyAppointmentsMessage sent; otherwise a toast is shown. Arrival and departure are read
 * from the "Aankomsttijd" and "Vertrektijd" fields of CurrentObject. They are changed by
 * re-running check-in or check-out with an explicit date. The action sheet is rebuilt whenever
 * IsNotComplete or IsCheckedOut is set, and again after InitializeDataAsync learns whether marking
 * as not complete is available.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Extensions;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Services;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using static ZenreNor.MacAllan.ActionLink;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class HomecarePatientActionStartPageViewModel : HomecarePatientStartPageViewModel
    {
        private bool _isCheckedOut;
        private bool _isCheckedIn;
        private bool _isNotComplete;
        private bool _canShowActionSheet;
        /// <summary>
        /// Replaced by a new list on each InitializeActionSheet call and handed as-is to the
        /// navigation service when the sheet is shown.
        /// </summary>
        private List<ActionSheetItem> _actionSheetItems;
        /// <summary>
        /// Stays false until InitializeDataAsync asks the repository, so action sheets built before
        /// that never offer the not-complete item.
        /// </summary>
        private bool _canMarkAppointmentAsNotComplete;

        public ICommand CheckInCommand { get; private set; }

        public ICommand CheckOutCommand { get; private set; }

        public ICommand ShowActionSheetCommand { get; private set; }

        public ICommand SetArrivalAndDepartureTimeCommand { get; set; }

        public bool IsCheckedOut
        {
            get => _isCheckedOut;
            // The constructor sets this before InitializeCommands runs, so the time command is
            // still null there; the null-conditional call covers that.
            private set
            {
                _isCheckedOut = value;
                RaisePropertyChanged(nameof(IsCheckedOut));
                RaisePropertyChanged(nameof(DepartureTime));
                // The times can be set only once checked out.
                (SetArrivalAndDepartureTimeCommand as AsyncCommand)?.InvalidateCanExecute();
                InitializeActionSheet();
            }
        }

        public bool IsCheckedIn
        {
            get => _isCheckedIn;
            private set
            {
                _isCheckedIn = value;
                RaisePropertyChanged(nameof(IsCheckedIn));
                RaisePropertyChanged(nameof(ArrivalTime));
            }
        }

        public bool IsNotComplete
        {
            get => _isNotComplete;
            set
            {
                _isNotComplete = value;
                RaisePropertyChanged(nameof(IsNotComplete));
                InitializeActionSheet();
            }
        }

        public bool CanShowActionSheet
        {
            get => _canShowActionSheet;
            set
            {
                _canShowActionSheet = value;
                RaisePropertyChanged(nameof(CanShowActionSheet));
            }
        }

        public TimeSpan ArrivalTime
        {
            get
            {
                // Only the time of day is exposed, so the date part of the stored arrival is
                // dropped here.
                var value = (DateTime)CurrentObject["Aankomsttijd"].Value;
                return value.TimeOfDay;
            }
            set
            {
                // The setter returns without waiting for the check-in call; SetArrivalTime raises
                // the property change itself once the call has finished.
                SetArrivalTime(value).GetAwaiter();
            }
        }

        /// <summary>
        /// Puts the chosen time on today's date, drops seconds and shifts the day around midnight
        /// with GetDateAdjustedDateTime. Check-in is only re-run when the minute-level time of day
        /// differs from the stored one, so picking the same time makes no service call.
        /// </summary>
        private async Task SetArrivalTime(TimeSpan value)
        {
            DateTime currentTime = TruncateSeconds((DateTime)CurrentObject["Aankomsttijd"].Value);
            DateTime newTime = TruncateSeconds(DateTime.Now.Date + value);
            newTime = GetDateAdjustedDateTime(newTime);

            if (currentTime.TimeOfDay != newTime.TimeOfDay)
            {
                await CheckInAsync(newDate: newTime);
                RaisePropertyChanged(nameof(ArrivalTime));
            }
        }

        public TimeSpan DepartureTime
        {
            get
            {
                var value = (DateTime)CurrentObject["Vertrektijd"].Value;
                return value.TimeOfDay;
            }
            set
            {
                SetDepartureTime(value).GetAwaiter();
            }
        }

        private async Task SetDepartureTime(TimeSpan value)
        {
            DateTime currentTime = TruncateSeconds((DateTime)CurrentObject["Vertrektijd"].Value);
            DateTime newTime = TruncateSeconds(DateTime.Now.Date + value);
            newTime = GetDateAdjustedDateTime(newTime);
            // Whole days between the stored arrival and the new departure, truncated toward zero.
            // For example, an arrival on day D-1 at 10:00 and a new departure on day D at 11:00
            // differ by -1 day -1 hour, so Days is -1 and the departure moves to D-1 at 11:00.
            // Gaps under 24 hours leave the date alone.
            var appointmentDifference = (DateTime)CurrentObject["Aankomsttijd"].Value - newTime;

            if (appointmentDifference.Days != 0)
            {
                newTime = newTime.AddDays(appointmentDifference.Days);
            }

            if (currentTime.TimeOfDay != newTime.TimeOfDay)
            {
                await CheckOutAsync(newDate: newTime);
                RaisePropertyChanged(nameof(DepartureTime));
            }
        }

        private DateTime TruncateSeconds(DateTime value)
        {
            // Subtracts the ticks below a whole minute, so 10:15:42.5 becomes 10:15:00.
            return value.AddTicks(-value.Ticks % TimeSpan.TicksPerMinute);
        }

        public int TotalCheckInTimeInMinutes
        {
            get
            {
                // Works on times of day only. When the hour component of the difference is below
                // -12, the visit is taken to cross midnight and a day is added. For example,
                // arrival 22:00 and departure 01:00 give -21 h, which becomes 3 h, or 180 minutes.
                TimeSpan total = DepartureTime.TruncateSeconds() - ArrivalTime.TruncateSeconds();
                if (total.Hours < -12)
                {
                    total = total.Add(TimeSpan.FromDays(1));
                }
                return (int)total.TotalMinutes;
            }
        }

        /// <summary>
        /// Each flag is true when the stored time is not the empty value recognised by
        /// DateTimeUtil.IsEmptyDelphiDateTime. The flags are set before the commands exist, so
        /// their setters cannot re-evaluate those commands yet.
        /// </summary>
        public HomecarePatientActionStartPageViewModel(IAppointmentSlot appointmentSlot) : base(appointmentSlot)
        {
            ShowStartPageActions = true;
            var homecareAppointment = CurrentObject as IHomecareAppointment;
            IsNotComplete = homecareAppointment != null && homecareAppointment.IsNotComplete;
            IsCheckedIn = !DateTimeUtil.IsEmptyDelphiDateTime((DateTime)CurrentObject["Aankomsttijd"].Value);
            IsCheckedOut = !DateTimeUtil.IsEmptyDelphiDateTime((DateTime)CurrentObject["Vertrektijd"].Value);

            InitializeCommands();
        }

        private void InitializeCommands()
        {
            // Check-in is enabled only while not checked in, and check-out only between check-in
            // and check-out. The time dialog opens only after check-out.
            CheckInCommand = new AsyncCommand(obj => CheckInAsync(), canExecute: obj => CanCheckIn());
            CheckOutCommand = new AsyncCommand(obj => CheckOutAsync(), canExecute: obj => CanCheckOut());
            ShowActionSheetCommand = new AsyncCommand(async action => await ShowActionSheet());
            SetArrivalAndDepartureTimeCommand = new AsyncCommand(async action => await ArrrivalAndDepartureTimeSelectionModal(), obj => CanOpenArrrivalAndDepartureTimeSelectionModal());
        }

        /// <summary>
        /// The two items exclude each other. "Not complete" is offered when the appointment is not
        /// yet marked so and the repository call is available. "Check in" is offered once it is
        /// marked not complete. With neither, CanShowActionSheet becomes false.
        /// </summary>
        private void InitializeActionSheet()
        {
            _actionSheetItems = new List<ActionSheetItem>();

            if (!IsNotComplete && _canMarkAppointmentAsNotComplete)
            {
                _actionSheetItems.Add(new ActionSheetItem(ResourceService.GetResource("Agenda", "AppointmentNotComplete_Label"), null, async action => await MarkAppointmentAsNotCompleteAsync(), canExecute => !IsNotComplete && _canMarkAppointmentAsNotComplete));
            }

            if (IsNotComplete)
            {
                _actionSheetItems.Add(new ActionSheetItem(ResourceService.GetResource("Agenda", "Checkin_Label"), null, async action => await CheckInAsync(), canExecute: canExecute => IsNotComplete));
            }

            CanShowActionSheet = _actionSheetItems.Count > 0;
        }

        private bool CanOpenArrrivalAndDepartureTimeSelectionModal()
        {
            return IsCheckedOut;
        }

        private async Task ArrrivalAndDepartureTimeSelectionModal()
        {
            // The current arrival and departure are passed in as initial values; a null result
            // means nothing was chosen, and nothing is changed.
            var timeSelection = await ActionUri.Create<AppointmentController>(nameof(AppointmentController.ShowHomecareArrrivalAndDepartureTimeSelectionView)).ExecuteAsync<ArrivalAndDepartureTimeSelection>(parameters: new object[] { ArrivalTime, DepartureTime }).WithActivityIndicatorAsync(this);

            if (timeSelection != null)
            {
                // Order matters because SetDepartureTime aligns the departure's date with the
                // stored arrival. When the new arrival is later than the current departure, the
                // departure is written against the old arrival; otherwise it is written against
                // the new arrival.
                if (timeSelection.ArrivalTime.TruncateSeconds() > DepartureTime.TruncateSeconds())
                {
                    await SetDepartureTime(timeSelection.DepartureTime);
                    await SetArrivalTime(timeSelection.ArrivalTime);
                }
                else
                {
                    await SetArrivalTime(timeSelection.ArrivalTime);
                    await SetDepartureTime(timeSelection.DepartureTime);
                }
            }
        }

        private async Task ShowActionSheet()
        {
            await NavigationService.ShowActionSheetAsync(null, null, ResourceService.GetResource("Agenda", "ShowActionSheetCancelCommand"), _actionSheetItems, true);
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            // The availability check runs once per data load, and the sheet is then rebuilt
            // because the constructor built it while this flag was still false.
            _canMarkAppointmentAsNotComplete = await RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsNotComplete(CurrentObject.ObjectId).IsAvailableAsync();
            InitializeActionSheet();
        }

        private bool CanCheckIn()
        {
            // Reads the backing fields, so CanExecute only changes when the commands are
            // invalidated after a successful call.
            return !_isCheckedIn;
        }

        private bool CanCheckOut()
        {
            return _isCheckedIn && !_isCheckedOut;
        }

        private Task CheckOutAsync()
        {
            return CheckOutAsync(newDate: null);
        }

        private async Task CheckOutAsync(DateTime? newDate)
        {
            await CheckOutAsyncNoIsBusy(newDate).WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Uses the current time unless an explicit date is given. The returned appointment is
        /// copied into CurrentObject before the flags change, so the time getters and
        /// TotalCheckInTimeInMinutes read the new values. On failure the flags and commands stay as
        /// they were.
        /// </summary>
        private async Task CheckOutAsyncNoIsBusy(DateTime? newDate)
        {
            var dateTime = DateTime.Now;
            if (newDate != null)
            {
                dateTime = newDate.Value;
            }

            var appointmentWithUpdatedCheckOutTimeServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsCheckedOut(CurrentObject.ObjectId, dateTime);
            var serviceCallResult = await appointmentWithUpdatedCheckOutTimeServiceCaller.ExecuteAsync();
            ObjectModel appointmentCopy = serviceCallResult.Result as ObjectModel;

            if (appointmentCopy != null && appointmentCopy.DataSource != null)
            {
                await CurrentObject.CopyFromAsync(appointmentCopy);

                // Setting this also rebuilds the action sheet and re-evaluates the time command.
                IsCheckedOut = true;
                ((AsyncCommand)CheckInCommand).InvalidateCanExecute();
                ((AsyncCommand)CheckOutCommand).InvalidateCanExecute();
                RaisePropertyChanged(nameof(TotalCheckInTimeInMinutes));

                MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            }
            else
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "CouldNotCheckOutAppointment"), toastType: ToastType.Info);
            }
        }

        private Task CheckInAsync()
        {
            return CheckInAsync(newDate: null);
        }

        private async Task CheckInAsync(DateTime? newDate)
        {
            await CheckInAsyncNoIsBusy(newDate).WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Same flow as check-out. A successful check-in also clears IsNotComplete, which rebuilds
        /// the action sheet without the check-in item.
        /// </summary>
        private async Task CheckInAsyncNoIsBusy(DateTime? newDate)
        {
            var dateTime = DateTime.Now;
            if (newDate != null)
            {
                dateTime = newDate.Value;
            }

            var appointmentWithUpdatedCheckInTimeCopyServiceCaller =
                RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsCheckedIn(CurrentObject.ObjectId, dateTime);
            var serviceCallResult = await appointmentWithUpdatedCheckInTimeCopyServiceCaller.ExecuteAsync();
            ObjectModel appointmentCopy = serviceCallResult.Result as ObjectModel;

            if (appointmentCopy != null && appointmentCopy.DataSource != null)
            {
                await CurrentObject.CopyFromAsync(appointmentCopy);

                IsNotComplete = false;

                IsCheckedIn = true;
                ((AsyncCommand)CheckInCommand).InvalidateCanExecute();
                ((AsyncCommand)CheckOutCommand).InvalidateCanExecute();
                RaisePropertyChanged(nameof(TotalCheckInTimeInMinutes));

                MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            }
            else
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "CouldNotCheckInAppointment"), toastType: ToastType.Info);
            }
        }

        private async Task MarkAppointmentAsNotCompleteAsync()
        {
            // Starts with the call that carries no reason; it is replaced only when a cancellation
            // reason may be registered and one is chosen.
            IServiceCaller<IAppointmentSlot> appointmentCancelReasonServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsNotComplete(CurrentObject.ObjectId);

            if (await CanRegisterCancelReason().WithActivityIndicatorAsync(this))
            {
                HiXObjectReference cancelReason = await ZenreNor.MacAllan.ActionLink.ExecuteAsync<HiXObjectReference>("Appointment/ShowAppointmentCancellationReasonsModal");

                // Closing the reason dialog without a choice shows an 8-second toast and returns
                // before any service call.
                if (cancelReason == null)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "DidNotSelectCancellationReason"), true, 8000);
                    return;
                }

                appointmentCancelReasonServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsNotCompleteWithReason(CurrentObject.ObjectId, cancelReason);
            }

            var serviceCallResult = await appointmentCancelReasonServiceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);
            ObjectModel appointmentCopy = serviceCallResult.Result as ObjectModel;

            if (appointmentCopy != null && appointmentCopy.DataSource != null)
            {
                await CurrentObject.CopyFromAsync(appointmentCopy);

                // Marking as not complete clears both check flags, so check-in is enabled again
                // and the time dialog is disabled.
                IsNotComplete = true;
                IsCheckedOut = false;
                IsCheckedIn = false;
                ((AsyncCommand)CheckInCommand).InvalidateCanExecute();
                ((AsyncCommand)CheckOutCommand).InvalidateCanExecute();

                MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            }
            else
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "CouldNotMarkAppointmentAsNotComplete"), toastType: ToastType.Info);
            }
        }

        /// <summary>
        /// Tri-state: a stored true answers at once, a stored false returns false, and only null
        /// triggers a repository call that counts only an explicit true.
        /// </summary>
        public async Task<bool> CanRegisterCancelReason()
        {
            bool? registerCancelReason = (CurrentObject as IHomecareAppointment).RegisterCancelReason;
            if (registerCancelReason.Equals(true)) return true;

            if (registerCancelReason == null)
            {
                ServiceCallResult<bool> result = await RepositoryService
                    .GetRepository<ICancelReasonRepository>()
                    .CanRegisterCancellationReason(CurrentObject.ObjectId)
                    .ExecuteAsync();
                return result.Result.Equals(true);
            }

            return false;
        }

        /// <summary>
        /// Moves a time of day across midnight relative to the device clock. Between 18:00 and
        /// midnight, a chosen 01:15 lands on the next day. Before 04:00, a chosen 23:00 lands on
        /// the previous day. Every other pairing is returned unchanged.
        /// </summary>
        public DateTime GetDateAdjustedDateTime(DateTime dateTime)
        {
            var timeOfday = dateTime.TimeOfDay;
            var currentTimeOfDay = DateTime.Now.TimeOfDay;

            if (timeOfday >= new TimeSpan(0, 0, 0) && timeOfday < new TimeSpan(4, 0, 0)
                && currentTimeOfDay >= new TimeSpan(18, 0, 0) && currentTimeOfDay < new TimeSpan(24, 0, 0))
            {
                return dateTime.AddDays(1);
            }

            if (timeOfday >= new TimeSpan(18, 0, 0) && timeOfday < new TimeSpan(24, 0, 0)
                && currentTimeOfDay >= new TimeSpan(0, 0, 0) && currentTimeOfDay < new TimeSpan(4, 0, 0))
            {
                return dateTime.AddDays(-1);
            }

            return dateTime;
        }
    }
}
