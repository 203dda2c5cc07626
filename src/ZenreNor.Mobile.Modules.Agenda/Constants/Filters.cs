using ZenreNor.Mobile.Modules.Agenda.ViewModels;

namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the filter keys for the modui's, the values need to be the same name as the filters on the BE.
    /// </summary>
    internal class Filters
    {
        /// <summary>
        /// Filter 'FltAgendas'
        /// </summary>
        public const string Agendas = "Agendas";

        /// <summary>
        /// Filter 'FltDate'
        /// </summary>
        public const string Date = "Date";

        /// <summary>
        /// Filter 'FltSubagendas'
        /// </summary>
        public const string Subagendas = "Subagendas";
    }
}
