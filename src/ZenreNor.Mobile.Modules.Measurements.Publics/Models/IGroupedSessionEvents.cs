/*
 * A mutable list of session events, with a title and an event type for the group.
 */
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IGroupedSessionEvents : IList<ISessionEvent>
    {
        string Title { get; set; }
        IEventType EventType { get; set; }
    }
}
