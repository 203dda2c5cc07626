/*
 * Records that a certificate was validated under a policy, as a plain ITraceEvent rather than an
 * exception. The constructors capture the UTC time, the managed thread id, and the certificate and
 * policy strings. An optional exception is stored as given, and Exception is null when none is
 * passed. The static Log overloads create the event and hand it to
 * AppEventProvider.Instance.Notify through LogThis. Both the trace and the short forms fill the
 * same localized MessageLayout.
 */
using System;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// <para>Tells that a certificate has been validated.</para>
	/// </summary>

	[Serializable]
	public sealed class CertificateValidatedEvent : ITraceEvent
	{
		/// <summary>
		/// Stays null for events built with the two-argument constructor, and it is passed on as
		/// null in ToTraceString.
		/// </summary>
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _certificate;
		private readonly string _policy;

		private CertificateValidatedEvent()
		{
		}

		public CertificateValidatedEvent(System.String certificate, System.String policy)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			_certificate = certificate;
			_policy = policy;
		}

		public CertificateValidatedEvent(System.String certificate, System.String policy, System.Exception exception)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			_certificate = certificate;
			_policy = policy;
			// The caller's exception is kept as is, unlike CertificateNoPrivateKeyEvent, whose
			// Exception points at the event itself.
			_exception = exception;
		}

		public string Certificate
		{
			get { return _certificate; }
		}

		public string Policy
		{
			get { return _policy; }
		}

		public Exception Exception
		{
			get { return _exception; }
		}
		public string EventName
		{
			get { return "CertificateValidated"; }
		}

		public string EventTag
		{
			get { return "ccvs"; }
		}

		public uint EventCode
		{
			get { return (UInt32)0x63637673; }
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
			get { return "CSClientSecurity.CertificateValidated"; }
		}

		public EventTraceLevel Severity
		{
			get { return (EventTraceLevel)0x00000064; }
		}

		public string Description
		{
			get { return LocalizationHelper.GetResourceString(typeof(CertificateValidatedEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateValidated.description"); }
		}

		public string Solution
		{
			get { return null; }
		}

		public string MessageLayout
		{
			// Read from the "CSClientSecurity" resources on every access, and shared by
			// ToTraceString and ToShortString.
			get { return LocalizationHelper.GetResourceString(typeof(CertificateValidatedEvent).Assembly, this.GetResourceName(), "CSClientSecurity.CertificateValidated.messageLayout"); }
		}

		private string GetResourceName()
		{
			return "CSClientSecurity";
		}

		public string HelpTopic
		{
			get { return "CertificateValidated"; }
		}

		public void LogThis()
		{
			// Every event goes to the single AppEventProvider instance, and the static Log
			// overloads end here as well.
			AppEventProvider.Instance.Notify(this);
		}

		public static void Log(System.String certificate, System.String policy)
		{
			new CertificateValidatedEvent(certificate, policy).LogThis();
		}

		public static void Log(System.String certificate, System.String policy, System.Exception exception)
		{
			new CertificateValidatedEvent(certificate, policy, exception).LogThis();
		}

		public override string ToString()
		{
			// ToString returns the trace form, which includes the exception argument.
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
			// Unlike ToShortString, Exception is passed ahead of Certificate and Policy, so the
			// same MessageLayout receives a longer argument list in this form.
			return TraceFormatter.Format(MessageLayout, Exception, Certificate, Policy);
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, this.Certificate, this.Policy);
		}
	}
}
