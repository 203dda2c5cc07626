/*
 * Info-level trace event, named RetrieveLocalizationResourceFailed, that holds assembly, file and
 * error message strings. It also holds an optional exception and the UTC time and managed thread
 * id at construction. It is logged through LogThis or the static Log overloads, which pass it to
 * AppEventProvider. Its description and layout come from the CSLocalization resources.
 */
using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSLocalization
{
  [Serializable]
  public sealed class RetrieveLocalizationResourceFailedEvent : ITraceEvent
  {
    /// <summary>
    /// Null unless the four-argument constructor is used.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _assembly;
    private readonly string _file;
    private readonly string _errorMessage;

    private RetrieveLocalizationResourceFailedEvent()
    {
    } // No default constructor, use one with parameter

    public RetrieveLocalizationResourceFailedEvent(string assembly, string file, string errorMessage)
    {
      // Stamped at construction; the strings are stored as given, nulls included.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _assembly = assembly;
      _file = file;
      _errorMessage = errorMessage;
    }

    public RetrieveLocalizationResourceFailedEvent(string assembly, string file, string errorMessage, Exception exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _assembly = assembly;
      _file = file;
      _errorMessage = errorMessage;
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

    public string ErrorMessage
    {
      get { return _errorMessage; }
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
      get { return "RetrieveLocalizationResourceFailed"; }
    }

    public string EventTag
    {
      get { return "lfrm"; }
    }

    public uint EventCode
    {
			get { return 0x6C66726D; }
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
      get { return "CSLocalization.RetrieveLocalizationResourceFailed"; }
    }

    public EventTraceLevel Severity
    {
      // Info here, while the missing-resource and missing-key events in this category report
      // Fatal.
      get { return EventTraceLevel.Info; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(RetrieveLocalizationResourceFailedEvent).Assembly, GetResourceName(), "CSLocalization.RetrieveLocalizationResourceFailed.description"); }
    }

    public string Solution
    {
      get { return null; }
    }

    public string MessageLayout
    {
      // Read from resources on each access via GetResourceName; both formatting methods use it.
      get { return LocalizationHelper.GetResourceString(typeof(RetrieveLocalizationResourceFailedEvent).Assembly, GetResourceName(), "CSLocalization.RetrieveLocalizationResourceFailed.messageLayout"); }
    }

    private string GetResourceName()
    {
      return "CSLocalization";
    }

    public string HelpTopic
    {
      get { return "RetrieveLocalizationResourceFailed"; }
    }

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

    public static void Log(string assembly, string file, string errorMessage)
    {
      new RetrieveLocalizationResourceFailedEvent(assembly, file, errorMessage).LogThis();
    }

    /// <summary>
    /// Creates and notifies in one step; the exception is stored, not thrown.
    /// </summary>
    public static void Log(string assembly, string file, string errorMessage, Exception exception)
    {
      new RetrieveLocalizationResourceFailedEvent(assembly, file, errorMessage, exception).LogThis();
    }

    public override string ToString()
    {
      // String conversion yields the trace form.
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
      // Exception is passed first, then assembly, file and error message; it may be null.
      return TraceFormatter.Format(MessageLayout, Exception, Assembly, File, ErrorMessage);
    }

    public string ToShortString()
    {
      // The short form passes only the three strings, in constructor order.
      return TraceFormatter.Format(MessageLayout, Assembly, File, ErrorMessage);
    }

    #endregion

    #endregion
  }
}
