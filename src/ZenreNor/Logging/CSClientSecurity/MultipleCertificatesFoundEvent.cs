/*
 * Reports that more than one certificate matched a name, as a Warning trace event that also
 * derives from Exception, so callers can log it, throw it, or both. Each public constructor stamps
 * the UTC time and managed thread id, and the static Log overloads construct one and send it to
 * AppEventProvider.Instance.Notify. Strings such as the description and message layout come from
 * this assembly's CSClientSecurity resources on each read. Serialization stores the certificate
 * name alongside the base Exception data.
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
	/// This class represents the MultipleCertificatesFoundEvent.
	/// </summary>
	[Serializable]
	public sealed class MultipleCertificatesFoundEvent : Exception, ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Points back at this instance after any non-private constructor; an exception given to
		/// the two-argument constructor becomes InnerException, not this field.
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
		/// Private and parameterless; it sets no field, leaving the timestamp at DateTime's
		/// default, the thread id at zero and the certificate name null.
		/// </summary>
		private MultipleCertificatesFoundEvent(): base()
		{}

		public MultipleCertificatesFoundEvent(string certificateName): base(string.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(MultipleCertificatesFoundEvent).ToString(), "mcef"))
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_certificateName = certificateName;
			
			_exception = this;
		}

		public MultipleCertificatesFoundEvent(string certificateName, Exception exception): base(string.Format("An exception of type {0} with eventTag {1} occurred", typeof(MultipleCertificatesFoundEvent).ToString(), "mcef"), exception)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_certificateName = certificateName;
			
			_exception = this;
		}
		
		#region Serialization
		
		/// <summary>
		/// Rebuilds the event from serialized data; the certificate name is restored, but the
		/// timestamp and thread id reflect this deserialization, since neither is serialized.
		/// </summary>
		[SecuritySafeCritical]
		private MultipleCertificatesFoundEvent(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_certificateName = info.GetString("CertificateName");
			
			_exception = this;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// A null info is refused before anything is added or the base implementation runs.
			if (info == null) throw new ArgumentNullException("info");
			
			// Stored under the same key that the serialization constructor reads back.
			info.AddValue("CertificateName", _certificateName);
			
			base.GetObjectData(info, context);
		}
		
		#endregion Serialization
		#endregion Constructors

		#region Public properties
		public string CertificateName { get { return _certificateName; } }

		/// <summary>
		/// Overrides the base message with the localized layout filled with the certificate name,
		/// so the format string given to the base constructor does not show through Message.
		/// </summary>
		public override string Message { get { return ToShortString(); } }

		public Exception Exception { get { return _exception; } }
		#endregion Public properties

		#region ITraceEvent implementation		
		public string EventName { get { return "MultipleCertificatesFound";} }

		public string EventTag { get { return "mcef";} }

		public uint EventCode { get { return 0x6D636566;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSClientSecurity"; } }

		public string QualifiedEventName { get { return "CSClientSecurity."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Warning; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(MultipleCertificatesFoundEvent).Assembly, GetResourceName(), "CSClientSecurity.MultipleCertificatesFound.description"); } }

		public string Solution { get { return null; } }

		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(MultipleCertificatesFoundEvent).Assembly, GetResourceName(), "CSClientSecurity.MultipleCertificatesFound.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic { get { return "MultipleCertificatesFound"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(string certificateName)
		{
			new MultipleCertificatesFoundEvent(certificateName).LogThis();
		}

		public static void Log(string certificateName, Exception exception)
		{
			new MultipleCertificatesFoundEvent(certificateName, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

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
