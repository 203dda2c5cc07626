using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Messages
{
    internal sealed class UpdateAppointmentDetailsMessage : IMessage
    {
        /// <summary>
        /// The new <see cref="IEditableAppointment"/> the page has to use to refresh the data from.
        /// </summary>
        public IEditableAppointment Appointment { get; }

        /// <summary>
        /// Carries the appointment a details page should reload from.
        /// </summary>
        public UpdateAppointmentDetailsMessage(IEditableAppointment appointment)
        {
            // Stored as given; null is not rejected.
            Appointment = appointment;
        }
    }
}
