using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using JetBrains.Annotations;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// The ViewModel used for modifying resource information of an appointment being authorized
    /// </summary>
    [UsedImplicitly]
    internal class AuthorizeAppointmentResourcesViewModel : ViewModel
    {
        /// <summary>
        /// Holds the appointment resource information for authorizing an appointment
        /// </summary>
        public AuthorizeAppointmentResourceHolder AppointmentResourceHolder { get; }

        private int _directTimeInMinutes;

        public int DirectTimeInMinutes
        {
            get => _directTimeInMinutes;
            set
            {
                _directTimeInMinutes = value;
                RaisePropertyChanged();
            }
        }

        private bool _timeValidated;

        public bool TimeValidated
        {
            get => _timeValidated;
            set
            {
                _timeValidated = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appointmentResourceHolder">The appointment holder that is given by the appointment module</param>
        public AuthorizeAppointmentResourcesViewModel(AuthorizeAppointmentResourceHolder appointmentResourceHolder)
        {
            AppointmentResourceHolder = appointmentResourceHolder;
            Mode = ViewModelMode.Editable;
        }

        protected override async Task InitializeDataAsync()
        {
            // Fields are filled from the holder before the base initialization runs.
            DirectTimeInMinutes  = AppointmentResourceHolder.DirectTimeInMinutes;
            TimeValidated = AppointmentResourceHolder.IsDirectTimeRegistered;
            await base.InitializeDataAsync();
        }

        /// <summary>
        /// method that returns the results to the module
        /// </summary>
        /// <returns>The model that contains all the information that has been filled in</returns>
        protected override object DetermineCommitResult()
        {
            AppointmentResourceHolder.DirectTimeInMinutes    = DirectTimeInMinutes;
            AppointmentResourceHolder.IsDirectTimeRegistered = TimeValidated;
            return AppointmentResourceHolder;
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            var response = await AuthorizationRepository.Instance
                                                        .SetResourceValues(AppointmentResourceHolder.Resource, DirectTimeInMinutes, TimeValidated)
                                                        .ExecuteAsync()
                                                        .WithActivityIndicatorAsync(this);
            // A null result means the server save failed; cancelling the commit keeps the user on
            // this screen with the entered values intact.
            if (response.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "AuthorizeAppointment_Error"), true, 4000);
                e.Cancel = true;
                return;
            }

            // The registered image follows the confirmed flag only after a successful save.
            await AppointmentResourceHolder.SetDirectTimeRegisteredImage(TimeValidated);
            await base.CommitAsync(e);
        }

        /// <summary>
        /// method that returns the results to the module
        /// </summary>
        /// <returns>null</returns>
        protected override object DetermineDiscardResult()
        {
            return null;
        }
    }
}
