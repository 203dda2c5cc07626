namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the AgendaSettings field names.
    /// </summary>
    internal class AgendaSettingsFields
    {
        /// <summary>
        /// Value of the 'RegistrerenAnnuleringsreden' field.
        /// </summary>
        public const string RegisterCancelReason = "RegistrerenAnnuleringsreden";
        /// <summary>
        /// Value of the 'RegistrerenRedenVerplaatsing' field.
        /// </summary>
        public const string RegisterMovementReason = "RegistrerenRedenVerplaatsing";
    }
}
