namespace ZenreNor.Mobile.Modules.Agenda.Services.Contracts.Agenda.Shared
{
    /// <summary>
    /// The position type of an appointment slot (its 'PositieType' field), sent as an integer in slot filters.
    /// </summary>
    public enum AppointmentSlotType
    {
        /// <summary>
        /// A slot that holds an appointment.
        /// </summary>
        Reserved = 1
    }
}
