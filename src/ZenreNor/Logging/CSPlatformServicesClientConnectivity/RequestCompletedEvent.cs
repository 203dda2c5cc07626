/*
 * Describes one verbose trace event recording a completed request, with a free-form info message
 * and an optional exception. A constructor captures the UTC time and the managed thread id of the
 * creating thread. The static Log overloads build an instance and hand it straight to the
 * application event provider. Description and MessageLayout pull localized text from this
 * assembly's resources each time they are read.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    
    [Serializable]
    public sealed class RequestCompletedEvent : ITraceEvent
    {
        /// <summary>
        /// Stays null when the single-argument constructor is used, so both the Exception property
        /// and the exception that ToTraceString passes on are null in that case.
        /// </summary>
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly string _infoMessage;
    
        /// <summary>
        /// Leaves every field at its default (null, DateTime.MinValue, 0); being private, it keeps
        /// outside code from creating an event without a timestamp and thread id.
        /// </summary>
        private RequestCompletedEvent()
        {
            // Do not use this constructor directly.
        }
    
        public RequestCompletedEvent(string infoMessage)
        {
            // Taken at construction, so it records when the event object was created on the
            // calling thread, not when the provider later processes it.
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._infoMessage = infoMessage;
        }
        
        public RequestCompletedEvent(string infoMessage, Exception exception)
        {
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._infoMessage = infoMessage;
            this._exception = exception;
        }
    
    
        public string InfoMessage {  get { return this._infoMessage; } }
        
        public Exception Exception { get { return _exception; } }
        
        public string EventName { get { return "RequestCompleted"; } }
        
        public string EventTag { get { return "crca"; } }
        
        public uint EventCode { get { return 1668440929U; } }
        
        /// <summary>
        /// A new Version instance is returned on each read, so compare versions by value rather
        /// than by reference.
        /// </summary>
        public Version EventVersion { get { return new Version(1, 5); } }
        
        public string Category { get { return "CSPlatformServicesClientConnectivity"; } }
        
        public string QualifiedEventName  { get { return "CSPlatformServicesClientConnectivity.RequestCompleted"; } }
        
        public ZenreNor.PlatformServices.Diagnostics.EventTraceLevel Severity  { get { return ZenreNor.PlatformServices.Diagnostics.EventTraceLevel.Verbose; } }
        
        /// <summary>
        /// Looked up on every read, not cached; the key joins category, event name and a suffix,
        /// e.g. CSPlatformServicesClientConnectivity.RequestCompleted.description, and
        /// GetResourceName names the resource set.
        /// </summary>
        public string Description { get { return LocalizationHelper.GetResourceString(typeof(RequestCompletedEvent).Assembly, this.GetResourceName(), "CSPlatformServicesClientConnectivity.RequestCompleted.description"); } }
        
        public string Solution { get { return null; } }
        
        public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(RequestCompletedEvent).Assembly, this.GetResourceName(), "CSPlatformServicesClientConnectivity.RequestCompleted.messageLayout"); } }
        private string GetResourceName() { return "CSPlatformServicesClientConnectivity"; }
        
        public string HelpTopic { get { return "RequestCompleted"; } }
        
        public void LogThis()
        {
#pragma warning disable 612, 618
            AppEventProvider.Instance.Notify(this);
#pragma warning restore 612, 618
        }
    
        public static void Log(string infoMessage)
        {
            // Construction and notification happen in one step, so the captured timestamp and
            // thread id belong to the code that called Log.
            new RequestCompletedEvent(infoMessage).LogThis();
        }
    
        
        public static void Log(string infoMessage, Exception exception)
        {
            new RequestCompletedEvent(infoMessage, exception).LogThis();
        }
        
        override public string ToString()
        {
            return this.ToTraceString();
        }
        
        public int ThreadId { get { return this._threadId; } }
        
        public DateTime Timestamp { get { return this._timestamp; } }
        
        /// <summary>
        /// Passes the exception along with InfoMessage, while ToShortString leaves it out, so
        /// ToString, which calls this method, gives the fuller text.
        /// </summary>
        public string ToTraceString() { return TraceFormatter.Format(this.MessageLayout,this.Exception,this.InfoMessage); }
        
        public string ToShortString() { return TraceFormatter.Format(this.MessageLayout,this.InfoMessage); }
    }
}
