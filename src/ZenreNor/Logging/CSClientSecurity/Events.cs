/*
 * Defines five certificate-related trace events for the CSClientSecurity category, each
 * implementing ITraceEvent. Every event records the UTC time and the managed thread id when it is
 * constructed, and carries a null or supplied exception plus the caller's certificate text. The
 * static Log overloads build an event and pass it to AppEventProvider.Instance through LogThis.
 * Description and MessageLayout are fetched from localized resources on every read, and the
 * ToTraceString/ToShortString pair formats that layout with the event's fields.
 * CertificateValidationFailedEvent is also an Exception, so it can be thrown as well as logged,
 * and it supports runtime serialization of its three string fields.
 */
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
using System;
using System.Runtime.Serialization;
using System.Security;
namespace ZenreNor.Logging.CSClientSecurity
{
    /// <summary>
    /// Event for a certificate whose validation was skipped; its only payload is the certificate
    /// string.
    /// </summary>
    [Serializable]
    public sealed class CertificateValidationSkippedEvent : ITraceEvent
    {
        /// <summary>
        /// Stays null when the single-argument constructor or the private constructor is used, so
        /// formatters reading Exception must accept null.
        /// </summary>
        private readonly Exception _exception;
        /// <summary>
        /// Set once at construction, so it is the moment the event was created, not the moment a
        /// sink processes it.
        /// </summary>
        private readonly DateTime _timestamp;
        private readonly Int32 _threadId;
        private readonly String _certificate;
        /// <summary>
        /// Leaves every field at its default (null strings, DateTime.MinValue, thread id 0); only
        /// code inside the class can call it.
        /// </summary>
        private CertificateValidationSkippedEvent() { }
        
        public CertificateValidationSkippedEvent(String certificate)
        { 
            this._timestamp = DateTime.UtcNow;
            // Taken from the constructing thread; because the static Log methods construct the
            // event themselves, this is the thread that called Log.
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
        }
        public CertificateValidationSkippedEvent(String certificate, Exception exception)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._exception = exception;
        }
        public String Certificate 
        { 
            get { return _certificate; } 
        }
        public Exception Exception { get { return this._exception; } }
        /// <summary>
        /// EventName, EventTag, EventCode, Category and QualifiedEventName are fixed constants that
        /// identify this event type; QualifiedEventName is Category and EventName joined by a dot.
        /// </summary>
        public String EventName { get { return "CertificateValidationSkipped"; } }
        public String EventTag { get { return "cvsk"; } }
        public UInt32 EventCode { get { return 1668707179; } }
        /// <summary>
        /// A new Version object is built on each read, so compare versions by value rather than by
        /// reference.
        /// </summary>
        public Version EventVersion { get { return new Version(1, 5); } }
        public String Category { get { return "CSClientSecurity"; } }
        public String QualifiedEventName { get { return "CSClientSecurity.CertificateValidationSkipped"; } }
        /// <summary>
        /// Critical, the same level as CertificateNotInTrustedPeopleStoreEvent and higher than the
        /// two Warning events in this file.
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Critical; } }
        public String Description 
        { 
            // Looked up from the resource set named by GetResourceName in this type's assembly on
            // every read, with no caching, so the text follows the current resource lookup each
            // time.
            get { return LocalizationHelper.GetResourceString(typeof(CertificateValidationSkippedEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateValidationSkipped.description"); } 
        }
        /// <summary>
        /// No solution text is supplied for this event; consumers get null.
        /// </summary>
        public String Solution { get { return null; } }
        public String MessageLayout 
        { 
            // The layout string that ToTraceString and ToShortString pass to TraceFormatter as the
            // format for the certificate value.
            get { return LocalizationHelper.GetResourceString(typeof(CertificateValidationSkippedEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateValidationSkipped.messageLayout"); } 
        }
        /// <summary>
        /// All five events share the same resource set name, which matches Category.
        /// </summary>
        private String GetResourceName()
        {
            return "CSClientSecurity";
        }
        public static void Log(String certificate)
        {
            // Builds the event and notifies it at once; the event object is not returned to the
            // caller.
            new CertificateValidationSkippedEvent(certificate).LogThis();
        }
        public static void Log(String certificate, Exception exception)
        {
            new CertificateValidationSkippedEvent(certificate, exception).LogThis();
        }
        public String HelpTopic { get { return "CertificateValidationSkipped"; } }
        /// <summary>
        /// Passes this instance to the shared AppEventProvider singleton; what happens next depends
        /// on that provider.
        /// </summary>
        public void LogThis() { AppEventProvider.Instance.Notify(this); }
        /// <summary>
        /// Uses the long form, so the exception is included when one was supplied.
        /// </summary>
        public override String ToString() { return ToTraceString(); }
        public Int32 ThreadId { get { return this._threadId; } }
        public DateTime Timestamp { get { return this._timestamp; } }

        public String ToTraceString()
        {
            // Long form: the layout plus the exception (possibly null) and the certificate, passed
            // to the formatter in that order.
            return TraceFormatter.Format(MessageLayout, Exception, Certificate);
        }
        public String ToShortString()
        {
            // Short form: the same layout and certificate but without the exception.
            return TraceFormatter.Format(MessageLayout, Certificate);
        }
    }
    /// <summary>
    /// Event for a certificate that was not found in the trusted people store; same shape and
    /// behaviour as CertificateValidationSkippedEvent, differing only in its identity constants.
    /// </summary>
    [Serializable]
    public sealed class CertificateNotInTrustedPeopleStoreEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly Int32 _threadId;
        private readonly String _certificate;
        private CertificateNotInTrustedPeopleStoreEvent() { }
        
        public CertificateNotInTrustedPeopleStoreEvent(String certificate)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
        }
        public CertificateNotInTrustedPeopleStoreEvent(String certificate, Exception exception)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._exception = exception;
        }
        public String Certificate 
        { 
            get { return _certificate; } 
        }
        public Exception Exception { get { return this._exception; } }
        public String EventName { get { return "CertificateNotInTrustedPeopleStore"; } }
        public String EventTag { get { return "cnts"; } }
        public UInt32 EventCode { get { return 1668183155; } }
        public Version EventVersion { get { return new Version(1, 5); } }
        public String Category { get { return "CSClientSecurity"; } }
        public String QualifiedEventName { get { return "CSClientSecurity.CertificateNotInTrustedPeopleStore"; } }
        /// <summary>
        /// Critical, matching the skipped-validation event.
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Critical; } }
        public String Description 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateNotInTrustedPeopleStoreEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateNotInTrustedPeopleStore.description"); } 
        }
        public String Solution { get { return null; } }
        public String MessageLayout 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateNotInTrustedPeopleStoreEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateNotInTrustedPeopleStore.messageLayout"); } 
        }
        private String GetResourceName()
        {
            return "CSClientSecurity";
        }
        public static void Log(String certificate)
        {
            new CertificateNotInTrustedPeopleStoreEvent(certificate).LogThis();
        }
        public static void Log(String certificate, Exception exception)
        {
            new CertificateNotInTrustedPeopleStoreEvent(certificate, exception).LogThis();
        }
        public String HelpTopic { get { return "CertificateNotInTrustedPeopleStore"; } }
        public void LogThis() { AppEventProvider.Instance.Notify(this); }
        public override String ToString() { return ToTraceString(); }
        public Int32 ThreadId { get { return this._threadId; } }
        public DateTime Timestamp { get { return this._timestamp; } }

        public String ToTraceString()
        {
            return TraceFormatter.Format(MessageLayout, Exception, Certificate);
        }
        public String ToShortString()
        {
            return TraceFormatter.Format(MessageLayout, Certificate);
        }
    }
    /// <summary>
    /// Event for a certificate found in the untrusted certificate store; same shape as the two
    /// events above.
    /// </summary>
    [Serializable]
    public sealed class CertificateInUntrustedCertificateStoreEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly Int32 _threadId;
        private readonly String _certificate;
        private CertificateInUntrustedCertificateStoreEvent() { }
        
        public CertificateInUntrustedCertificateStoreEvent(String certificate)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
        }
        public CertificateInUntrustedCertificateStoreEvent(String certificate, Exception exception)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._exception = exception;
        }
        public String Certificate 
        { 
            get { return _certificate; } 
        }
        public Exception Exception { get { return this._exception; } }
        public String EventName { get { return "CertificateInUntrustedCertificateStore"; } }
        public String EventTag { get { return "cnus"; } }
        public UInt32 EventCode { get { return 1668183411; } }
        public Version EventVersion { get { return new Version(1, 5); } }
        public String Category { get { return "CSClientSecurity"; } }
        public String QualifiedEventName { get { return "CSClientSecurity.CertificateInUntrustedCertificateStore"; } }
        /// <summary>
        /// Warning, lower than the Critical level of the two preceding events.
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Warning; } }
        public String Description 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateInUntrustedCertificateStoreEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateInUntrustedCertificateStore.description"); } 
        }
        public String Solution { get { return null; } }
        public String MessageLayout 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateInUntrustedCertificateStoreEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateInUntrustedCertificateStore.messageLayout"); } 
        }
        private String GetResourceName()
        {
            return "CSClientSecurity";
        }
        public static void Log(String certificate)
        {
            new CertificateInUntrustedCertificateStoreEvent(certificate).LogThis();
        }
        public static void Log(String certificate, Exception exception)
        {
            new CertificateInUntrustedCertificateStoreEvent(certificate, exception).LogThis();
        }
        public String HelpTopic { get { return "CertificateInUntrustedCertificateStore"; } }
        public void LogThis() { AppEventProvider.Instance.Notify(this); }
        public override String ToString() { return ToTraceString(); }
        public Int32 ThreadId { get { return this._threadId; } }
        public DateTime Timestamp { get { return this._timestamp; } }

        public String ToTraceString()
        {
            return TraceFormatter.Format(MessageLayout, Exception, Certificate);
        }
        public String ToShortString()
        {
            return TraceFormatter.Format(MessageLayout, Certificate);
        }
    }
    /// <summary>
    /// Event for a certificate used outside its validity period, carrying the current time and the
    /// certificate's not-before and not-after bounds alongside the certificate.
    /// </summary>
    [Serializable]
    public sealed class CertificateNotValidNowEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly Int32 _threadId;
        private readonly String _certificate;
        /// <summary>
        /// The three time values are held as strings, so the caller decides their text format
        /// before logging; this class never parses or compares them.
        /// </summary>
        private readonly String _now;
        private readonly String _notBefore;
        private readonly String _notAfter;
        private CertificateNotValidNowEvent() { }
        
        /// <summary>
        /// Stores the strings exactly as given; a null time value is kept as null.
        /// </summary>
        public CertificateNotValidNowEvent(String certificate, String now, String notBefore, String notAfter)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._now = now;
            this._notBefore = notBefore;
            this._notAfter = notAfter;
        }
        public CertificateNotValidNowEvent(String certificate, String now, String notBefore, String notAfter, Exception exception)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._now = now;
            this._notBefore = notBefore;
            this._notAfter = notAfter;
            this._exception = exception;
        }
        public String Certificate 
        { 
            get { return _certificate; } 
        }
        public String Now 
        { 
            get { return _now; } 
        }
        public String NotBefore 
        { 
            get { return _notBefore; } 
        }
        public String NotAfter 
        { 
            get { return _notAfter; } 
        }
        public Exception Exception { get { return this._exception; } }
        public String EventName { get { return "CertificateNotValidNow"; } }
        public String EventTag { get { return "cnvn"; } }
        public UInt32 EventCode { get { return 1668183662; } }
        public Version EventVersion { get { return new Version(1, 5); } }
        public String Category { get { return "CSClientSecurity"; } }
        public String QualifiedEventName { get { return "CSClientSecurity.CertificateNotValidNow"; } }
        /// <summary>
        /// Warning, like the untrusted-store event.
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Warning; } }
        public String Description 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateNotValidNowEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateNotValidNow.description"); } 
        }
        public String Solution { get { return null; } }
        public String MessageLayout 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateNotValidNowEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateNotValidNow.messageLayout"); } 
        }
        private String GetResourceName()
        {
            return "CSClientSecurity";
        }
        public static void Log(String certificate, String now, String notBefore, String notAfter)
        {
            new CertificateNotValidNowEvent(certificate, now, notBefore, notAfter).LogThis();
        }
        public static void Log(String certificate, String now, String notBefore, String notAfter, Exception exception)
        {
            new CertificateNotValidNowEvent(certificate, now, notBefore, notAfter, exception).LogThis();
        }
        public String HelpTopic { get { return "CertificateNotValidNow"; } }
        public void LogThis() { AppEventProvider.Instance.Notify(this); }
        public override String ToString() { return ToTraceString(); }
        public Int32 ThreadId { get { return this._threadId; } }
        public DateTime Timestamp { get { return this._timestamp; } }

        public String ToTraceString()
        {
            // Passes the exception, then Certificate, Now, NotBefore and NotAfter in that fixed
            // order; reordering these arguments changes which value each position of the layout
            // receives.
            return TraceFormatter.Format(MessageLayout, Exception, Certificate, Now, NotBefore, NotAfter);
        }
        public String ToShortString()
        {
            // Same order as the long form, minus the exception.
            return TraceFormatter.Format(MessageLayout, Certificate, Now, NotBefore, NotAfter);
        }
    }
    /// <summary>
    /// Validation-failure event that is also an Exception, so callers can throw it; it carries the
    /// certificate, the policy and the chain error text.
    /// </summary>
    [Serializable]
    public sealed class CertificateValidationFailedEvent : Exception, ITraceEvent
    {
        /// <summary>
        /// Always set to this instance by every constructor shown, so the Exception property
        /// returns the event itself; any exception passed in becomes InnerException through the
        /// base constructor instead.
        /// </summary>
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly Int32 _threadId;
        private readonly String _certificate;
        private readonly String _policy;
        private readonly String _chainErrors;
        private CertificateValidationFailedEvent() { }
        
        /// <summary>
        /// The message given to the base Exception is not what Message returns, because Message is
        /// overridden to return ToShortString.
        /// </summary>
        public CertificateValidationFailedEvent(String certificate, String policy, String chainErrors) : base(String.Format("An exception of type {0} with eventTag \'{1}\' occurred", typeof(CertificateValidationFailedEvent).ToString(), "ccvf"))
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._policy = policy;
            this._chainErrors = chainErrors;
            this._exception = this;
        }
        /// <summary>
        /// The supplied exception is chained as InnerException via the base constructor rather than
        /// stored in _exception.
        /// </summary>
        public CertificateValidationFailedEvent(String certificate, String policy, String chainErrors, Exception exception) : base(String.Format("An exception of type {0} with eventTag {1} occurred", typeof(CertificateValidationFailedEvent).ToString(), "ccvf"), exception)
        { 
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = certificate;
            this._policy = policy;
            this._chainErrors = chainErrors;
            this._exception = this;
        }
        [SecuritySafeCritical]
        private CertificateValidationFailedEvent(SerializationInfo info, StreamingContext context) : base(info, context)
        { 
            // Timestamp and thread id are not serialized, so a deserialized instance reports the
            // time and thread of deserialization, not of the original event.
            this._timestamp = DateTime.UtcNow;
            this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this._certificate = info.GetString("Certificate");
            this._policy = info.GetString("Policy");
            this._chainErrors = info.GetString("ChainErrors");
            this._exception = this;
        }
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Rejects a null info before writing anything, keeping the Exception contract for
            // GetObjectData.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // These keys must match the ones read in the deserialization constructor; renaming one
            // side breaks round-tripping.
            info.AddValue("Certificate", _certificate);
            info.AddValue("Policy", _policy);
            info.AddValue("ChainErrors", _chainErrors);
            // Called last so the base Exception state (message, inner exception, stack trace) is
            // saved with the custom fields.
            base.GetObjectData(info, context);
        }
        public String Certificate 
        { 
            get { return _certificate; } 
        }
        public String Policy 
        { 
            get { return _policy; } 
        }
        public String ChainErrors 
        { 
            get { return _chainErrors; } 
        }
        /// <summary>
        /// Makes Message the localized short form, so throwing and catching this exception yields
        /// the formatted certificate, policy and chain error text.
        /// </summary>
        public override String Message { get { return ToShortString(); } }
        public Exception Exception { get { return this._exception; } }
        public String EventName { get { return "CertificateValidationFailed"; } }
        public String EventTag { get { return "ccvf"; } }
        public UInt32 EventCode { get { return 1667462758; } }
        public Version EventVersion { get { return new Version(1, 5); } }
        public String Category { get { return "CSClientSecurity"; } }
        public String QualifiedEventName { get { return "CSClientSecurity.CertificateValidationFailed"; } }
        /// <summary>
        /// Error, between the Warning and Critical events in this file.
        /// </summary>
        public EventTraceLevel Severity { get { return EventTraceLevel.Error; } }
        public String Description 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateValidationFailedEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateValidationFailed.description"); } 
        }
        public String Solution { get { return null; } }
        public String MessageLayout 
        { 
            get { return LocalizationHelper.GetResourceString(typeof(CertificateValidationFailedEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateValidationFailed.messageLayout"); } 
        }
        private String GetResourceName()
        {
            return "CSClientSecurity";
        }
        public static void Log(String certificate, String policy, String chainErrors)
        {
            // Constructs the exception only to notify it; the Log methods never throw it.
            new CertificateValidationFailedEvent(certificate, policy, chainErrors).LogThis();
        }
        public static void Log(String certificate, String policy, String chainErrors, Exception exception)
        {
            new CertificateValidationFailedEvent(certificate, policy, chainErrors, exception).LogThis();
        }
        public String HelpTopic { get { return "CertificateValidationFailed"; } }
        public void LogThis() { AppEventProvider.Instance.Notify(this); }
        public override String ToString() { return ToTraceString(); }
        public Int32 ThreadId { get { return this._threadId; } }
        public DateTime Timestamp { get { return this._timestamp; } }

        public String ToTraceString()
        {
            // Unlike the other events, passes the whole object to the formatter rather than the
            // layout and individual fields.
            return TraceFormatter.Format(this);
        }
        public String ToShortString()
        {
            // Certificate, Policy and ChainErrors are passed in that order for the layout.
            return TraceFormatter.Format(MessageLayout, Certificate, Policy, ChainErrors);
        }
    }
}
