/*
 * Describes an error-level trace event for a failed request that is itself an Exception, so one
 * object can be both logged and thrown. Both public constructors store the info message, capture
 * UTC time and thread id, and point Exception at the instance itself. A caller-supplied exception
 * becomes the base InnerException instead. Message is overridden to return the localized short
 * form. Serialization carries only InfoMessage plus the base exception state, which the private
 * deserialization constructor reads back.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    
    [Serializable]
    public sealed class RequestFailedEvent : Exception, ITraceEvent
    {
        /// <summary>
        /// Set to this instance by every constructor, so Exception never returns the caller's
        /// exception; that one is reachable only through InnerException.
        /// </summary>
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly string _infoMessage;
    
        private RequestFailedEvent()
        {
            // Do not use this constructor directly.
        }
    
        /// <summary>
        /// The formatted base message holds the type's full name and the tag, but callers do not
        /// see it through Message, because that property is overridden.
        /// </summary>
        public RequestFailedEvent(string infoMessage) : base(string.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(RequestFailedEvent).ToString(), "crfa"))
        {
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._infoMessage = infoMessage;
            this._exception = this;
        }
        
        /// <summary>
        /// Example: new RequestFailedEvent("timeout", ioError) gives Exception == the event itself,
        /// InnerException == ioError, and a Message built from the localized layout and "timeout".
        /// </summary>
        public RequestFailedEvent(string infoMessage, Exception exception) : base(string.Format("An exception of type {0} with eventTag {1} occurred", typeof(RequestFailedEvent).ToString(), "crfa"), exception)
        {
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._infoMessage = infoMessage;
            this._exception = this;
        }
    
        /// <summary>
        /// Deserialization restores only InfoMessage and the base exception state. GetObjectData
        /// writes neither the timestamp, the thread nor the exception, so Timestamp and ThreadId
        /// are taken at deserialization time and Exception is set to this instance again.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Code is generated.")]
        [SecuritySafeCritical]
        private RequestFailedEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._infoMessage = info.GetString("InfoMessage");
            this._exception = this;
        }
    
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The InfoMessage key written here must match the name the deserialization constructor
            // reads, or the value cannot be found when the object is restored.
            info.AddValue("InfoMessage", _infoMessage);
            base.GetObjectData(info, context);
        }
    
        public string InfoMessage {  get { return this._infoMessage; } }
        
        /// <summary>
        /// Overridden so handlers and logs that read Message get the localized layout filled with
        /// InfoMessage instead of the base text; each read repeats the resource lookup.
        /// </summary>
        public override string Message { get { return this.ToShortString(); } }
        
        public Exception Exception { get { return _exception; } }
        
        public string EventName { get { return "RequestFailed"; } }
        
        public string EventTag { get { return "crfa"; } }
        
        public uint EventCode { get { return 1668441697U; } }
        
        public Version EventVersion { get { return new Version(1, 5); } }
        
        public string Category { get { return "CSPlatformServicesClientConnectivity"; } }
        
        public string QualifiedEventName  { get { return "CSPlatformServicesClientConnectivity.RequestFailed"; } }
        
        /// <summary>
        /// Error, whereas the completed-request and certificate events in this category report
        /// Verbose.
        /// </summary>
        public ZenreNor.PlatformServices.Diagnostics.EventTraceLevel Severity  { get { return ZenreNor.PlatformServices.Diagnostics.EventTraceLevel.Error; } }
        
        public string Description { get { return LocalizationHelper.GetResourceString(typeof(RequestFailedEvent).Assembly, this.GetResourceName(), "CSPlatformServicesClientConnectivity.RequestFailed.description"); } }
        
        public string Solution { get { return null; } }
        
        /// <summary>
        /// The resource key follows Category.EventName.messageLayout, and it is resolved again on
        /// every read.
        /// </summary>
        public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(RequestFailedEvent).Assembly, this.GetResourceName(), "CSPlatformServicesClientConnectivity.RequestFailed.messageLayout"); } }
        private string GetResourceName() { return "CSPlatformServicesClientConnectivity"; }
        
        public string HelpTopic { get { return "RequestFailed"; } }
        
        public void LogThis()
        {
#pragma warning disable 612, 618
            AppEventProvider.Instance.Notify(this);
#pragma warning restore 612, 618
        }
    
        public static void Log(string infoMessage)
        {
            // Log only notifies the provider and returns; it never throws the exception object it
            // creates.
            new RequestFailedEvent(infoMessage).LogThis();
        }
    
        
        public static void Log(string infoMessage, Exception exception)
        {
            new RequestFailedEvent(infoMessage, exception).LogThis();
        }
        
        override public string ToString()
        {
            return this.ToTraceString();
        }
        
        public int ThreadId { get { return this._threadId; } }
        
        public DateTime Timestamp { get { return this._timestamp; } }
        
        /// <summary>
        /// Unlike the other events in this category, this hands the whole instance to
        /// TraceFormatter instead of passing the layout, exception and values separately.
        /// </summary>
        public string ToTraceString() { return TraceFormatter.Format(this); }
        
        /// <summary>
        /// Also backs Message, so changing this method changes the text that every catch block
        /// reads.
        /// </summary>
        public string ToShortString() { return TraceFormatter.Format(this.MessageLayout,this.InfoMessage); }
    }
}
