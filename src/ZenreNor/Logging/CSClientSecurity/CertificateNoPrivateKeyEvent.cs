/*
 * Reports a certificate that has no private key. It is a serializable exception that is also an
 * ITraceEvent. Both public constructors record the UTC time, the managed thread id and the
 * certificate name, and point Exception at the instance itself. The static Log overloads build an
 * event and pass it through LogThis to AppEventProvider.Instance.Notify. Message returns the
 * localized layout filled with the certificate name. Only the certificate name is serialized on
 * top of the base exception data.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// <para>Tells that no private key is found in the certificate.</para>
	/// </summary>

	[Serializable]
	public sealed class CertificateNoPrivateKeyEvent : Exception, ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _certificateName;

		private CertificateNoPrivateKeyEvent()
		{
		}

		/// <summary>
		/// Message is overridden further down, so this formatted text is not what a caller reads
		/// from Message, which returns the localized short string instead.
		/// </summary>
		public CertificateNoPrivateKeyEvent(string certificateName)
			: base(string.Format("An exception of type {0} with eventTag '{1}' occurred", typeof(CertificateNoPrivateKeyEvent), ("cenp")))
		{
			_timestamp = DateTime.UtcNow;
			_threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			_certificateName = certificateName;
			// Exception returns the event itself, so a consumer that reads ITraceEvent.Exception
			// receives this instance.
			_exception = this;
		}

		public CertificateNoPrivateKeyEvent(string certificateName, Exception exception)
			: base(string.Format("An exception of type {0} with eventTag {1} occurred", typeof(CertificateNoPrivateKeyEvent), ("cenp")), exception)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			_certificateName = certificateName;
			_exception = this;
		}

		[System.Security.SecuritySafeCritical]
		private CertificateNoPrivateKeyEvent(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Timestamp and ThreadId record when and where the event was deserialized, not when it
			// was first raised. Exception returns this instance, as after the other constructors.
			_timestamp = DateTime.UtcNow;
			_threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			// The key must match the one written in GetObjectData, or deserialization fails to
			// find the certificate name.
			_certificateName = info.GetString("CertificateName");
			_exception = this;
		}

		[System.Security.SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// The name is written under the key that the private serialization constructor reads
			// back, ahead of the base exception fields.
			info.AddValue("CertificateName", this._certificateName);
			base.GetObjectData(info, context);
		}

		public string CertificateName
		{
			get { return _certificateName; }
		}

		public override string Message
		{
			// Each read goes through the resource lookup in MessageLayout, so the text follows the
			// current localized layout rather than the base message.
			get { return ToShortString(); }
		}

		public Exception Exception
		{
			get { return _exception; }
		}

		public string EventName
		{
			get { return "CertificateNoPrivateKey"; }
		}

		public string EventTag
		{
			get { return "cenp"; }
		}

		public uint EventCode
		{
			get { return (UInt32)0x63656E70; }
		}

		public Version EventVersion
		{
			get { return new Version(1, 5); }
		}

		public string Category
		{
			get { return "CSClientSecurity"; }
		}

		public String QualifiedEventName
		{
			get { return "CSClientSecurity.CertificateNoPrivateKey"; }
		}

		public EventTraceLevel Severity
		{
			get { return (EventTraceLevel)0x0000000F; }
		}

		public string Description
		{
			// The lookup uses this assembly, the "CSClientSecurity" resource set from
			// GetResourceName and a key built from QualifiedEventName.
			get { return LocalizationHelper.GetResourceString(typeof(CertificateNoPrivateKeyEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateNoPrivateKey.description"); }
		}

		public string Solution
		{
			get { return null; }
		}

		public string MessageLayout
		{
			get { return LocalizationHelper.GetResourceString(typeof(CertificateNoPrivateKeyEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateNoPrivateKey.messageLayout"); }
		}

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic
		{
			get { return "CertificateNoPrivateKey"; }
		}

		public void LogThis()
		{
			// The Log overloads create the event and notify in one call, so Timestamp falls just
			// before notification.
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(string certificateName)
		{
			new CertificateNoPrivateKeyEvent(certificateName).LogThis();
		}

		public static void Log(string certificateName, Exception exception)
		{
			new CertificateNoPrivateKeyEvent(certificateName, exception).LogThis();
		}

		public override string ToString()
		{
			// ToString yields the trace formatter's output instead of the default exception text
			// with its stack trace.
			return ToTraceString();
		}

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
			// The whole event goes to the formatter, while ToShortString passes only the layout
			// and the certificate name.
			return TraceFormatter.Format(this);
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, this.CertificateName);
		}
	}
}
