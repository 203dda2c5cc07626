using System;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// The arrival and departure time of a homecare visit as the user picks them.
    /// </summary>
    public class ArrivalAndDepartureTimeSelection
    {
        /// <summary>
        /// Starts with the given times.
        /// </summary>
        public ArrivalAndDepartureTimeSelection(TimeSpan arrivalTime, TimeSpan departureTime)
        {
            ArrivalTime = arrivalTime;
            DepartureTime = departureTime;
        }

        /// <summary>
        /// The time of arrival at the patient.
        /// </summary>
        public TimeSpan ArrivalTime { get; set; }

        /// <summary>
        /// The time of departure from the patient.
        /// </summary>
        public TimeSpan DepartureTime { get; set; }
    }
}
