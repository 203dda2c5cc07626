/*
 * Records at Debug level that the set of certificate pinning thumbprints changed. The event holds
 * the old and new sets as strings, along with an optional exception and the UTC time and thread id
 * taken at construction. Unlike the other pinning events it carries two values, and both
 * formatting methods pass them old first, then new. Static Log overloads create the event and hand
 * it to AppEventProvider.Instance through LogThis. Description and MessageLayout are looked up
 * from localized resources on each read.
 */
namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity {
  using System;
  using System.Threading;
  using ZenreNor.PlatformServices.Diagnostics;
  using ZenreNor.PlatformServices.Shared.Localization;

  [Serializable]
  public sealed class CertificatePinningThumbprintsChangedEvent : ITraceEvent {
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;
    private readonly string _oldThumbprints;
    private readonly string _newThumbprints;

    private CertificatePinningThumbprintsChangedEvent() { }

    /// <summary>
    /// The old and new values are stored as given; the constructor neither compares them nor checks
    /// them for null.
    /// </summary>
    public CertificatePinningThumbprintsChangedEvent(string oldThumbprints, string newThumbprints) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _oldThumbprints = oldThumbprints;
      _newThumbprints = newThumbprints;
    }

    /// <summary>
    /// Adds the exception; without this overload Exception is null.
    /// </summary>
    public CertificatePinningThumbprintsChangedEvent(string oldThumbprints, string newThumbprints, Exception exception) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _oldThumbprints = oldThumbprints;
      _newThumbprints = newThumbprints;
      _exception = exception;
    }

    public string OldThumbprints {
      get {
        return _oldThumbprints;
      }
    }

    public string NewThumbprints {
      get {
        return _newThumbprints;
      }
    }

    public Exception Exception {
      get {
        return _exception;
      }
    }

    public string EventName {
        get {
            return "CertificatePinningThumbprintsChanged";
        }
    }

    public string EventTag {
        get {
            return "cptc";
        }
    }

    public uint EventCode {
        get {
            return 1668314211;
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
            return "CSPlatformServicesClientConnectivity.CertificatePinningThumbprintsChanged";
        }
    }

    public EventTraceLevel Severity {
        get {
            return EventTraceLevel.Debug;
        }
    }

    public string Description {
        get {
            return LocalizationHelper.GetResourceString(typeof(CertificatePinningThumbprintsChangedEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.CertificatePinningThumbprintsChanged.description");
        }
    }

    public string Solution {
        get {
            return null;
        }
    }

    public string MessageLayout {
        get {
            return LocalizationHelper.GetResourceString(typeof(CertificatePinningThumbprintsChangedEvent).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.CertificatePinningThumbprintsChanged.messageLayout");
        }
    }

    private string GetResourceName() {
        return "CSPlatformServicesClientConnectivity";
    }

    public string HelpTopic {
      get {
        return "CertificatePinningThumbprintsChanged";
      }
    }

    /// <summary>
    /// Every Log overload ends here by passing this instance to the shared provider.
    /// </summary>
    public void LogThis() {
      AppEventProvider.Instance.Notify(this);
    }

    /// <summary>
    /// The order old, then new, is kept all the way to the formatter, so swapping the arguments
    /// swaps them in the output.
    /// </summary>
    public static void Log(string oldThumbprints, string newThumbprints) {
      new CertificatePinningThumbprintsChangedEvent(oldThumbprints, newThumbprints).LogThis();
    }

    public static void Log(string oldThumbprints, string newThumbprints, Exception exception) {
      new CertificatePinningThumbprintsChangedEvent(oldThumbprints, newThumbprints, exception).LogThis();
    }

    /// <summary>
    /// ToString returns the trace form, which includes the exception.
    /// </summary>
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
      // The argument order is the exception, then the old thumbprints, then the new ones.
      return TraceFormatter.Format(MessageLayout, Exception, OldThumbprints, NewThumbprints);
    }

    public string ToShortString() {
      // Drops the exception and passes only the two thumbprint strings, old then new.
      return TraceFormatter.Format(MessageLayout, OldThumbprints, NewThumbprints);
    }
  }
}
