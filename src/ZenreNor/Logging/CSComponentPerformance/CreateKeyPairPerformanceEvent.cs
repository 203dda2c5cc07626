using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSComponentPerformance
{
    /// <summary>
    /// Trace event raised after key pair creation. It records the key size in addition to the
    /// algorithm and time. Serializable, and every field is set once in a constructor.
    /// </summary>
    [Serializable]
    public sealed class CreateKeyPairPerformanceEvent : ITraceEvent
    {
        /// <summary>
        /// Null when the event comes from the three-argument constructor; ToTraceString passes it
        /// to the formatter either way.
        /// </summary>
        private readonly Exception _exception;

        /// <summary>
        /// Taken in UTC when the event is constructed, so it marks the moment of logging, not the
        /// start of key creation.
        /// </summary>
        private readonly DateTime _timestamp;

        /// <summary>
        /// Managed id of the thread that built the event, which is the thread that called Log.
        /// </summary>
        private readonly int _threadId;

        private readonly string _algorithm;

        /// <summary>
        /// Key size as text, for example "256"; it is not parsed or checked here.
        /// </summary>
        private readonly string _keySize;

        private readonly string _executionTime;

        //LogEngine Compliant
        private CreateKeyPairPerformanceEvent() { }

        /// <summary>
        /// Event without an exception. No argument is checked, so null values reach the formatter
        /// unchanged.
        /// </summary>
        public CreateKeyPairPerformanceEvent(string algorithm, string keySize, string executionTime)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = Thread.CurrentThread.ManagedThreadId;
            _algorithm = algorithm;
            _keySize = keySize;
            _executionTime = executionTime;
        }

        /// <summary>
        /// Same as the three-argument constructor but also records the exception to be written by
        /// ToTraceString.
        /// </summary>
        public CreateKeyPairPerformanceEvent(string algorithm, string keySize, string executionTime, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = Thread.CurrentThread.ManagedThreadId;
            _algorithm = algorithm;
            _keySize = keySize;
            _executionTime = executionTime;
            _exception = exception;
        }

        #region Public members
        /// <summary>
        /// The name of the algorithm
        /// </summary>
        public String Algorithm { get { return _algorithm; } }


        /// <summary>
        /// The key size
        /// </summary>
        public String KeySize { get { return _keySize; } }


        /// <summary>
        /// The execution time
        /// </summary>
        public String ExecutionTime { get { return _executionTime; } }


        /// <summary>
        /// The Exception that triggered this event
        /// </summary>
        public Exception Exception { get { return _exception; } }


        /// <summary>
        /// Returns the name of the event
        /// </summary>
        public String EventName { get { return "CreateKeyPairPerformance"; } }


        /// <summary>
        /// Returns the event tag
        /// </summary>
        public string EventTag { get { return "ckpp"; } }


        /// <summary>
        /// The code identifying the event
        /// </summary>
        public uint EventCode { get { return (uint)1667985520; } }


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
        public String QualifiedEventName { get { return "CSComponentPerformance.CreateKeyPairPerformance"; } }
        #endregion Public members


        #region ITraceEvent Members
        /// <summary>
        /// The severity of the event
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Trace; } }


        /// <summary>
        /// The description of the event
        /// </summary>
        public string Description { get { return LocalizationHelper.GetResourceString(typeof(CreateKeyPairPerformanceEvent).Assembly, GetResourceName(), GetResourceName() + ".CreateKeyPairPerformance.description"); } }


        /// <summary>
        /// The directive to correct an issue with the system, null if not applicable
        /// </summary>
        public string Solution { get { return null; } }

        /// <summary>
        /// The message layout
        /// </summary>
        public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(CreateKeyPairPerformanceEvent).Assembly, GetResourceName(), GetResourceName() + ".CreateKeyPairPerformance.messageLayout"); } }


        /// <summary>
        /// The resource that we need to load to obtain the locale event message.
        /// </summary>
        /// <returns>The name of the resource</returns>
        private String GetResourceName()
        {
            // The resource key prefix shared by the category. Description and MessageLayout append
            // ".CreateKeyPairPerformance.description" or ".messageLayout", so both parts must
            // match the resource names.
            return "CSComponentPerformance";
        }


        /// <summary>
        /// The HTML help topic the goes with the event. The user can click on the event's URL to launch help topic for more info about the event.
        /// </summary>
        public string HelpTopic { get { return "CreateKeyPairPerformance"; } }


        /// <summary>
        /// Enlist this event.
        /// </summary>
        public void LogThis()
        {
            // Hands the event to the process-wide provider, which decides what happens next.
            AppEventProvider.Instance.Notify(this);
        }


        /// <summary>
        /// Log this event.
        /// </summary>
        public static void Log(string algorithm, string keySize, string executionTime)
        {
            // Creates the event on the calling thread so ThreadId and Timestamp describe the
            // caller.
            CreateKeyPairPerformanceEvent newEvent = new CreateKeyPairPerformanceEvent(algorithm, keySize, executionTime);
            newEvent.LogThis();
        }


        /// <summary>
        /// Log this event.
        /// </summary>
        public static void Log(string algorithm, string keySize, string executionTime, Exception exception)
        {
            CreateKeyPairPerformanceEvent newEvent = new CreateKeyPairPerformanceEvent(algorithm, keySize, executionTime, exception);
            newEvent.LogThis();
        }

        /// <summary>
        /// Returns the <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // ToString includes the exception, unlike ToShortString.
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
            // Order must match the layout: algorithm fills $1, key size $2 and execution time $3.
            // Swapping KeySize and ExecutionTime would mislabel both values.
            return TraceFormatter.Format(MessageLayout,
                                         Exception,
                                         Algorithm, 
                                         KeySize, 
                                         ExecutionTime
                                         );
        }


        /// <summary>
        /// Returns a localized human readable string representing the event, without the exception.
        /// </summary>
        /// <returns>A single line string.</returns>
        public string ToShortString()
        {
            // Same three placeholders as ToTraceString, without the exception.
            return TraceFormatter.Format(MessageLayout,
                                         Algorithm, 
                                         KeySize, 
                                         ExecutionTime
                                         );
        }
        #endregion
    }
}
