/*
 * Edits an existing appointment. After base initialization, it selects the agenda, subagenda, code
 * and location whose ids match the appointment, then copies its memo and description. It also
 * derives the dates, times and duration from the appointment's planned fields. On commit, a
 * changed date or time may first require a movement reason. The edit is then sent with that
 * reason; a non-null result is broadcast as updated details, while a null one shows a failure
 * toast and cancels the commit.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Agenda.Messages;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class EditAppointmentViewModel : MutateAppointmentViewModel
    {
        public override string Title { get { return ResourceService.GetResource("Agenda", "EditAppointment_Title"); } }
        public IEditableAppointment Appointment { get; }

        public EditAppointmentViewModel(IEditableAppointment appointment)
        {
            Appointment = appointment;
        }

        protected override async Task InitializeDataAsync()
        {
            // Base runs first, so the lookups below search Agendas and the other lists only after
            // it has finished.
            await base.InitializeDataAsync();
            await SetFieldsWithLookupAsync();
            SetNonAsyncFieldsWithLookup();
        }

        private async Task SetFieldsWithLookupAsync()
        {
            // Each selection is matched by ObjectId against the appointment's own agenda,
            // subagenda, code and location.
            SelectedAgenda = Agendas.Find(a => a.ObjectId == Appointment.Agenda.ObjectId);
            // The subagenda list is searched only after the lookups that the agenda's setter
            // started, and the code and location lists only after those of the subagenda's.
            await AgendaFieldsTask;
            SelectedSubagenda = Subagendas.Find(a => a.ObjectId == Appointment.Subagenda.ObjectId);
            await SubagendaFieldsTask;
            SelectedAppointmentCode = AppointmentCodes.Find(a => a.ObjectId == Appointment.AppointmentCode.ObjectId);
            SelectedLocation = SubagendaLocations.Find(a => a.ObjectId == Appointment.Location.ObjectId);
        }

        private void SetNonAsyncFieldsWithLookup()
        {
            Memo = Appointment.Memo;
            Description = Appointment.AppointmentDescription;
        }

        protected override Task<IPhysician> GetRequestingPhysicianAsync() => Task.FromResult(Appointment.RequestingPhysician);

        protected override void SetDateTimeFields()
        {
            var durationHoursAndMinutes = Appointment.EndTimePlan.Subtract(Appointment.StartTimePlan);
            // Uses the full time values, truncated to whole minutes by the int cast: 09:15 to
            // 10:00 gives 45, and 09:15:40 to 10:00 gives 44.
            SelectedDuration = new CustomDuration((int)durationHoursAndMinutes.TotalMinutes);

            // Joins one field's date with another's time of day: a start date at midnight plus a
            // start time of 09:15 gives that day at 09:15.
            var startDate = Appointment.StartDatePlan.Add(Appointment.StartTimePlan.TimeOfDay);
            var endDate = Appointment.EndDatePlan.Add(Appointment.EndTimePlan.TimeOfDay);
            FillDateTimeFields(startDate, endDate);
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Stays null when no reason is needed and is then passed to the edit call as null.
            ICancellationReason movementReason = null;
            // The cast requires the appointment to be a Models.Appointment; any other
            // IEditableAppointment makes it throw.
            if (HasAppointmentDateOrTimeChanged() && MutationReasonHelper.ShouldRegisterMovementReason((Models.Appointment)Appointment))
            {
                movementReason = await MutationReasonHelper.SelectMovementReasonForAgenda(SelectedAgenda);
                if (movementReason == null)
                {
                    // Without a reason the edit is never sent and the commit is cancelled.
                    e.Cancel = true;
                    return;
                }
            }
            var editedAppointment = (await AppointmentRepository.Instance.EditAppointmentServiceCaller(Appointment, CreateAppointmentMutationHolder(), movementReason).ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
            await ProcessEditResult(e, editedAppointment);
        }

        private async Task ProcessEditResult(CommitViewModelEventArgs e, IEditableAppointment editAppointmentResult)
        {
            // A null result from the edit call is the only failure signal checked here.
            CommitResult = editAppointmentResult != null;
            if (CommitResult)
            {
                // The message carries the appointment returned by the service, not the one this
                // view model was built with.
                MessagingService.Send(new UpdateAppointmentDetailsMessage(editAppointmentResult), this);
            }
            else
            {
                await ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(ResourceService.GetResource("Agenda", "EditAppointment_EditFailure"), true);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True if any one of the start date, start time of day, end date or end time of day
        /// differs from the form.
        /// </summary>
        private bool HasAppointmentDateOrTimeChanged() 
            => Appointment.StartDatePlan != StartDate.Date || Appointment.StartTimePlan.TimeOfDay != StartTime ||
               Appointment.EndDatePlan.Date != EndDate.Date || Appointment.EndTimePlan.TimeOfDay != EndTime;
    }
}
