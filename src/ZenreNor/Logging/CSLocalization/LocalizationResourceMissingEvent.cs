/*
 * Fatal-level trace event, named LocalizationResourceMissing, that holds assembly and file
 * strings, an optional exception, and the UTC time and managed thread id at construction. It
 * mirrors LocalizationResourceKeyMissingEvent without the key, and has its own name, tag and code.
 * It is logged through LogThis or the static Log overloads, which pass it to AppEventProvider. Its
 * text comes from the CSLocalization resources.
 */
using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSLocalization
{
  [Serializable]
  public sealed class LocalizationResourceMissingEvent : ITraceEvent
  {
    /// <summary>
    /// Null unless the three-argument constructor supplies one.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _assembly;
    private readonly string _file;

    private LocalizationResourceMissingEvent()
    {
    } // No default constructor, use one with parameter

    public LocalizationResourceMissingEvent(string assembly, string file)
    {
      // Time and thread are taken at construction, so Log records the caller's thread.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _assembly = assembly;
      _file = file;
    }

    public LocalizationResourceMissingEvent(string assembly, string file, Exception exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _assembly = assembly;
      _file = file;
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

    public Exception Exception
    {
      get { return _exception; }
    }


    #endregion

    #region ITraceEvent

    #region Properties

    public string EventName
    {
      get { return "LocalizationResourceMissing"; }
    }

    public string EventTag
    {
      get { return "lorm"; }
    }

    public uint EventCode
    {
			get { return 0x6C6F726D; }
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
      get { return "CSLocalization.LocalizationResourceMissing"; }
    }

    public EventTraceLevel Severity
    {
      get { return EventTraceLevel.Fatal; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(LocalizationResourceMissingEvent).Assembly, GetResourceName(), "CSLocalization.LocalizationResourceMissing.description"); }
    }

    public string Solution
    {
      get { return null; }
    }

    public string MessageLayout
    {
      // Read from resources on each access; both formatting methods fill it.
      get { return LocalizationHelper.GetResourceString(typeof(LocalizationResourceMissingEvent).Assembly, GetResourceName(), "CSLocalization.LocalizationResourceMissing.messageLayout"); }
    }

    private string GetResourceName()
    {
      return "CSLocalization";
    }

    public string HelpTopic
    {
      get { return "LocalizationResourceMissing"; }
    }

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

    public static void Log(string assembly, string file)
    {
      new LocalizationResourceMissingEvent(assembly, file).LogThis();
    }

    /// <summary>
    /// Constructs with the exception and notifies at once; the exception is recorded, not rethrown.
    /// </summary>
    public static void Log(string assembly, string file, Exception exception)
    {
      new LocalizationResourceMissingEvent(assembly, file, exception).LogThis();
    }

    public override string ToString()
    {
      // String conversion uses the trace form, which includes Exception.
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
      // Exception comes first in the argument list, before assembly and file, and is null when
      // none was given.
      return TraceFormatter.Format(MessageLayout, Exception, Assembly, File);
    }

    public string ToShortString()
    {
      // The short form leaves out the exception.
      return TraceFormatter.Format(MessageLayout, Assembly, File);
    }

    #endregion

    #endregion
  }
}
