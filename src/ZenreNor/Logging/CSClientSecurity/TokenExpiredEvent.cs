/*
 * Carries a token id as an Error trace event named TokenExpired under CSClientSecurity, built as a
 * plain object rather than an Exception. Each public constructor records the UTC time and the
 * managed thread id, and the static Log overloads construct one and forward it to
 * AppEventProvider.Instance.Notify. The optional exception is kept as passed. Both renderings fill
 * the localized messageLayout with the token id, and the trace rendering also includes that
 * exception.
 */
using System;
using System.Threading;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// This class represents the TokenExpiredEvent.
	/// </summary>
	[Serializable]
	public sealed class TokenExpiredEvent : ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Null unless an exception was given to the constructor; never set to the event itself.
		/// </summary>
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		#endregion
		
		#region Private fields;
		private readonly string _tokenId;
		#endregion

		#region Constructors
		/// <summary>
		/// Private and parameterless; nothing is assigned, so the timestamp keeps DateTime's
		/// default and the thread id is zero.
		/// </summary>
		private TokenExpiredEvent(): base()
		{}

		public TokenExpiredEvent(string tokenId): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_tokenId = tokenId;
		}

		public TokenExpiredEvent(string tokenId, Exception exception): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_tokenId = tokenId;
			
			_exception = exception;
		}
		
		#endregion Constructors

		#region Public properties
		public string TokenId { get { return _tokenId; } }

		public Exception Exception { get { return _exception; } }
		#endregion Public properties

		#region ITraceEvent implementation		
		public string EventName { get { return "TokenExpired";} }

		public string EventTag { get { return "ttdx";} }

		public uint EventCode { get { return 0x74746478;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSClientSecurity"; } }

		public string QualifiedEventName { get { return "CSClientSecurity."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Error; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(TokenExpiredEvent).Assembly, GetResourceName(), "CSClientSecurity.TokenExpired.description"); } }

		public string Solution { get { return null; } }

		/// <summary>
		/// Read from resources each time it is accessed; both ToTraceString and ToShortString
		/// depend on it.
		/// </summary>
		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(TokenExpiredEvent).Assembly, GetResourceName(), "CSClientSecurity.TokenExpired.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic { get { return "TokenExpired"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(string tokenId)
		{
			new TokenExpiredEvent(tokenId).LogThis();
		}

		public static void Log(string tokenId, Exception exception)
		{
			new TokenExpiredEvent(tokenId, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

		public string ToTraceString()
		{
			// Passes the layout, the exception that may be null, and the token id; this is also
			// what ToString returns.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { TokenId });
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new[] { TokenId });
		}
		#endregion ITraceEvent implementation
	}
}
