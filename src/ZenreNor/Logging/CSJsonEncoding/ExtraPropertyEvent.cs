namespace ZenreNor.Logging.CSJsonEncoding
{
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    using System;

    /// <summary>Json encoding found an extra property <para/> Category: CSJsonEncoding <para/> Severity: Error </summary>
    [Serializable()]
    public sealed class ExtraPropertyEvent : ITraceEvent
    {
        /// <summary>
        /// Null for events built without an exception; the formatter receives it as it is in
        /// ToTraceString.
        /// </summary>
        private readonly Exception _exception;
        /// <summary>
        /// The event is immutable after construction because every field is readonly; the private
        /// parameterless constructor leaves them at default values.
        /// </summary>
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        /// <summary>
        /// PropertyName then TargetObject is the order the formatter receives them in, and so the
        /// order the message layout text is filled from.
        /// </summary>
        private readonly string _propertyName;
        private readonly string _targetObject;

        /// <summary> Default constructor.</summary>
        private ExtraPropertyEvent()
        {
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="targetObject">Target object.</param>
        public ExtraPropertyEvent(string propertyName, string targetObject)
        {
            // Taken in UTC at construction, so the time reflects when the extra property was
            // found, not when LogThis hands the event on.
            this._timestamp = DateTime.UtcNow;
            // Managed thread id of whoever constructs the event, which for the static Log methods
            // is the caller.
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._propertyName = propertyName;
            this._targetObject = targetObject;
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="targetObject">Target object.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public ExtraPropertyEvent(string propertyName, string targetObject, Exception exception)
        {
            // The two-argument constructor's assignments are repeated here instead of chained, so
            // any new field has to be set in both places.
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
        public string EventName { get { return "ExtraProperty"; } }

        /// <summary>Tag that identifies this trace event.</summary>
        public string EventTag { get { return "jsep"; } }

        /// <summary>Code of this trace event.</summary>
        public uint EventCode { get { return (uint)0x6A736570UL; } }

        /// <summary> Return the version of this event </summary>
        public Version EventVersion { get { return new Version(1, 5); } }

        /// <summary>Name of the event category to which this trace event belongs.</summary>
        public string Category { get { return "CSJsonEncoding"; } }

        /// <summary>Name of this qualified trace event.</summary>
        public string QualifiedEventName { get { return "CSJsonEncoding.ExtraProperty"; } }

        /// <summary>Severity of this trace event.</summary>
        /// <remarks> The severity indicates how important this event is to the support of the application and therefore should be logged in a release build.</remarks>
        public EventTraceLevel Severity { get { return EventTraceLevel.Error; } }

        /// <summary>Safe description for this trace event.</summary>
        public String Description { get { return LocalizationHelper.GetResourceString(typeof(ExtraPropertyEvent).Assembly, GetResourceName(), "CSJsonEncoding.ExtraProperty.description"); } }

        /// <summary>Solution for this trace event.</summary>
        public String Solution { get { return null; /* No resource available */ } }

        /// <summary>Safe message layout for this trace event.</summary>
        public String MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(ExtraPropertyEvent).Assembly, GetResourceName(), "CSJsonEncoding.ExtraProperty.messageLayout"); } }

        /// <summary>
        /// Base name for both localized texts; Description and MessageLayout add
        /// "CSJsonEncoding.ExtraProperty.description" or ".messageLayout" as keys, so changing it
        /// changes both lookups.
        /// </summary>
        private String GetResourceName() { return "CSJsonEncoding"; }

        /// <summary>Help topic</summary>
        public String HelpTopic { get { return "ExtraProperty"; } }

        /// <summary>Schedule this event for delivery</summary>
        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>Log the CSJsonEncoding.ExtraProperty trace event.</summary>
        /// <param name="propertyName"> Property name.</param>
        /// <param name="targetObject"> Target object.</param>
        public static void Log(string propertyName, string targetObject) { new ExtraPropertyEvent(propertyName, targetObject).LogThis(); }

        /// <summary>Log the CSJsonEncoding.ExtraProperty trace event.</summary>
        /// <param name="propertyName"> Property name.</param>
        /// <param name="targetObject"> Target object.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public static void Log(string propertyName, string targetObject, Exception exception) { new ExtraPropertyEvent(propertyName, targetObject, exception).LogThis(); }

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
