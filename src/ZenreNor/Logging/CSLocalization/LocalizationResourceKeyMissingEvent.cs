/*
 * Fatal-level trace event, named LocalizationResourceKeyMissing, that holds assembly, file and key
 * strings, an optional exception, and the UTC time and managed thread id at construction. It is
 * not an Exception and can only be logged, via LogThis or the static Log overloads, which pass it
 * to AppEventProvider. Its Category string equals CSLocalizationCategory.Name. Its description and
 * layout come from the CSLocalization resources.
 */
using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSLocalization
{
  [Serializable]
  public sealed class LocalizationResourceKeyMissingEvent : ITraceEvent
  {
    /// <summary>
    /// Null unless the four-argument constructor is used.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _assembly;
    private readonly string _file;
    private readonly string _key;

    private LocalizationResourceKeyMissingEvent()
    {
    } // No default constructor, use one with parameter

    public LocalizationResourceKeyMissingEvent(string assembly, string file, string key)
    {
      // Captured once here; the strings are stored as given, with no null checks.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _assembly = assembly;
      _file = file;
      _key = key;
    }

    public LocalizationResourceKeyMissingEvent(string assembly, string file, string key, Exception exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _assembly = assembly;
      _file = file;
      _key = key;
      _exception = exception;
    }


    #region Variables

    public string Assembly
    {
      get { return _assembly; }
    }

    public string File
    {
      get { return _file; }
    }

    public string Key
    {
      get { return _key; }
    }

    public Exception Exception
    {
      get { return _exception; }
    }


    #endregion

    #region ITraceEvent

    #region Properties

    public string EventName
    {
      get { return "LocalizationResourceKeyMissing"; }
    }

    public string EventTag
    {
      get { return "lkrm"; }
    }

    public uint EventCode
    {
			get { return 0x6C6B726D; }
    }

    public Version EventVersion
    {
			get { return new Version(1, 5); }
    }

    public string Category
    {
      get { return "CSLocalization"; }
    }

    public string QualifiedEventName
    {
      get { return "CSLocalization.LocalizationResourceKeyMissing"; }
    }

    public EventTraceLevel Severity
    {
      // Reported as Fatal, unlike the Info level of RetrieveLocalizationResourceFailedEvent in the
      // same category.
      get { return EventTraceLevel.Fatal; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(LocalizationResourceKeyMissingEvent).Assembly, GetResourceName(), "CSLocalization.LocalizationResourceKeyMissing.description"); }
    }

    public string Solution
    {
      get { return null; }
    }

    public string MessageLayout
    {
      // Looked up on each read through LocalizationHelper, with this assembly and the
      // CSLocalization resource name.
      get { return LocalizationHelper.GetResourceString(typeof(LocalizationResourceKeyMissingEvent).Assembly, GetResourceName(), "CSLocalization.LocalizationResourceKeyMissing.messageLayout"); }
    }

    private string GetResourceName()
    {
      return "CSLocalization";
    }

    public string HelpTopic
    {
      get { return "LocalizationResourceKeyMissing"; }
    }

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

    public static void Log(string assembly, string file, string key)
    {
      new LocalizationResourceKeyMissingEvent(assembly, file, key).LogThis();
    }

    /// <summary>
    /// Builds with the exception and notifies immediately; nothing is thrown.
    /// </summary>
    public static void Log(string assembly, string file, string key, Exception exception)
    {
      new LocalizationResourceKeyMissingEvent(assembly, file, key, exception).LogThis();
    }

    public override string ToString()
    {
      // String conversion yields the trace form, which includes the exception argument.
      return ToTraceString();
    }
    #endregion

    #region TraceEvent

    public int ThreadId
    {
      get { return _threadId; }
    }

    public DateTime Timestamp
    {
      get { return _timestamp; }
    }


    public string ToTraceString()
    {
      // The trace form passes Exception first, then assembly, file and key; Exception may be null.
      return TraceFormatter.Format(MessageLayout, Exception, Assembly, File, Key);
    }

    public string ToShortString()
    {
      // The short form passes only assembly, file and key, in constructor order.
      return TraceFormatter.Format(MessageLayout, Assembly, File, Key);
    }

    #endregion

    #endregion
  }
}
