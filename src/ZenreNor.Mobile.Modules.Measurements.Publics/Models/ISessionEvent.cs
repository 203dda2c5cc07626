using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Represents a session event (deadline) defined in HiX InfoCare.
    /// </summary>
    public interface ISessionEvent : IObjectModel
    {
        /// <summary>
        /// The template decides which physician fields are hidden.
        /// </summary>
        IEventTemplate EventTemplate { get; }

        string Description { get; }

        IEventType EventTypeObject { get; }

        bool IsLineEvent { get; }

        /// <summary>
        /// For timers, TimerHistory holds the earlier events of the same timer.
        /// </summary>
        bool IsTimer { get; }

        DateTime EventDateTime { get; }

        /// <summary>
        /// The end date / time of the event (in the future)
        /// </summary>
        DateTime EndDateTime { get; }

        /// <summary>
        /// The first answer set of this event.
        /// </summary>
        IObjectModel FirstAnswerSet { get; }

        /// <summary>
        /// The answer sets associated with this event.
        /// </summary>
        IEnumerable<IObjectModel> AnswerSets { get; }

        /// <summary>
        /// Specifies whether or not this event requires an entry
        /// to the requesting or executing physician.
        /// </summary>
        bool RequiresPhysician { get; }

        /// <summary>
        /// Earlier runs of this timer event.
        /// </summary>
        IEnumerable<ISessionEvent> TimerHistory { get; }

        /// <summary>
        /// The action linked to this event.
        /// </summary>
        IActionObject ActionObject { get; }
    }
}
