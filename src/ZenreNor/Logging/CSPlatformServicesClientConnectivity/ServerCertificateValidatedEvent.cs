/*
 * Describes a verbose trace event recording that a server certificate was validated, carrying the
 * certificate and policy as strings plus an optional exception. The constructors capture the UTC
 * time and the id of the creating thread. The static Log overloads construct and notify in one
 * step. The localized description and message layout come from this assembly's resources each time
 * they are read.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity
{
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Localization;
    
    [Serializable]
    public sealed class ServerCertificateValidatedEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        /// <summary>
        /// Certificate and policy are kept as plain strings, not certificate objects, so whatever
        /// text the caller passes is the text that gets formatted.
        /// </summary>
        private readonly string _certificate;
        private readonly string _policy;
    
        /// <summary>
        /// Leaves all fields at their defaults; being private, it limits construction to the
        /// overloads that set certificate, policy, timestamp and thread id.
        /// </summary>
        private ServerCertificateValidatedEvent()
        {
            // Do not use this constructor directly.
        }
    
        public ServerCertificateValidatedEvent(string certificate, string policy)
        {
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._policy = policy;
        }
        
        /// <summary>
        /// Passing a null exception here gives the same state as the two-argument constructor.
        /// </summary>
        public ServerCertificateValidatedEvent(string certificate, string policy, Exception exception)
        {
            this._timestamp = DateTime.UtcNow;
            this._threadId = Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._policy = policy;
            this._exception = exception;
        }
    
    
        public string Certificate {  get { return this._certificate; } }
        
        public string Policy {  get { return this._policy; } }
        
        public Exception Exception { get { return _exception; } }
        
        public string EventName { get { return "ServerCertificateValidated"; } }
        
        public string EventTag { get { return "cvse"; } }
        
        public uint EventCode { get { return 1668707173U; } }
        
        public Version EventVersion { get { return new Version(1, 5); } }
        
        public string Category { get { return "CSPlatformServicesClientConnectivity"; } }
        
        public string QualifiedEventName  { get { return "CSPlatformServicesClientConnectivity.ServerCertificateValidated"; } }
        
        public ZenreNor.PlatformServices.Diagnostics.EventTraceLevel Severity  { get { return ZenreNor.PlatformServices.Diagnostics.EventTraceLevel.Verbose; } }
        
        public string Description { get { return LocalizationHelper.GetResourceString(typeof(ServerCertificateValidatedEvent).Assembly, this.GetResourceName(), "CSPlatformServicesClientConnectivity.ServerCertificateValidated.description"); } }
        
        public string Solution { get { return null; } }
        
        /// <summary>
        /// The key is built from the category and event name, e.g.
        /// CSPlatformServicesClientConnectivity.ServerCertificateValidated.messageLayout, and it is
        /// resolved again on every read.
        /// </summary>
        public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(ServerCertificateValidatedEvent).Assembly, this.GetResourceName(), "CSPlatformServicesClientConnectivity.ServerCertificateValidated.messageLayout"); } }
        private string GetResourceName() { return "CSPlatformServicesClientConnectivity"; }
        
        public string HelpTopic { get { return "ServerCertificateValidated"; } }
        
        public void LogThis()
        {
#pragma warning disable 612, 618
            // Because every field is readonly, the event's values are already fixed by the time
            // Notify receives it.
            AppEventProvider.Instance.Notify(this);
#pragma warning restore 612, 618
        }
    
        public static void Log(string certificate,string policy)
        {
            new ServerCertificateValidatedEvent(certificate,policy).LogThis();
        }
    
        
        /// <summary>
        /// Even with an exception supplied, the event keeps Verbose severity, because Severity does
        /// not depend on the exception field.
        /// </summary>
        public static void Log(string certificate,string policy, Exception exception)
        {
            new ServerCertificateValidatedEvent(certificate,policy, exception).LogThis();
        }
        
        override public string ToString()
        {
            return this.ToTraceString();
        }
        
        public int ThreadId { get { return this._threadId; } }
        
        public DateTime Timestamp { get { return this._timestamp; } }
        
        /// <summary>
        /// Both formatting methods pass Certificate before Policy, so a layout read by either gets
        /// the values in that order; the trace form also passes Exception, which may be null.
        /// </summary>
        public string ToTraceString() { return TraceFormatter.Format(this.MessageLayout,this.Exception,this.Certificate, this.Policy); }
        
        public string ToShortString() { return TraceFormatter.Format(this.MessageLayout,this.Certificate, this.Policy); }
    }
}
