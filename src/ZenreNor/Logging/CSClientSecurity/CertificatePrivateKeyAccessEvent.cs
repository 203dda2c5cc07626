/*
 * Warning-level trace event, named CertificatePrivateKeyAccess, that holds a certificate string
 * plus the UTC time and managed thread id taken at construction. It is also an Exception, so it
 * can be thrown and serialized. GetObjectData stores the certificate under "Certificate", and the
 * private serialization constructor reads it back. LogThis and the static Log overloads hand the
 * instance to AppEventProvider. Its Message, Description and layout text come from the
 * CSClientSecurity resources.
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
  public sealed class CertificatePrivateKeyAccessEvent : Exception, ITraceEvent
  {
    /// <summary>
    /// Every constructor sets this to the instance itself, so the Exception property returns the
    /// event. An inner exception given to the second constructor is held only by the base class as
    /// InnerException.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _certificate;

    private CertificatePrivateKeyAccessEvent()
    {
    } // No default constructor, use one with parameter

    public CertificatePrivateKeyAccessEvent(string certificate)
      : base(string.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(CertificatePrivateKeyAccessEvent).ToString(), "cpka"))
    {
      // Time and thread are captured once here, so a static Log call records the caller's thread
      // and the moment of the call.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _certificate = certificate;
      _exception = this;
    }


    public CertificatePrivateKeyAccessEvent(string certificate, Exception exception)
      : base(string.Format("An exception of type {0} with eventTag {1} occurred", typeof(CertificatePrivateKeyAccessEvent).ToString(), "cpka"), exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _certificate = certificate;
      _exception = this;
    }

    [SecuritySafeCriticalAttribute]
    private CertificatePrivateKeyAccessEvent(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
      // Time and thread id are not serialized, so after deserialization they describe the
      // deserializing thread and moment.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      // Reads the key written by GetObjectData, so the two names must stay identical.
      // SerializationInfo.GetString throws if the entry is absent.
      _certificate = info.GetString("Certificate");
      _exception = this;
    }

    [SecurityCriticalAttribute]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }
      
      info.AddValue("Certificate", _certificate);
      
      // Called after the certificate is added, so the base exception state is stored in the same
      // info object.
      base.GetObjectData(info, context);
    }


    #region Variables

    public string Certificate
    {
      get { return _certificate; }
    }

    /// <summary>
    /// Message does not return the text passed to the base constructor. It returns the localized
    /// layout filled with Certificate.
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
      get { return "CertificatePrivateKeyAccess"; }
    }

    public string EventTag
    {
      get { return "cpka"; }
    }

    public uint EventCode
    {
			get { return 0x63706B61; }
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
      get { return "CSClientSecurity.CertificatePrivateKeyAccess"; }
    }

    public EventTraceLevel Severity
    {
      get { return EventTraceLevel.Warning; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(CertificatePrivateKeyAccessEvent).Assembly, GetResourceName(), "CSClientSecurity.CertificatePrivateKeyAccess.description"); }
    }

    public string Solution
    {
      get { return null; }
    }

    public string MessageLayout
    {
      // Looked up from resources on every read, using this assembly and the name from
      // GetResourceName. ToShortString and Message depend on it.
      get { return LocalizationHelper.GetResourceString(typeof(CertificatePrivateKeyAccessEvent).Assembly, GetResourceName(), "CSClientSecurity.CertificatePrivateKeyAccess.messageLayout"); }
    }

    private string GetResourceName()
    {
      return "CSClientSecurity";
    }

    public string HelpTopic
    {
      get { return "CertificatePrivateKeyAccess"; }
    }

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

    /// <summary>
    /// Builds and notifies in one call; the event is logged, not thrown.
    /// </summary>
    public static void Log(string certificate)
    {
      new CertificatePrivateKeyAccessEvent(certificate).LogThis();
    }

    public static void Log(string certificate, Exception exception)
    {
      new CertificatePrivateKeyAccessEvent(certificate, exception).LogThis();
    }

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
    /// Formats the whole event object, whereas ToShortString passes only the layout and the
    /// certificate.
    /// </summary>
    public string ToTraceString()
    {
      return TraceFormatter.Format(this);
    }

    public string ToShortString()
    {
      return TraceFormatter.Format(MessageLayout, Certificate);
    }

    #endregion

    #endregion
  }
}
