namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;
    using System.Threading;

    /// <summary>
    /// Event class that is Serializable.
    /// 
    /// Cannot add the DataContract Attribute because an XmlSchema will not be able to be created.
    /// For transparency, ITraceEvent does not have a DataContract.
    /// However, InfoEvent is contained within the instance, therefore the following are true:
    /// - Exception has no PropertiesToSerialize
    /// - Exception (and its base object) have no DataMember properties
    /// </summary>
    [Serializable]
    public sealed class InfoEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly string _message;
        private readonly EventTraceLevel _severity;
        private readonly DateTime _timestamp;
        private readonly int _threadId;

#pragma warning disable SA1201 // Elements must appear in the correct order

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEvent" /> class.
        /// </summary>
        private InfoEvent()
        {
        }
#pragma warning restore SA1201 // Elements must appear in the correct order

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEvent" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public InfoEvent(string message)
        {
            // As with DebugEvent, the severity defaults to Verbose rather than Information when
            // none is given.
            this._message = message;
            this._severity = EventTraceLevel.Verbose;
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEvent" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="severity">The severity.</param>
        public InfoEvent(string message, EventTraceLevel severity)
        {
            this._message = message;
            this._severity = severity;
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEvent" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public InfoEvent(string message, Exception exception)
        {
            this._message = message;
            this._exception = exception;
            this._severity = EventTraceLevel.Verbose;
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEvent" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="exception">If not null, specify the exception.</param>
        public InfoEvent(string message, EventTraceLevel severity, Exception exception)
        {
            this._message = message;
            this._exception = exception;
            this._severity = severity;
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message => this._message;

        /// <summary>
        /// Gets the exception (in case the event is raised as a result of an exception).
        /// </summary>
        /// <value>
        /// The exception.
        /// </value>
        public Exception Exception => this._exception;

        /// <summary>
        /// Gets the event name.
        /// </summary>
        /// <value>
        /// The event name.
        /// </value>
        public string EventName => "Information";

        /// <summary>
        /// Gets the event tag (legacy value for backwards compatibility).
        /// </summary>
        /// <value>
        /// The event tag.
        /// </value>
        public string EventTag => "csin";

        /// <summary>
        /// Gets the event code.
        /// </summary>
        /// <value>
        /// The event code.
        /// </value>
        public uint EventCode => 1668508014;

        /// <summary>
        /// Gets the event version.
        /// </summary>
        /// <value>
        /// The event version.
        /// </value>
        public Version EventVersion => new Version(1, 5);

        /// <summary>
        /// Gets the event category.
        /// </summary>
        /// <value>
        /// The event category.
        /// </value>
        public string Category => "CSSystem";

        /// <summary>
        /// Gets qualified event name.
        /// </summary>
        /// <value>
        /// Qualified event name.
        /// </value>
        public string QualifiedEventName => this.Category + '.' + this.EventName;

        /// <summary>
        /// Gets the event severity.
        /// </summary>
        /// <value>
        /// The event severity.
        /// </value>
        public EventTraceLevel Severity => this._severity;

        /// <summary>
        /// Gets the event description.
        /// </summary>
        /// <value>
        /// The category description.
        /// </value>
        public string Description => "CS-PlatformServices information";

        /// <summary>
        /// Gets the event solution.
        /// </summary>
        /// <value>
        /// The event solution.
        /// </value>
        public string Solution => null;

        /// <summary>
        /// Gets the event message layout.
        /// </summary>
        /// <value>
        /// The event message layout.
        /// </value>
        public string MessageLayout => "Information: {0}";

        /// <summary>
        /// Gets the generic help topic for documentation.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public string HelpTopic => "Information";

        /// <summary>
        /// Logs this event itself.
        /// </summary>
        public void LogThis()
        {
            // Dispatches synchronously to every subscriber on the calling thread, with ids taken
            // from the current context.
            AppEventProvider.Instance.Notify(this);
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void Log(string message)
        {
            new InfoEvent(message).LogThis();
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public static void Log(string message, Exception exception)
        {
            new InfoEvent(message, exception).LogThis();
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="severity">The severity.</param>
        public static void Log(string message, EventTraceLevel severity)
        {
            new InfoEvent(message, severity).LogThis();
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="exception">The exception.</param>
        public static void Log(string message, EventTraceLevel severity, Exception exception)
        {
            new InfoEvent(message, severity, exception).LogThis();
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.ToTraceString();
        }

        /// <summary>
        /// To the trace string.
        /// </summary>
        /// <returns>
        /// The trace string.
        /// </returns>
        public string ToTraceString()
        {
            // Layout "Information: {0}" with message "x" gives "Information: x", followed by "
            // Exception=" and the exception text when one is set.
            return TraceFormatter.Format(this.MessageLayout, this._exception, this.Message);
        }

        /// <summary>
        /// To the short string.
        /// </summary>
        /// <returns>
        /// The short string.
        /// </returns>
        public string ToShortString()
        {
            // The exception is left out here.
            return TraceFormatter.Format(this.MessageLayout, this.Message);
        }

        /// <summary>Gets the id of the thread on which this message was logged</summary>
        public int ThreadId => this._threadId;

        /// <summary>
        /// Gets timestamp of the log event in UTC.
        /// </summary>
        /// <value>
        /// The timestamp of the log event.
        /// </value>
        public DateTime Timestamp => this._timestamp;
    }
}
