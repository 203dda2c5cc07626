/*
 * Info-level trace event, named ClaimsPermissionNoClaim, that holds an identity, a claim type and
 * a claim value. It also holds an optional exception and the UTC time and managed thread id at
 * construction. It is not an Exception, so it can only be logged, through LogThis or the static
 * Log overloads that pass it to AppEventProvider. Description and the message layout are read from
 * the CSClientSecurity resources, and the layout is filled with the three strings.
 */
using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientSecurity
{
  [Serializable]
  public sealed class ClaimsPermissionNoClaimEvent : ITraceEvent
  {
    /// <summary>
    /// Null unless the four-argument constructor supplies one.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _identity;
    private readonly string _claimType;
    private readonly string _claimValue;

    private ClaimsPermissionNoClaimEvent()
    {
    } // No default constructor, use one with parameter

    public ClaimsPermissionNoClaimEvent(string identity, string claimType, string claimValue)
    {
      // Both constructors stamp the UTC time and thread id first. The remaining state is the
      // caller's strings, stored without checks, so nulls pass through to the formatter.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _identity = identity;
      _claimType = claimType;
      _claimValue = claimValue;
    }

    public ClaimsPermissionNoClaimEvent(string identity, string claimType, string claimValue, Exception exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _identity = identity;
      _claimType = claimType;
      _claimValue = claimValue;
      _exception = exception;
    }


    #region Variables

    public string Identity
    {
      get { return _identity; }
    }

    public string ClaimType
    {
      get { return _claimType; }
    }

    public string ClaimValue
    {
      get { return _claimValue; }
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
      get { return "ClaimsPermissionNoClaim"; }
    }

    public string EventTag
    {
      get { return "cpnc"; }
    }

    public uint EventCode
    {
			get { return 0x63706E63; }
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
      get { return "CSClientSecurity.ClaimsPermissionNoClaim"; }
    }

    public EventTraceLevel Severity
    {
      get { return EventTraceLevel.Info; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(ClaimsPermissionNoClaimEvent).Assembly, GetResourceName(), "CSClientSecurity.ClaimsPermissionNoClaim.description"); }
    }

    public string Solution
    {
      get { return null; }
    }

    public string MessageLayout
    {
      // Fetched from resources on each read, using the same resource name as Description.
      get { return LocalizationHelper.GetResourceString(typeof(ClaimsPermissionNoClaimEvent).Assembly, GetResourceName(), "CSClientSecurity.ClaimsPermissionNoClaim.messageLayout"); }
    }

    private string GetResourceName()
    {
      return "CSClientSecurity";
    }

    public string HelpTopic
    {
      get { return "ClaimsPermissionNoClaim"; }
    }

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

    public static void Log(string identity, string claimType, string claimValue)
    {
      new ClaimsPermissionNoClaimEvent(identity, claimType, claimValue).LogThis();
    }

    /// <summary>
    /// Constructs with the exception and notifies at once; the exception is stored, not thrown.
    /// </summary>
    public static void Log(string identity, string claimType, string claimValue, Exception exception)
    {
      new ClaimsPermissionNoClaimEvent(identity, claimType, claimValue, exception).LogThis();
    }

    public override string ToString()
    {
      // String conversion yields the trace form, which includes Exception.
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
      // Exception is passed first, ahead of identity, claim type and claim value, and is null when
      // none was given.
      return TraceFormatter.Format(MessageLayout, Exception, Identity, ClaimType, ClaimValue);
    }

    public string ToShortString()
    {
      // Leaves out the exception and passes only the three strings, in constructor order.
      return TraceFormatter.Format(MessageLayout, Identity, ClaimType, ClaimValue);
    }

    #endregion

    #endregion
  }
}
