/*
 * Drives the screen for creating a new appointment: it starts with empty description and memo, and
 * a default duration beginning at the current time. On commit it sends the mutation built by the
 * base class to the add service. A non-null result counts as success and broadcasts a
 * RefreshMyAppointmentsMessage; otherwise a failure toast is shown and the commit is cancelled.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class AddAppointmentViewModel : MutateAppointmentViewModel
    {
        public override string Title { get { return ResourceService.GetResource("Agenda", "AddAppointment_Title"); } }

        public AddAppointmentViewModel()
        {
            Description = string.Empty;
            Memo = string.Empty;
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The activity indicator is tied to this view model while the call runs, and a null
            // Result is the only failure signal checked.
            var result = (await AppointmentRepository.Instance.AddAppointmentServiceCaller(CreateAppointmentMutationHolder()).ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
            CommitResult = result != null;
            await ProcessAddResult(e);
        }

        private async Task ProcessAddResult(CommitViewModelEventArgs e)
        {
            if (CommitResult)
            {
                MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            }
            else
            {
                await ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(ResourceService.GetResource("Agenda", "AddAppointment_AddFailure"), true);
                // Setting Cancel tells whoever raised e that the commit did not go through.
                e.Cancel = true;
            }
        }

        protected override void SetDateTimeFields()
        {
            var todaysDate = DateTime.Now;
            SelectedDuration = CustomDuration.Default;
            // Start and end come from one DateTime.Now reading, so the gap is exactly
            // CustomDurationConstants.DefaultDuration minutes.
            FillDateTimeFields(todaysDate, todaysDate.AddMinutes(CustomDurationConstants.DefaultDuration));
        }

        /// <summary>
        /// A new appointment is requested by the current executor, as resolved by
        /// InputContextHelper.
        /// </summary>
        protected override async Task<IPhysician> GetRequestingPhysicianAsync() => await InputContextHelper.GetCurrentExecutorAsync();
    }
}
