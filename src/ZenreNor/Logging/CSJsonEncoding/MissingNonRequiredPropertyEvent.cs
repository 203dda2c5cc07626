namespace ZenreNor.Logging.CSJsonEncoding
{
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    using System;

    /// <summary>Json encoding property is missing, non required <para/> Category: CSJsonEncoding <para/> Severity: Error </summary>
    [Serializable()]
    public sealed class MissingNonRequiredPropertyEvent : ITraceEvent
    {
        /// <summary>
        /// Null unless an exception was passed to the three-argument constructor or Log overload;
        /// ToTraceString hands it to the formatter unchanged.
        /// </summary>
        private readonly Exception _exception;
        /// <summary>
        /// Fields are readonly and assigned only in the public constructors; the private
        /// parameterless constructor leaves each at its default, such as null and zero.
        /// </summary>
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        /// <summary>
        /// The formatter receives PropertyName first and TargetObject second, so the message layout
        /// text is filled from them in that order.
        /// </summary>
        private readonly string _propertyName;
        private readonly string _targetObject;

        /// <summary> Default constructor.</summary>
        private MissingNonRequiredPropertyEvent()
        {
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="targetObject">Target object.</param>
        public MissingNonRequiredPropertyEvent(string propertyName, string targetObject)
        {
            // Construction time in UTC; it records when the missing property was noticed rather
            // than when the event is delivered.
            this._timestamp = DateTime.UtcNow;
            // Id of the constructing thread; the static Log methods build the event on the
            // caller's thread, so this names the caller.
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._propertyName = propertyName;
            this._targetObject = targetObject;
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="targetObject">Target object.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public MissingNonRequiredPropertyEvent(string propertyName, string targetObject, Exception exception)
        {
            // Repeats the two-argument constructor's assignments instead of chaining, so a field
            // added to one constructor has to be added to the other too.
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._propertyName = propertyName;
            this._targetObject = targetObject;
            this._exception = exception;
        }

        /// <summary> Property PropertyName of type string: Property name</summary>
        public string PropertyName { get { return _propertyName; } }

        /// <summary> Property TargetObject of type string: Target object</summary>
        public string TargetObject { get { return _targetObject; } }

        /// <summary> An exception that may have caused this trace.</summary>
        public Exception Exception { get { return _exception; } }

        /// <summary>Name of this trace event.</summary>
        public string EventName { get { return "MissingNonRequiredProperty"; } }

        /// <summary>Tag that identifies this trace event.</summary>
        public string EventTag { get { return "mnrp"; } }

        /// <summary>Code of this trace event.</summary>
        public uint EventCode { get { return (uint)0x6D6E7270UL; } }

        /// <summary> Return the version of this event </summary>
        public Version EventVersion { get { return new Version(1, 5); } }

        /// <summary>Name of the event category to which this trace event belongs.</summary>
        public string Category { get { return "CSJsonEncoding"; } }

        /// <summary>Name of this qualified trace event.</summary>
        public string QualifiedEventName { get { return "CSJsonEncoding.MissingNonRequiredProperty"; } }

        /// <summary>Severity of this trace event.</summary>
        /// <remarks> The severity indicates how important this event is to the support of the application and therefore should be logged in a release build.</remarks>
        public EventTraceLevel Severity { get { return EventTraceLevel.Error; } }

        /// <summary>Safe description for this trace event.</summary>
        public String Description { get { return LocalizationHelper.GetResourceString(typeof(MissingNonRequiredPropertyEvent).Assembly, GetResourceName(), "CSJsonEncoding.MissingNonRequiredProperty.description"); } }

        /// <summary>Solution for this trace event.</summary>
        public String Solution { get { return null; /* No resource available */ } }

        /// <summary>Safe message layout for this trace event.</summary>
        public String MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(MissingNonRequiredPropertyEvent).Assembly, GetResourceName(), "CSJsonEncoding.MissingNonRequiredProperty.messageLayout"); } }

        /// <summary>
        /// Base name used by Description and MessageLayout alike; each appends its own key under
        /// "CSJsonEncoding.MissingNonRequiredProperty", so changing this breaks or redirects both
        /// lookups.
        /// </summary>
        private String GetResourceName() { return "CSJsonEncoding"; }

        /// <summary>Help topic</summary>
        public String HelpTopic { get { return "MissingNonRequiredProperty"; } }

        /// <summary>Schedule this event for delivery</summary>
        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>Log the CSJsonEncoding.MissingNonRequiredProperty trace event.</summary>
        /// <param name="propertyName"> Property name.</param>
        /// <param name="targetObject"> Target object.</param>
        public static void Log(string propertyName, string targetObject) { new MissingNonRequiredPropertyEvent(propertyName, targetObject).LogThis(); }

        /// <summary>Log the CSJsonEncoding.MissingNonRequiredProperty trace event.</summary>
        /// <param name="propertyName"> Property name.</param>
        /// <param name="targetObject"> Target object.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public static void Log(string propertyName, string targetObject, Exception exception) { new MissingNonRequiredPropertyEvent(propertyName, targetObject, exception).LogThis(); }

        /// <summary>Returns the diagnostics trace string for this event.</summary>
        public override string ToString() { return ToTraceString(); }

        /// <summary>Identifier of the thread that generated this trace.</summary>
        public int ThreadId { get { return _threadId; } }

        /// <summary>The date and time that this trace happened.</summary>
        public DateTime Timestamp { get { return _timestamp; } }

        /// <summary>Formats the message layout with the exception and the properties.</summary>
        public String ToTraceString() { return TraceFormatter.Format(MessageLayout, Exception, new string[] { PropertyName, TargetObject }); }

        /// <summary>Formats the message layout with the properties.</summary>
        public String ToShortString() { return TraceFormatter.Format(MessageLayout, new string[] { PropertyName, TargetObject }); }
    }
}
