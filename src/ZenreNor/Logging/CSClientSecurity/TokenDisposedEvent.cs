/*
 * Carries a token id as an Error trace event named TokenDisposed in the CSClientSecurity category;
 * it is a plain object, not an Exception. The static Log overloads create an instance, capturing
 * the UTC time and managed thread id at construction, and pass it to
 * AppEventProvider.Instance.Notify. An optional exception is stored as given. The short and trace
 * texts both fill the localized messageLayout with the token id, and the trace text also passes
 * that exception.
 */
using System;
using System.Threading;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// This class represents the TokenDisposedEvent.
	/// </summary>
	[Serializable]
	public sealed class TokenDisposedEvent : ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Stays null when the one-argument constructor or Log overload is used.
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
		/// Only used from within the class; it leaves every field at its default.
		/// </summary>
		private TokenDisposedEvent(): base()
		{}

		public TokenDisposedEvent(string tokenId): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_tokenId = tokenId;
		}

		public TokenDisposedEvent(string tokenId, Exception exception): base()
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
		public string EventName { get { return "TokenDisposed";} }

		public string EventTag { get { return "ttdi";} }

		public uint EventCode { get { return 0x74746469;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSClientSecurity"; } }

		public string QualifiedEventName { get { return "CSClientSecurity."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Error; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(TokenDisposedEvent).Assembly, GetResourceName(), "CSClientSecurity.TokenDisposed.description"); } }

		public string Solution { get { return null; } }

		/// <summary>
		/// Looked up on every read rather than cached, so each text rendering does its own resource
		/// lookup.
		/// </summary>
		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(TokenDisposedEvent).Assembly, GetResourceName(), "CSClientSecurity.TokenDisposed.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic { get { return "TokenDisposed"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Constructs and notifies in one call, so the event's timestamp is the moment of logging.
		/// </summary>
		public static void Log(string tokenId)
		{
			new TokenDisposedEvent(tokenId).LogThis();
		}

		public static void Log(string tokenId, Exception exception)
		{
			new TokenDisposedEvent(tokenId, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

		public string ToTraceString()
		{
			// Hands TraceFormatter the layout, the possibly null exception and the token id;
			// ToString returns this.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { TokenId });
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new[] { TokenId });
		}
		#endregion ITraceEvent implementation
	}
}
