/*
 * Reports a failed certificate pinning check as a Critical trace event that is also an Exception,
 * so the same object can be thrown or logged. It carries the certificate, the chain elements and
 * the allowed pinning thumbprints as strings, plus the UTC time and thread id of construction.
 * Runtime serialization round-trips the three strings through GetObjectData and the private
 * serialization constructor under matching keys. Message is replaced by the localized short form
 * and ToString by the full trace form, so both come from TraceFormatter rather than from the base
 * Exception text.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity {
  using System;
  using System.Runtime.Serialization;
  using System.Security;
  using System.Threading;
  using ZenreNor.PlatformServices.Diagnostics;
  using ZenreNor.PlatformServices.Shared.Localization;

  [Serializable]
  public sealed class CertificatePinningFailedEvent : Exception, ITraceEvent {
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;
    private readonly string _certificate;
    private readonly string _chainElements;
    private readonly string _allowedCertificatePinningThumbprints;

    private CertificatePinningFailedEvent() { }

    /// <summary>
    /// The base message built here is fixed text naming the type and tag; the overridden Message
    /// property returns other text to readers.
    /// </summary>
    public CertificatePinningFailedEvent(string certificate, string chainElements, string allowedCertificatePinningThumbprints)
        : base(String.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(CertificatePinningFailedEvent).ToString(), "cpfe")) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _certificate = certificate;
      _chainElements = chainElements;
      _allowedCertificatePinningThumbprints = allowedCertificatePinningThumbprints;
      // Exception points at this instance itself, so consumers of ITraceEvent see the pinning
      // failure as the event's own exception.
      _exception = this;
    }

    /// <summary>
    /// A passed exception goes to the base as InnerException; the Exception property still returns
    /// this instance.
    /// </summary>
    public CertificatePinningFailedEvent(string certificate, string chainElements, string allowedCertificatePinningThumbprints, Exception exception)
        : base(String.Format("An exception of type {0} with eventTag {1} occurred", typeof(CertificatePinningFailedEvent).ToString(), "cpfe"), exception) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _certificate = certificate;
      _chainElements = chainElements;
      _allowedCertificatePinningThumbprints = allowedCertificatePinningThumbprints;
      _exception = this;
    }

    [SecuritySafeCritical]
    private CertificatePinningFailedEvent(SerializationInfo info, StreamingContext context)
        : base(info, context) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      // These keys must match the ones written in GetObjectData, because GetString throws when an
      // entry is missing.
      _certificate = info.GetString("Certificate");
      _chainElements = info.GetString("ChainElements");
      _allowedCertificatePinningThumbprints = info.GetString("AllowedCertificatePinningThumbprints");
      _exception = this;
    }

    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      info.AddValue("Certificate", _certificate);
      info.AddValue("ChainElements", _chainElements);
      info.AddValue("AllowedCertificatePinningThumbprints", _allowedCertificatePinningThumbprints);

      // The base call adds the Exception state, such as the message and inner exception, that the
      // base serialization constructor reads back.
      base.GetObjectData(info, context);
    }

    public string Certificate {
      get {
        return _certificate;
      }
    }

    public string ChainElements {
      get {
        return _chainElements;
      }
    }

    public string AllowedCertificatePinningThumbprints {
      get {
        return _allowedCertificatePinningThumbprints;
      }
    }



    /// <summary>
    /// Returns the localized short form, so the text given to the base constructor is not what
    /// Message reports.
    /// </summary>
    public override string Message {
      get {
        return ToShortString();
      }
    }

    public Exception Exception {
      get {
        return _exception;
      }
    }

    public string EventName {
        get {
            return "CertificatePinningFailed";
        }
    }

    public string EventTag {
        get {
            return "cpfe";
        }
    }

    public uint EventCode {
        get {
            return 1668310629;
        }
    }
    public Version EventVersion {
        get {
            return new Version(1, 5);
        }
    }

    public string Category {
        get {
            return "CSPlatformServicesClientConnectivity";
        }
    }

    public string QualifiedEventName {
        get {
            return "CSPlatformServicesClientConnectivity.CertificatePinningFailed";
        }
    }

    public EventTraceLevel Severity {
        get {
            return EventTraceLevel.Critical;
        }
    }

    public string Description {
        get {
            return LocalizationHelper.GetResourceString(typeof(CertificatePinningFailedEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.CertificatePinningFailed.description");
        }
    }

    public string Solution {
        get {
            return null;
        }
    }

    public string MessageLayout {
        get {
            return LocalizationHelper.GetResourceString(typeof(CertificatePinningFailedEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.CertificatePinningFailed.messageLayout");
        }
    }

    private string GetResourceName() {
        return "CSPlatformServicesClientConnectivity";
    }

    public string HelpTopic {
      get {
        return "CertificatePinningFailed";
      }
    }

    /// <summary>
    /// Only notifies the provider and does not throw this instance; callers that need to abort must
    /// throw it themselves.
    /// </summary>
    public void LogThis() {
      AppEventProvider.Instance.Notify(this);
    }

    public static void Log(string certificate, string chainElements, string allowedCertificatePinningThumbprints) {
      new CertificatePinningFailedEvent(certificate, chainElements, allowedCertificatePinningThumbprints).LogThis();
    }

    public static void Log(string certificate, string chainElements, string allowedCertificatePinningThumbprints, Exception exception) {
      new CertificatePinningFailedEvent(certificate, chainElements, allowedCertificatePinningThumbprints, exception).LogThis();
    }

    public override string ToString() {
      return ToTraceString();
    }

    public int ThreadId {
      get {
        return _threadId;
      }
    }

    public DateTime Timestamp {
      get {
        return _timestamp;
      }
    }

    public string ToTraceString() {
      // Hands the whole instance to TraceFormatter, unlike the sibling events, which pass the
      // layout and their values directly.
      return TraceFormatter.Format(this);
    }

    public string ToShortString() {
      // Fills the layout with the certificate, the chain elements and the thumbprints, in that
      // order.
      return TraceFormatter.Format(MessageLayout, Certificate, ChainElements, AllowedCertificatePinningThumbprints);
    }
  }
}
