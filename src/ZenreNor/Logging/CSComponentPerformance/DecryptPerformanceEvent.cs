using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSComponentPerformance
{
    /// <summary>
    /// Trace event raised after decrypting a buffer. Serializable, and every field is set once in the
    /// constructor and never changed.
    /// </summary>
    [Serializable]
    public sealed class DecryptPerformanceEvent : ITraceEvent
    {
        /// <summary>
        /// Taken in UTC when the event is constructed, so it marks the moment of logging.
        /// </summary>
        private readonly DateTime _timestamp;

        /// <summary>
        /// Managed id of the thread that built the event, which is the thread that called Log.
        /// </summary>
        private readonly int _threadId;

        private readonly string _algorithm;

        /// <summary>
        /// Kept as text so the caller decides the format; the resource layout labels it as ticks.
        /// </summary>
        private readonly string _executionTime;

        /// <summary>
        /// Event without an exception. No argument is checked, so null values reach the formatter
        /// unchanged.
        /// </summary>
        public DecryptPerformanceEvent(string algorithm, string executionTime)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = Thread.CurrentThread.ManagedThreadId;
            _algorithm = algorithm;
            _executionTime = executionTime;
        }

        #region Public members
        /// <summary>
        /// The name of the algorithm
        /// </summary>
        public String Algorithm { get { return _algorithm; } }


        /// <summary>
        /// The execution time
        /// </summary>
        public String ExecutionTime { get { return _executionTime; } }


        /// <summary>
        /// The Exception that triggered this event; this event is only logged without one.
        /// </summary>
        public Exception Exception { get { return null; } }


        /// <summary>
        /// Returns the name of the event
        /// </summary>
        public String EventName { get { return "DecryptPerformance"; } }


        /// <summary>
        /// Returns the event tag
        /// </summary>
        public string EventTag { get { return "cdcp"; } }


        /// <summary>
        /// The code identifying the event: the tag's four characters as a big-endian number.
        /// </summary>
        public uint EventCode { get { return (uint)1667523440; } }


        /// <summary>
        /// The event version
        /// </summary>
        public Version EventVersion { get { return new System.Version(1, 5); } }


        /// <summary>
        /// Returns the event category
        /// </summary>
        public string Category { get { return "CSComponentPerformance"; } }


        /// <summary>
        /// Returns the event full name
        /// </summary>
        public String QualifiedEventName { get { return "CSComponentPerformance.DecryptPerformance"; } }
        #endregion Public members


        #region ITraceEvent Members
        /// <summary>
        /// The severity of the event
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Trace; } }


        /// <summary>
        /// The description of the event
        /// </summary>
        public string Description { get { return LocalizationHelper.GetResourceString(typeof(DecryptPerformanceEvent).Assembly, GetResourceName(), GetResourceName() + ".DecryptPerformance.description"); } }


        /// <summary>
        /// The directive to correct an issue with the system, null if not applicable
        /// </summary>
        public string Solution { get { return null; } }

        /// <summary>
        /// The message layout
        /// </summary>
        public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(DecryptPerformanceEvent).Assembly, GetResourceName(), GetResourceName() + ".DecryptPerformance.messageLayout"); } }


        /// <summary>
        /// The resource that we need to load to obtain the locale event message.
        /// </summary>
        /// <returns>The name of the resource</returns>
        private String GetResourceName()
        {
            return "CSComponentPerformance";
        }


        /// <summary>
        /// The HTML help topic the goes with the event.
        /// </summary>
        public string HelpTopic { get { return "DecryptPerformance"; } }


        /// <summary>
        /// Enlist this event.
        /// </summary>
        public void LogThis()
        {
            AppEventProvider.Instance.Notify(this);
        }


        /// <summary>
        /// Log this event.
        /// </summary>
        public static void Log(string algorithm, string executionTime)
        {
            DecryptPerformanceEvent newEvent = new DecryptPerformanceEvent(algorithm, executionTime);
            newEvent.LogThis();
        }

        /// <summary>
        /// Returns the <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        public override string ToString()
        {
            return ToTraceString();
        }


        /// <summary>
        /// The thread ID that produced the event
        /// </summary>
        public int ThreadId { get { return _threadId; } }


        /// <summary>
        /// The timestamp of the event occurrence.
        /// </summary>
        public DateTime Timestamp { get { return _timestamp; } }


        /// <summary>
        /// Returns a localized human readable string representing the event, including the exception.
        /// </summary>
        /// <returns>A single line string.</returns>
        public string ToTraceString()
        {
            // Argument order must match the layout: algorithm fills $1 and execution time fills $2.
            return TraceFormatter.Format(MessageLayout,
                                         Exception,
                                         Algorithm,
                                         ExecutionTime
                                         );
        }


        /// <summary>
        /// Returns a localized human readable string representing the event, without the exception.
        /// </summary>
        /// <returns>A single line string.</returns>
        public string ToShortString()
        {
            return TraceFormatter.Format(MessageLayout,
                                         Algorithm,
                                         ExecutionTime
                                         );
        }
        #endregion
    }
}
