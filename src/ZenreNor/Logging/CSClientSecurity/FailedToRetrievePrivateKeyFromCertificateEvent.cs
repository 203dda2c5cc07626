/*
 * Warning-level trace event, named FailedToRetrievePrivateKeyFromCertificate, that holds a
 * certificate string and an error message. It also holds the UTC time and managed thread id at
 * construction. It is an Exception as well: GetObjectData writes both strings under "Certificate"
 * and "ErrorMessage", and the private serialization constructor reads them back under the same
 * keys. LogThis and the static Log overloads hand it to AppEventProvider. Message and
 * ToShortString fill the localized CSClientSecurity layout with both strings.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientSecurity
{
  [Serializable]
  public sealed class FailedToRetrievePrivateKeyFromCertificateEvent : Exception, ITraceEvent
  {
    /// <summary>
    /// Every constructor sets this to the instance itself; an inner exception passed in is held
    /// only by the base class.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _certificate;
    private readonly string _errorMessage;

    private FailedToRetrievePrivateKeyFromCertificateEvent()
    {
    } // No default constructor, use one with parameter

    public FailedToRetrievePrivateKeyFromCertificateEvent(string certificate, string errorMessage)
      : base(string.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(FailedToRetrievePrivateKeyFromCertificateEvent).ToString(), "frpk"))
    {
      // Stamped here, so an event built by Log reflects the calling thread and the time of the
      // call.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _certificate = certificate;
      _errorMessage = errorMessage;
      _exception = this;
    }


    public FailedToRetrievePrivateKeyFromCertificateEvent(string certificate, string errorMessage, Exception exception)
      : base(string.Format("An exception of type {0} with eventTag {1} occurred", typeof(FailedToRetrievePrivateKeyFromCertificateEvent).ToString(), "frpk"), exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _certificate = certificate;
      _errorMessage = errorMessage;
      _exception = this;
    }

    [SecuritySafeCriticalAttribute]
    private FailedToRetrievePrivateKeyFromCertificateEvent(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
      // Not read from the serialized data, so a deserialized copy gets the current time and
      // thread.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;
      _exception = this;

      // These keys must match those in GetObjectData; SerializationInfo.GetString throws when an
      // entry is missing.
      _certificate = info.GetString("Certificate");
      _errorMessage = info.GetString("ErrorMessage");
    }

    [SecurityCriticalAttribute]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }
      
      // Written before the base call, so the derived values and the base exception state share one
      // info object.
      info.AddValue("Certificate", _certificate);
      info.AddValue("ErrorMessage", _errorMessage);
      
      base.GetObjectData(info, context);
    }


    #region Variables

    public string Certificate
    {
      get { return _certificate; }
    }

    public string ErrorMessage
    {
      get { return _errorMessage; }
    }

    /// <summary>
    /// Returns the localized, filled layout, not the text passed to the base constructor.
    /// </summary>
    public override string Message
    {
      get { return ToShortString(); }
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
      get { return "FailedToRetrievePrivateKeyFromCertificate"; }
    }

    public string EventTag
    {
      get { return "frpk"; }
    }

    public uint EventCode
    {
			get { return 0x6672706B; }
    }

    public Version EventVersion
    {
			get { return new Version(1, 5); }
    }

    public string Category
    {
      get { return "CSClientSecurity"; }
    }

    public string QualifiedEventName
    {
      get { return "CSClientSecurity.FailedToRetrievePrivateKeyFromCertificate"; }
    }

    public EventTraceLevel Severity
    {
      get { return EventTraceLevel.Warning; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(FailedToRetrievePrivateKeyFromCertificateEvent).Assembly, GetResourceName(), "CSClientSecurity.FailedToRetrievePrivateKeyFromCertificate.description"); }
    }

    public string Solution
    {
      get { return null; }
    }

    public string MessageLayout
    {
      get { return LocalizationHelper.GetResourceString(typeof(FailedToRetrievePrivateKeyFromCertificateEvent).Assembly, GetResourceName(), "CSClientSecurity.FailedToRetrievePrivateKeyFromCertificate.messageLayout"); }
    }

    private string GetResourceName()
    {
      return "CSClientSecurity";
    }

    public string HelpTopic
    {
      get { return "FailedToRetrievePrivateKeyFromCertificate"; }
    }

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

    /// <summary>
    /// Creates and notifies in one call; the event is logged, not thrown.
    /// </summary>
    public static void Log(string certificate, string errorMessage)
    {
      new FailedToRetrievePrivateKeyFromCertificateEvent(certificate, errorMessage).LogThis();
    }

    public static void Log(string certificate, string errorMessage, Exception exception)
    {
      new FailedToRetrievePrivateKeyFromCertificateEvent(certificate, errorMessage, exception).LogThis();
    }

    /// <summary>
    /// String conversion uses the trace form, not the base Exception text with its stack trace.
    /// </summary>
    public override string ToString()
    {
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


    /// <summary>
    /// Formats the whole event, whereas ToShortString passes only the layout, the certificate and
    /// the error message.
    /// </summary>
    public string ToTraceString()
    {
      return TraceFormatter.Format(this);
    }

    public string ToShortString()
    {
      // The argument order is certificate, then error message, matching the constructor.
      return TraceFormatter.Format(MessageLayout, Certificate, ErrorMessage);
    }

    #endregion

    #endregion
  }
}
