namespace ZenreNor.Logging.CSJsonEncoding
{
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    using System;

    /// <summary>Json encoding found a duplicate property <para/> Category: CSJsonEncoding <para/> Severity: Normal </summary>
    [Serializable()]
    public sealed class DuplicatePropertyEvent : ITraceEvent
    {
        /// <summary>
        /// Stays null unless the three-argument constructor or Log overload was used; ToTraceString
        /// passes it on unchanged.
        /// </summary>
        private readonly Exception _exception;
        /// <summary>
        /// Every field is readonly and set only in the public constructors; the private
        /// parameterless one leaves them all at their defaults.
        /// </summary>
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        /// <summary>
        /// PropertyName and TargetObject reach the formatter in that order, so the message layout
        /// text is filled from the property name first and the target object second.
        /// </summary>
        private readonly string _propertyName;
        private readonly string _targetObject;

        /// <summary> Default constructor.</summary>
        private DuplicatePropertyEvent()
        {
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="targetObject">Target object.</param>
        public DuplicatePropertyEvent(string propertyName, string targetObject)
        {
            // UTC time of construction, not of delivery, so a delayed delivery still shows when
            // the duplicate was found.
            this._timestamp = DateTime.UtcNow;
            // Id of the thread that built the event; the static Log methods construct it on the
            // calling thread.
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._propertyName = propertyName;
            this._targetObject = targetObject;
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="targetObject">Target object.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public DuplicatePropertyEvent(string propertyName, string targetObject, Exception exception)
        {
            // Same assignments as the two-argument constructor, written out again rather than
            // chained, so both must be kept in step when a field is added.
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._propertyName = propertyName;
            this._targetObject = targetObject;
            this._exception = exception;
        }

        /// <summary> Property PropertyName of type string</summary>
        public string PropertyName { get { return _propertyName; } }

        /// <summary> Property TargetObject of type string: Target object</summary>
        public string TargetObject { get { return _targetObject; } }

        /// <summary> An exception that may have caused this trace.</summary>
        public Exception Exception { get { return _exception; } }

        /// <summary>Name of this trace event.</summary>
        public string EventName { get { return "DuplicateProperty"; } }

        /// <summary>Tag that identifies this trace event.</summary>
        public string EventTag { get { return "jsdp"; } }

        /// <summary>Code of this trace event.</summary>
        public uint EventCode { get { return (uint)0x6A736470UL; } }

        /// <summary> Return the version of this event </summary>
        public Version EventVersion { get { return new Version(1, 5); } }

        /// <summary>Name of the event category to which this trace event belongs.</summary>
        public string Category { get { return "CSJsonEncoding"; } }

        /// <summary>Name of this qualified trace event.</summary>
        public string QualifiedEventName { get { return "CSJsonEncoding.DuplicateProperty"; } }

        /// <summary>Severity of this trace event.</summary>
        /// <remarks> The severity indicates how important this event is to the support of the application and therefore should be logged in a release build.</remarks>
        public EventTraceLevel Severity { get { return EventTraceLevel.Normal; } }

        /// <summary>Safe description for this trace event.</summary>
        public String Description { get { return LocalizationHelper.GetResourceString(typeof(DuplicatePropertyEvent).Assembly, GetResourceName(), "CSJsonEncoding.DuplicateProperty.description"); } }

        /// <summary>Solution for this trace event.</summary>
        public String Solution { get { return null; /* No resource available */ } }

        /// <summary>Safe message layout for this trace event.</summary>
        public String MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(DuplicatePropertyEvent).Assembly, GetResourceName(), "CSJsonEncoding.DuplicateProperty.messageLayout"); } }

        /// <summary>
        /// One base name serves both Description and MessageLayout, whose keys are
        /// "CSJsonEncoding.DuplicateProperty" plus ".description" or ".messageLayout"; renaming it
        /// changes both lookups.
        /// </summary>
        private String GetResourceName() { return "CSJsonEncoding"; }

        /// <summary>Help topic</summary>
        public String HelpTopic { get { return "DuplicateProperty"; } }

        /// <summary>Schedule this event for delivery</summary>
        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>Log the CSJsonEncoding.DuplicateProperty trace event.</summary>
        /// <param name="propertyName"> Property name.</param>
        /// <param name="targetObject"> Target object.</param>
        public static void Log(string propertyName, string targetObject) { new DuplicatePropertyEvent(propertyName, targetObject).LogThis(); }

        /// <summary>Log the CSJsonEncoding.DuplicateProperty trace event.</summary>
        /// <param name="propertyName"> Property name.</param>
        /// <param name="targetObject"> Target object.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public static void Log(string propertyName, string targetObject, Exception exception) { new DuplicatePropertyEvent(propertyName, targetObject, exception).LogThis(); }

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
