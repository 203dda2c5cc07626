namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.PatientAppointmentTicket domain in BE field names.
    /// </summary>
    internal class PatientAppointmentTicketFields
    {
        /// <summary>
        /// Value of the 'PlanObject.StartDatePlan' field.
        /// </summary>
        public const string StartDatePlan = "PlanObject.StartDatePlan";

        /// <summary>
        /// Value of the 'PlanObject.StartTimePlan' field.
        /// </summary>
        public const string StartTimePlan = "PlanObject.StartTimePlan";
    }
}
