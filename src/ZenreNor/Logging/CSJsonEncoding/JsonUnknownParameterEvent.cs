namespace ZenreNor.Logging.CSJsonEncoding
{
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    using System;

    /// <summary>Json encoding found an unknown property <para/> Category: CSJsonEncoding <para/> Severity: Normal </summary>
    [Serializable()]
    public sealed class JsonUnknownParameterEvent : ITraceEvent
    {
        /// <summary>
        /// Null when the two-argument constructor or Log overload is used; ToTraceString hands it
        /// to the formatter as it is.
        /// </summary>
        private readonly Exception _exception;
        /// <summary>
        /// All fields are readonly, so an event never changes once built; the private parameterless
        /// constructor leaves every field at its default value.
        /// </summary>
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly string _action;
        /// <summary>
        /// Action and ParameterName are given to the formatter in that order, so the message layout
        /// text is filled from them in that order too.
        /// </summary>
        private readonly string _parameterName;

        /// <summary> Default constructor.</summary>
        private JsonUnknownParameterEvent()
        {
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="action">Property action.</param>
        /// <param name="parameterName">Property name.</param>
        public JsonUnknownParameterEvent(string action, string parameterName)
        {
            // Time is taken in UTC when the event is built, not when LogThis delivers it, so it
            // marks the moment the problem was found.
            this._timestamp = DateTime.UtcNow;
            // Managed id of the constructing thread; the static Log methods build and log on the
            // caller's thread, so this is the caller's thread.
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._action = action;
            this._parameterName = parameterName;
        }

        /// <summary> Trace constructor. This method captures thread and time information when the event is created.</summary>
        /// <param name="action">Property action.</param>
        /// <param name="parameterName">Property name.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public JsonUnknownParameterEvent(string action, string parameterName, Exception exception)
        {
            // This constructor repeats the assignments of the two-argument one instead of chaining
            // to it, so a new field has to be set in both.
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._action = action;
            this._parameterName = parameterName;
            this._exception = exception;
        }

        /// <summary> Property Action of type string</summary>
        public string Action { get { return _action; } }

        /// <summary> Property ParameterName of type string: Json parameter name</summary>
        public string ParameterName { get { return _parameterName; } }

        /// <summary> An exception that may have caused this trace.</summary>
        public Exception Exception { get { return _exception; } }

        /// <summary>Name of this trace event.</summary>
        public string EventName { get { return "JsonUnknownParameter"; } }

        /// <summary>Tag that identifies this trace event.</summary>
        public string EventTag { get { return "jsup"; } }

        /// <summary>Code of this trace event.</summary>
        public uint EventCode { get { return (uint)0x6A737570UL; } }

        /// <summary> Return the version of this event </summary>
        public Version EventVersion { get { return new Version(1, 5); } }

        /// <summary>Name of the event category to which this trace event belongs.</summary>
        public string Category { get { return "CSJsonEncoding"; } }

        /// <summary>Name of this qualified trace event.</summary>
        public string QualifiedEventName { get { return "CSJsonEncoding.JsonUnknownParameter"; } }

        /// <summary>Severity of this trace event.</summary>
        /// <remarks> The severity indicates how important this event is to the support of the application and therefore should be logged in a release build.</remarks>
        public EventTraceLevel Severity { get { return EventTraceLevel.Normal; } }

        /// <summary>Safe description for this trace event.</summary>
        public String Description { get { return LocalizationHelper.GetResourceString(typeof(JsonUnknownParameterEvent).Assembly, GetResourceName(), "CSJsonEncoding.JsonUnknownParameter.description"); } }

        /// <summary>Solution for this trace event.</summary>
        public String Solution { get { return null; /* No resource available */ } }

        /// <summary>Safe message layout for this trace event.</summary>
        public String MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(JsonUnknownParameterEvent).Assembly, GetResourceName(), "CSJsonEncoding.JsonUnknownParameter.messageLayout"); } }

        /// <summary>
        /// Resource base name shared by Description and MessageLayout; their keys are the qualified
        /// event name plus ".description" or ".messageLayout", so changing it affects both lookups.
        /// </summary>
        private String GetResourceName() { return "CSJsonEncoding"; }

        /// <summary>Help topic</summary>
        public String HelpTopic { get { return "JsonUnknownParameter"; } }

        /// <summary>Schedule this event for delivery</summary>
        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>Log the CSJsonEncoding.JsonUnknownParameter trace event.</summary>
        /// <param name="action"> Property action.</param>
        /// <param name="parameterName"> Property name.</param>
        public static void Log(string action, string parameterName) { new JsonUnknownParameterEvent(action, parameterName).LogThis(); }

        /// <summary>Log the CSJsonEncoding.JsonUnknownParameter trace event.</summary>
        /// <param name="action"> Property action.</param>
        /// <param name="parameterName"> Property name.</param>
        /// <param name="exception">Exception that was the cause of the trace.</param>
        public static void Log(string action, string parameterName, Exception exception) { new JsonUnknownParameterEvent(action, parameterName, exception).LogThis(); }

        /// <summary>Returns the diagnostics trace string for this event.</summary>
        public override string ToString() { return ToTraceString(); }

        /// <summary>Identifier of the thread that generated this trace.</summary>
        public int ThreadId { get { return _threadId; } }

        /// <summary>The date and time that this trace happened.</summary>
        public DateTime Timestamp { get { return _timestamp; } }

        /// <summary>Formats the message layout with the exception and the properties.</summary>
        public String ToTraceString() { return TraceFormatter.Format(MessageLayout, Exception, new string[] { Action, ParameterName }); }

        /// <summary>Formats the message layout with the properties.</summary>
        public String ToShortString() { return TraceFormatter.Format(MessageLayout, new string[] { Action, ParameterName }); }
    }
}
