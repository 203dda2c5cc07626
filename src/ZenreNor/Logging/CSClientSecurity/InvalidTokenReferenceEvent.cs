/*
 * Reports an invalid token reference as an Error trace event; it is a plain object rather than an
 * Exception. The static Log overloads build an instance, which stamps the UTC time and managed
 * thread id, and pass it to AppEventProvider.Instance.Notify. A caught exception may be attached
 * and is kept unchanged. Both text forms fill the localized messageLayout with the reference, and
 * the trace form also hands over that exception.
 */
using System;
using System.Threading;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// This class represents the InvalidTokenReferenceEvent.
	/// </summary>
	[Serializable]
	public sealed class InvalidTokenReferenceEvent : ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Null unless the two-argument constructor was used; it holds the caller's exception as
		/// given, not this event.
		/// </summary>
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		#endregion
		
		#region Private fields;
		private readonly string _reference;
		#endregion

		#region Constructors
		/// <summary>
		/// Reachable only inside the class; no field is set, so the timestamp keeps DateTime's
		/// default and the thread id is zero.
		/// </summary>
		private InvalidTokenReferenceEvent(): base()
		{}

		public InvalidTokenReferenceEvent(string reference): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_reference = reference;
		}

		public InvalidTokenReferenceEvent(string reference, Exception exception): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_reference = reference;
			
			_exception = exception;
		}
		
		#endregion Constructors

		#region Public properties
		public string Reference { get { return _reference; } }

		public Exception Exception { get { return _exception; } }
		#endregion Public properties

		#region ITraceEvent implementation		
		public string EventName { get { return "InvalidTokenReference";} }

		public string EventTag { get { return "ivtr";} }

		public uint EventCode { get { return 0x69767472;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSClientSecurity"; } }

		public string QualifiedEventName { get { return "CSClientSecurity."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Error; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(InvalidTokenReferenceEvent).Assembly, GetResourceName(), "CSClientSecurity.InvalidTokenReference.description"); } }

		public string Solution { get { return null; } }

		/// <summary>
		/// Fetched from resources on each read, so ToTraceString and ToShortString each perform
		/// their own lookup.
		/// </summary>
		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(InvalidTokenReferenceEvent).Assembly, GetResourceName(), "CSClientSecurity.InvalidTokenReference.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic { get { return "InvalidTokenReference"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(string reference)
		{
			new InvalidTokenReferenceEvent(reference).LogThis();
		}

		public static void Log(string reference, Exception exception)
		{
			new InvalidTokenReferenceEvent(reference, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

		public string ToTraceString()
		{
			// Same layout and single argument as ToShortString, plus the attached exception, which
			// is null for events built without one; ToString returns this form.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { Reference });
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new[] { Reference });
		}
		#endregion ITraceEvent implementation
	}
}
