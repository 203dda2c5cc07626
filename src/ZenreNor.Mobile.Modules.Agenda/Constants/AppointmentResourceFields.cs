namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.AppointmentResource domain in BE field names
    /// </summary>
    internal class AppointmentResourceFields
    {
        /// <summary>
        /// Value of the 'Directetijd' field
        /// </summary>
        public const string DirectTime = "Directetijd";

        /// <summary>
        /// Value of the 'DirecteTijdGeregistreerdBoolean' field
        /// </summary>
        public const string DirectTimeRegisteredBoolean = "DirecteTijdGeregistreerdBoolean";
    }
}
