/*
 * Carries a token reference as an Error trace event named TokenReferenceInvalidSignature in the
 * CSClientSecurity category; the class is a plain ITraceEvent, not an Exception. Constructors
 * stamp the UTC time and managed thread id, and the static Log overloads construct an instance and
 * forward it to AppEventProvider.Instance.Notify. An optional exception rides along unchanged. The
 * localized messageLayout is filled with the reference for both text forms, and the trace form
 * also receives the exception.
 */
using System;
using System.Threading;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// This class represents the TokenReferenceInvalidSignatureEvent.
	/// </summary>
	[Serializable]
	public sealed class TokenReferenceInvalidSignatureEvent : ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Holds the caller's exception as given and remains null for the one-argument constructor.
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
		/// Callable only inside the class; it assigns no field, so the timestamp is DateTime's
		/// default and the thread id zero.
		/// </summary>
		private TokenReferenceInvalidSignatureEvent(): base()
		{}

		public TokenReferenceInvalidSignatureEvent(string reference): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_reference = reference;
		}

		public TokenReferenceInvalidSignatureEvent(string reference, Exception exception): base()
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
		public string EventName { get { return "TokenReferenceInvalidSignature";} }

		public string EventTag { get { return "tris";} }

		public uint EventCode { get { return 0x74726973;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSClientSecurity"; } }

		public string QualifiedEventName { get { return "CSClientSecurity."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Error; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(TokenReferenceInvalidSignatureEvent).Assembly, GetResourceName(), "CSClientSecurity.TokenReferenceInvalidSignature.description"); } }

		public string Solution { get { return null; } }

		/// <summary>
		/// Each access performs a fresh resource lookup, so every rendering pays for one.
		/// </summary>
		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(TokenReferenceInvalidSignatureEvent).Assembly, GetResourceName(), "CSClientSecurity.TokenReferenceInvalidSignature.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic { get { return "TokenReferenceInvalidSignature"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(string reference)
		{
			new TokenReferenceInvalidSignatureEvent(reference).LogThis();
		}

		/// <summary>
		/// The exception is stored on the event and reaches the trace text, not the short text.
		/// </summary>
		public static void Log(string reference, Exception exception)
		{
			new TokenReferenceInvalidSignatureEvent(reference, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

		public string ToTraceString()
		{
			// Layout, possibly null exception and reference go to TraceFormatter; ToString returns
			// this.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { Reference });
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new[] { Reference });
		}
		#endregion ITraceEvent implementation
	}
}
