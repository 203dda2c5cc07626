namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda domain in BE field names
    /// </summary>
    internal class AgendaFields
    {
        /// <summary>
        /// Value of the 'Naam' field
        /// </summary>
        public const string Name = "Naam";
    }
}
