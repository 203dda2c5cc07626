using System.Collections;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// The model of a day containing a collection of IAppointmentSlots.
    /// </summary>
    public class HomecareDayWithAppointments
    {
        /// <summary>
        /// The listviewheader of the day.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The list of IAppointmentSlots for the day.
        /// </summary>
        public IEnumerable Appointments { get; set; }

        /// <summary>
        /// Appointments is a non-generic sequence, so items are not type-checked as appointment
        /// slots.
        /// </summary>
        public HomecareDayWithAppointments(string title, IEnumerable appointments)
        {
            Title = title;
            Appointments = appointments;
        }
    }
}
