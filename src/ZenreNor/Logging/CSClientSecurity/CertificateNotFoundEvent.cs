/*
 * Reports a certificate that could not be found as a Warning trace event that is also an
 * Exception, so it can be logged, thrown or both. The static Log overloads build an instance,
 * which stamps the UTC time and managed thread id, and pass it to
 * AppEventProvider.Instance.Notify. Descriptive text comes from this assembly's CSClientSecurity
 * resources and is looked up on every read. Serialization adds the certificate name to the base
 * Exception data and reads it back on the way in.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// This class represents the CertificateNotFoundEvent.
	/// </summary>
	[Serializable]
	public sealed class CertificateNotFoundEvent : Exception, ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Set to this by every public and serialization constructor, so the Exception property
		/// returns the event itself; an exception passed to the two-argument constructor is kept as
		/// the base InnerException instead.
		/// </summary>
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		#endregion
		
		#region Private fields;
		private readonly string _certificateName;
		#endregion

		#region Constructors
		/// <summary>
		/// Only callable from inside the class; it sets no field, so the timestamp stays at
		/// DateTime's default and the thread id at zero.
		/// </summary>
		private CertificateNotFoundEvent(): base()
		{}

		public CertificateNotFoundEvent(string certificateName): base(string.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(CertificateNotFoundEvent).ToString(), "cenf"))
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_certificateName = certificateName;
			
			_exception = this;
		}

		public CertificateNotFoundEvent(string certificateName, Exception exception): base(string.Format("An exception of type {0} with eventTag {1} occurred", typeof(CertificateNotFoundEvent).ToString(), "cenf"), exception)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_certificateName = certificateName;
			
			_exception = this;
		}
		
		#region Serialization
		
		/// <summary>
		/// Restores the certificate name from serialized data; the timestamp and thread id are
		/// taken anew here, because GetObjectData does not write them.
		/// </summary>
		[SecuritySafeCritical]
		private CertificateNotFoundEvent(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_certificateName = info.GetString("CertificateName");
			_exception = this;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");
			
			// The key must match the one read in the serialization constructor, or the GetString
			// call there cannot find the value.
			info.AddValue("CertificateName", _certificateName);
			
			base.GetObjectData(info, context);
		}
		
		#endregion Serialization
		#endregion Constructors

		#region Public properties
		public string CertificateName { get { return _certificateName; } }

		/// <summary>
		/// Message returns the localized layout filled with the certificate name, not the text
		/// given to the base constructor.
		/// </summary>
		public override string Message { get { return ToShortString(); } }

		public Exception Exception { get { return _exception; } }
		#endregion Public properties

		#region ITraceEvent implementation		
		public string EventName { get { return "CertificateNotFound";} }

		public string EventTag { get { return "cenf";} }

		public uint EventCode { get { return 0x63656E66;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSClientSecurity"; } }

		public string QualifiedEventName { get { return "CSClientSecurity."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Warning; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(CertificateNotFoundEvent).Assembly, GetResourceName(), "CSClientSecurity.CertificateNotFound.description"); } }

		public string Solution { get { return null; } }

		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(CertificateNotFoundEvent).Assembly, GetResourceName(), "CSClientSecurity.CertificateNotFound.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic { get { return "CertificateNotFound"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(string certificateName)
		{
			new CertificateNotFoundEvent(certificateName).LogThis();
		}

		public static void Log(string certificateName, Exception exception)
		{
			new CertificateNotFoundEvent(certificateName, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

		/// <summary>
		/// Renders the whole event through TraceFormatter; ToString uses this form, while Message
		/// uses the shorter one.
		/// </summary>
		public string ToTraceString()
		{
			return TraceFormatter.Format(this);
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new[] { CertificateName });
		}
		#endregion ITraceEvent implementation
	}
}
