/*
 * Info-level trace event, named ClaimMissing, that holds a user and a claim type, an optional
 * exception, and the UTC time and managed thread id at construction. It is a plain ITraceEvent,
 * not an Exception, so it can only be logged. LogThis and the static Log overloads pass it to
 * AppEventProvider. Its text comes from the CSClientSecurity resources, with User and ClaimType
 * filling the localized layout.
 */
using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientSecurity
{
  [Serializable]
  public sealed class ClaimMissingEvent : ITraceEvent
  {
    /// <summary>
    /// Stays null unless the three-argument constructor is used.
    /// </summary>
    private readonly Exception _exception;
    private readonly DateTime _timestamp;
    private readonly int _threadId;

    private readonly string _user;
    private readonly string _claimType;

    private ClaimMissingEvent()
    {
    } // No default constructor, use one with parameter

    public ClaimMissingEvent(string user, string claimType)
    {
      // Captured at construction, so the event records the raising thread and moment rather than
      // when it is written out.
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _user = user;
      _claimType = claimType;
    }

    public ClaimMissingEvent(string user, string claimType, Exception exception)
    {
      _timestamp = DateTime.UtcNow;
      _threadId = Thread.CurrentThread.ManagedThreadId;

      _user = user;
      _claimType = claimType;
      _exception = exception;
    }


    #region Variables

    public string User
    {
      get { return _user; }
    }

    public string ClaimType
    {
      get { return _claimType; }
    }

    public Exception Exception
    {
      get { return _exception; }
    }


    #endregion

		#region TraceEvent

		#region Properties

		public string EventName
		{
			get { return "ClaimMissing"; }
		}

		public string EventTag
		{
			get { return "clms"; }
		}

		public uint EventCode
		{
			get { return 0x636C6D73; }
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
			get { return "CSClientSecurity.ClaimMissing"; }
		}

		public EventTraceLevel Severity
		{
      get { return EventTraceLevel.Info; }
		}

		public string Description
		{
      get { return LocalizationHelper.GetResourceString(typeof(ClaimMissingEvent).Assembly, GetResourceName(), "CSClientSecurity.ClaimMissing.description"); }
		}

		public string Solution
		{
			get { return null; }
		}

		public string MessageLayout
		{
      // Looked up from the CSClientSecurity resources on every read; both formatting methods use
      // it.
      get { return LocalizationHelper.GetResourceString(typeof(ClaimMissingEvent).Assembly, GetResourceName(), "CSClientSecurity.ClaimMissing.messageLayout"); }
		}

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic
		{
			get { return "ClaimMissing"; }
		}

    public void LogThis()
    {
      AppEventProvider.Instance.Notify(this);
    }

		/// <summary>
		/// Constructs and notifies in one step, stamping the caller's thread and time.
		/// </summary>
		public static void Log(string user, string claimType)
		{
			new ClaimMissingEvent(user, claimType).LogThis();
		}

		public static void Log(string user, string claimType, Exception exception)
		{
			new ClaimMissingEvent(user, claimType, exception).LogThis();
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


    public string ToTraceString()
    {
      // The trace form puts Exception before User and ClaimType in the argument list, and
      // Exception may be null.
      return TraceFormatter.Format(MessageLayout, Exception, User, ClaimType);
    }

    public string ToShortString()
    {
      // The short form leaves out the exception and passes the user, then the claim type.
      return TraceFormatter.Format(MessageLayout, User, ClaimType);
    }

    #endregion

		#endregion
  }
}
