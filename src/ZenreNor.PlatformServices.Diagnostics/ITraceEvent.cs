namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;

    /// <summary>
    /// Represents a trace event.
    /// </summary>
    public interface ITraceEvent
    {
        /// <summary>
        /// Gets the event version.
        /// </summary>
        /// <value>
        /// The event version.
        /// </value>
        Version EventVersion { get; }

        /// <summary>
        /// Gets the event name.
        /// </summary>
        /// <value>
        /// The event name.
        /// </value>
        string EventName { get; }

        /// <summary>
        /// Gets the event tag.
        /// </summary>
        /// <value>
        /// The event tag.
        /// </value>
        string EventTag { get; }

        /// <summary>
        /// Gets the description of the event.
        /// </summary>
        /// <value>
        /// The description of the event.
        /// </value>
        string Description { get; }

        /// <summary>
        /// Gets the event code.
        /// </summary>
        /// <value>
        /// The event code.
        /// </value>
        uint EventCode { get; }

        /// <summary>
        /// Gets the event severity.
        /// </summary>
        /// <value>
        /// The event severity.
        /// </value>
        EventTraceLevel Severity { get; }

        /// <summary>
        /// Gets the event category.
        /// </summary>
        /// <value>
        /// The event category.
        /// </value>
        string Category { get; }

        /// <summary>
        /// Gets the event solution.
        /// </summary>
        /// <value>
        /// The event solution.
        /// </value>
        string Solution { get; }

        /// <summary>
        /// Gets the generic help topic for documentation.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        string HelpTopic { get; }

        /// <summary>
        /// Gets the event message layout.
        /// </summary>
        /// <value>
        /// The event message layout.
        /// </value>
        string MessageLayout { get; }

        /// <summary>
        /// Gets the qualified event name.
        /// </summary>
        /// <value>
        /// The qualified event name.
        /// </value>
        string QualifiedEventName { get; }

        /// <summary>
        /// Gets the event as a short, native string.
        /// </summary>
        /// <returns>
        /// The short event string.
        /// </returns>
        string ToShortString();

        /// <summary>
        /// Gets the exception (in case the event is raised as a result of an exception).
        /// </summary>
        /// <value>
        /// The exception.
        /// </value>
        Exception Exception { get; }

        /// <summary>
        /// Logs this event instance.
        /// </summary>
        void LogThis();

        /// <summary>
        /// Gets the trace event message
        /// Should be restricted to simple type Message lines, or internals diagnostics, not user data
        /// </summary>
        /// <returns>
        /// The trace message.
        /// </returns>
        string ToTraceString();

        /// <summary>Gets the id of the thread on which this message was logged</summary>
        int ThreadId { get; }

        /// <summary>
        /// Gets timestamp of the log event in UTC.
        /// </summary>
        /// <value>
        /// The timestamp of the log event.
        /// </value>
        DateTime Timestamp { get; }
    }
}
