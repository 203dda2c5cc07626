/*
 * Records that a resource dictionary was not found, as a Warning trace event. The event carries
 * the dictionary name, an optional exception, and the UTC time and managed thread id captured when
 * it is constructed. Callers use a static Log overload, which builds an instance and hands it to
 * AppEventProvider.Instance through LogThis. The text comes from filling the localized message
 * layout through TraceFormatter; the trace form adds the exception and the short form does not.
 */
namespace ZenreNor.Logging.CSClientCache {
  using System;
  using System.Threading;
  using ZenreNor.PlatformServices.Diagnostics;
  using ZenreNor.PlatformServices.Shared.Localization;

  [Serializable]
  public sealed class ResourceDictionaryNotFoundEvent : ITraceEvent {
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;
    private readonly string _dictionary;

    private ResourceDictionaryNotFoundEvent() { }

    public ResourceDictionaryNotFoundEvent(string dictionary) {
      // Timestamp and thread id are taken here, so they describe the thread that created the event
      // and the moment it did so, not the time it is formatted.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _dictionary = dictionary;
    }

    /// <summary>
    /// Same as the one-argument constructor but also keeps the exception; without it _exception
    /// stays at its default of null.
    /// </summary>
    public ResourceDictionaryNotFoundEvent(string dictionary, Exception exception) {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _dictionary = dictionary;
      _exception = exception;
    }

    public string Dictionary {
      get {
        return _dictionary;
      }
    }

    public Exception Exception {
      get {
        return _exception;
      }
    }

    public string EventName {
        get {
            return "ResourceDictionaryNotFound";
        }
    }

    public string EventTag {
        get {
            return "rsdf";
        }
    }

    public uint EventCode {
        get {
            return 1920164966;
        }
    }
    public Version EventVersion {
        get {
            return new Version(1, 5);
        }
    }

    public string Category {
        get {
            return "CSClientCache";
        }
    }

    public string QualifiedEventName {
        get {
            return "CSClientCache.ResourceDictionaryNotFound";
        }
    }

    public EventTraceLevel Severity {
        get {
            return EventTraceLevel.Warning;
        }
    }

    public string Description {
        get {
            return LocalizationHelper.GetResourceString(typeof(ResourceDictionaryNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.ResourceDictionaryNotFound.description");
        }
    }

    public string Solution {
        get {
            return null;
        }
    }

    /// <summary>
    /// The layout string is looked up again on each call and then filled in by ToTraceString and
    /// ToShortString.
    /// </summary>
    public string MessageLayout {
        get {
            return LocalizationHelper.GetResourceString(typeof(ResourceDictionaryNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.ResourceDictionaryNotFound.messageLayout");
        }
    }

    private string GetResourceName() {
        return "CSClientCache";
    }

    public string HelpTopic {
      get {
        return "ResourceDictionaryNotFound";
      }
    }

    public void LogThis() {
      AppEventProvider.Instance.Notify(this);
    }

    /// <summary>
    /// Builds and logs in one step; the instance is not returned to the caller.
    /// </summary>
    public static void Log(string dictionary) {
      new ResourceDictionaryNotFoundEvent(dictionary).LogThis();
    }

    public static void Log(string dictionary, Exception exception) {
      new ResourceDictionaryNotFoundEvent(dictionary, exception).LogThis();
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
      // Passes the exception ahead of the dictionary name; the exception is null when the event
      // was built without one.
      return TraceFormatter.Format(MessageLayout, Exception, Dictionary);
    }

    public string ToShortString() {
      return TraceFormatter.Format(MessageLayout, Dictionary);
    }
  }
}
