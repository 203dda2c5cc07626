using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// A patient appointment of a group being authorized, with the values the user gives it before they are
    /// saved, and the icon that shows whether it is complete.
    /// </summary>
    public class AuthorizeAppointmentPatientHolder : Notifier
    {
        private ImageValue _appointmentCompleteImage;

        /// <summary>
        /// Holds <paramref name="appointment"/>.
        /// </summary>
        public AuthorizeAppointmentPatientHolder(AuthorizationPatientAppointment appointment)
        {
            Appointment = appointment;
        }

        /// <summary>
        /// The patient appointment.
        /// </summary>
        public AuthorizationPatientAppointment Appointment { get; }

        /// <summary>
        /// The DBC the appointment is registered on.
        /// </summary>
        public IObjectModel DBC { get; set; }

        /// <summary>
        /// The requesting physician.
        /// </summary>
        public IPhysician RequestingPhysician { get; set; }

        /// <summary>
        /// The reason the patient did not come, when the appointment is not complete.
        /// </summary>
        public ICancellationReason AuthorizationNotPresentReason { get; set; }

        /// <summary>
        /// Whether the appointment took place.
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// The icon of complete or incomplete.
        /// </summary>
        public ImageValue AppointmentCompleteImage
        {
            get => _appointmentCompleteImage;
            private set
            {
                _appointmentCompleteImage = value;
                RaisePropertyChanged(nameof(AppointmentCompleteImage));
            }
        }

        /// <summary>
        /// Fetches the icon for <paramref name="isComplete"/>.
        /// </summary>
        public async Task SetAppointmentCompleteImage(bool isComplete)
        {
            AppointmentCompleteImage = await ServiceLocator.Default.GetService<IImageService>()
                .GetImageFromGuidAsync(isComplete ? Icons.AuthorizeAppointmentComplete : Icons.AuthorizeAppointmentInComplete);
        }
    }
}
