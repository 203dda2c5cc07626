namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.Subagenda domain in BE field names.
    /// </summary>
    internal class SubagendaFields
    {
        /// <summary>
        /// Value of the 'Naam' field
        /// </summary>
        public const string Name = "Naam";
        /// <summary>
        /// Value of the 'Omschrijving' field
        /// </summary>
        public const string Description = "Omschrijving";
        
        /// <summary>
        /// Value of the 'SubAgendaID' field
        /// </summary>
        public const string SubAgendaId = "SubAgendaID";
        
        /// <summary>
        /// Value of the 'Agenda' field
        /// </summary>
        public const string Agenda = "Agenda";

        /// <summary>
        /// Value of the 'AgendaID' field
        /// </summary>
        public const string AgendaId = "AgendaID";
        
        /// <summary>
        /// Value of the 'Vervallen' field
        /// </summary>
        public const string Obsolete = "Vervallen";
        
        /// <summary>
        /// Value of the 'Locaties' field
        /// </summary>
        public const string Locations = "Locaties";

        /// <summary>
        /// Value of the 'agendaId' cache path
        /// </summary>
        public const string CacheAgendaId = "agendaId";
    }
}
