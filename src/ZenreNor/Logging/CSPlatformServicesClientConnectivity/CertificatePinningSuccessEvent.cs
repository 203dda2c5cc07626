/*
 * Records at Debug level that certificate pinning succeeded for a certificate given as a string.
 * The event also holds an optional exception and is stamped with the UTC time and managed thread
 * id at construction. It has the same shape as the not-applied event and differs only in its
 * names, tag, code and resource keys. Static Log methods build an instance and send it to
 * AppEventProvider.Instance through LogThis.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity {
  using System;
  using System.Threading;
  using ZenreNor.PlatformServices.Diagnostics;
  using ZenreNor.PlatformServices.Shared.Localization;

  [Serializable]
  public sealed class CertificatePinningSuccessEvent : ITraceEvent {
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;
    private readonly string _certificate;

    private CertificatePinningSuccessEvent() { }

    /// <summary>
    /// Timestamp and thread id come from the creating thread at this point, not from any later
    /// formatting.
    /// </summary>
    public CertificatePinningSuccessEvent(string certificate) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _certificate = certificate;
    }

    /// <summary>
    /// The exception is kept only for the trace form; ToShortString ignores it.
    /// </summary>
    public CertificatePinningSuccessEvent(string certificate, Exception exception) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _certificate = certificate;
      _exception = exception;
    }

    public string Certificate {
      get {
        return _certificate;
      }
    }

    public Exception Exception {
      get {
        return _exception;
      }
    }

    public string EventName {
        get {
            return "CertificatePinningSuccess";
        }
    }

    public string EventTag {
        get {
            return "cpse";
        }
    }

    public uint EventCode {
        get {
            return 1668313957;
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
            return "CSPlatformServicesClientConnectivity.CertificatePinningSuccess";
        }
    }

    public EventTraceLevel Severity {
        get {
            return EventTraceLevel.Debug;
        }
    }

    public string Description {
        get {
            return LocalizationHelper.GetResourceString(typeof(CertificatePinningSuccessEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.CertificatePinningSuccess.description");
        }
    }

    public string Solution {
        get {
            return null;
        }
    }

    /// <summary>
    /// Read from the assembly resources on every access, under the key made of the category, the
    /// event name and messageLayout.
    /// </summary>
    public string MessageLayout {
        get {
            return LocalizationHelper.GetResourceString(typeof(CertificatePinningSuccessEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.CertificatePinningSuccess.messageLayout");
        }
    }

    private string GetResourceName() {
        return "CSPlatformServicesClientConnectivity";
    }

    public string HelpTopic {
      get {
        return "CertificatePinningSuccess";
      }
    }

    /// <summary>
    /// Both Log overloads end here, so AppEventProvider.Instance is the single delivery point for
    /// this event.
    /// </summary>
    public void LogThis() {
      AppEventProvider.Instance.Notify(this);
    }

    public static void Log(string certificate) {
      new CertificatePinningSuccessEvent(certificate).LogThis();
    }

    public static void Log(string certificate, Exception exception) {
      new CertificatePinningSuccessEvent(certificate, exception).LogThis();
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
      // Passes the exception ahead of the certificate; the exception is null when the one-argument
      // constructor was used.
      return TraceFormatter.Format(MessageLayout, Exception, Certificate);
    }

    public string ToShortString() {
      // Leaves out the exception and passes only the certificate.
      return TraceFormatter.Format(MessageLayout, Certificate);
    }
  }
}
