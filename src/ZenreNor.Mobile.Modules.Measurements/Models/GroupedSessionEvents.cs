namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections.Generic;
    using Publics.Models;

    /// <summary>
    /// Localtypebeantwoordingen en evenements die voor de registratie gebruikt kunnen worden
    /// </summary>
    internal class GroupedSessionEvents : List<ISessionEvent>, IGroupedSessionEvents
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GroupedSessionEvents()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="collection">Lijst met ISessionEvents</param>
        public GroupedSessionEvents(IEnumerable<ISessionEvent> collection) : base(collection)
        {
        }

        /// <summary>
        /// De titel van het localtype van de evenementen
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Het localtype van de evenementen
        /// </summary>
        public IEventType EventType { get; set; }
    }
}
