/*
 * Records at Warning level that validation of a server certificate failed. The event holds five
 * strings: the certificate, the policy, the error type, the chain errors and the chain elements.
 * It also keeps an optional exception and the UTC time and thread id captured at construction.
 * Static Log overloads build the event and deliver it to AppEventProvider.Instance through
 * LogThis. Both text forms fill the localized message layout through TraceFormatter with the five
 * values in constructor order, and only the trace form adds the exception ahead of them. Unlike
 * the pinning failure event, this type is not an Exception and cannot be thrown.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity {
  using System;
  using System.Threading;
  using ZenreNor.PlatformServices.Diagnostics;
  using ZenreNor.PlatformServices.Shared.Localization;

  [Serializable]
  public sealed class ServerCertificateValidationFailedEvent : ITraceEvent {
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;
    private readonly string _certificate;
    private readonly string _policy;
    private readonly string _errorType;
    private readonly string _chainErrors;
    private readonly string _chainElements;

    private ServerCertificateValidationFailedEvent() { }

    /// <summary>
    /// All five values are stored as given, with no checks; because all are strings, passing them
    /// in the wrong order swaps them without any error.
    /// </summary>
    public ServerCertificateValidationFailedEvent(string certificate, string policy, string errorType, string chainErrors, string chainElements) {
        _timestamp = DateTime.UtcNow;
        _threadId = Thread.CurrentThread.ManagedThreadId;
        _certificate = certificate;
        _policy = policy;
        _errorType = errorType;
        _chainErrors = chainErrors;
        _chainElements = chainElements;
    }

    /// <summary>
    /// Adds the exception as a sixth value; the five-argument constructor leaves Exception null.
    /// </summary>
    public ServerCertificateValidationFailedEvent(string certificate, string policy, string errorType, string chainErrors, string chainElements, Exception exception) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _certificate = certificate;
      _policy = policy;
      _errorType = errorType;
      _chainErrors = chainErrors;
      _chainElements = chainElements;
      _exception = exception;
    }

    public string Certificate {
      get {
        return _certificate;
      }
    }

    public string Policy {
      get {
        return _policy;
      }
    }

    public string ErrorType {
      get {
        return _errorType;
      }
    }

    public string ChainErrors {
      get {
        return _chainErrors;
      }
    }

    public string ChainElements {
      get {
        return _chainElements;
      }
    }

    public Exception Exception {
      get {
        return _exception;
      }
    }

    public string EventName {
        get {
            return "ServerCertificateValidationFailed";
        }
    }

    public string EventTag {
        get {
            return "cvfe";
        }
    }

    public uint EventCode {
        get {
            return 1668703845;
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
            return "CSPlatformServicesClientConnectivity.ServerCertificateValidationFailed";
        }
    }

    /// <summary>
    /// Warning, which is lower than the Critical severity of the pinning failure event.
    /// </summary>
    public EventTraceLevel Severity {
        get {
            return EventTraceLevel.Warning;
        }
    }

    public string Description {
        get {
            return LocalizationHelper.GetResourceString(typeof(ServerCertificateValidationFailedEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.ServerCertificateValidationFailed.description");
        }
    }

    public string Solution {
        get {
            return null;
        }
    }

    public string MessageLayout {
        get {
            // Read again from the assembly resources on each access, under this event's qualified
            // name with messageLayout appended.
            return LocalizationHelper.GetResourceString(typeof(ServerCertificateValidationFailedEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.ServerCertificateValidationFailed.messageLayout");
        }
    }

    private string GetResourceName() {
        return "CSPlatformServicesClientConnectivity";
    }

    public string HelpTopic {
      get {
        return "ServerCertificateValidationFailed";
      }
    }

    /// <summary>
    /// Both Log overloads end here, handing this instance to the shared provider.
    /// </summary>
    public void LogThis() {
      AppEventProvider.Instance.Notify(this);
    }

    /// <summary>
    /// Creates and logs in one call; the caller keeps no reference to the event.
    /// </summary>
    public static void Log(string certificate, string policy, string errorType, string chainErrors, string chainElements) {
      new ServerCertificateValidationFailedEvent(certificate, policy, errorType, chainErrors, chainElements).LogThis();
    }

    public static void Log(string certificate, string policy, string errorType, string chainErrors, string chainElements, Exception exception) {
      new ServerCertificateValidationFailedEvent(certificate, policy, errorType, chainErrors, chainElements, exception).LogThis();
    }

    public override string ToString() {
      // ToString returns the trace form, so printing the event includes its exception.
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
      // The exception comes first, then the five values in constructor order.
      return TraceFormatter.Format(MessageLayout, Exception, Certificate, Policy, ErrorType, ChainErrors, ChainElements);
    }

    public string ToShortString() {
      // The five values alone, without the exception.
      return TraceFormatter.Format(MessageLayout, Certificate, Policy, ErrorType, ChainErrors, ChainElements);
    }
  }
}
