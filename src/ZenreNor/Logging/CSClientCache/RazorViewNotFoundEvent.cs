/*
 * Records that a Razor view could not be found as a trace event, capturing the UTC time, the
 * creating thread's managed id, the view name and an optional exception at construction. The
 * static Log overloads build an event and hand it to AppEventProvider.Instance.Notify. Description
 * and MessageLayout are read from this assembly's CSClientCache resources on every access, and
 * both trace strings format MessageLayout with the view name as the only argument.
 */
using System;
using System.Threading;

using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientCache
{
	[Serializable]
	public sealed class RazorViewNotFoundEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _viewName;

		/// <summary>
		/// Leaves every field at its default: null name and exception, thread id 0, and
		/// DateTime.MinValue as the timestamp.
		/// </summary>
		private RazorViewNotFoundEvent()
		{
		}

		public RazorViewNotFoundEvent(string viewName)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_viewName = viewName;
		}

		public RazorViewNotFoundEvent(string viewName, Exception exception)
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_viewName = viewName;
			_exception = exception;
		}

		public string ViewName => _viewName;

		public Exception Exception => _exception;

		#region ITraceEvent Members

		public string EventName => @"RazorViewNotFound";

		public string EventTag => @"rvnf";

		public uint EventCode => 1920364134U;

		/// <summary>
		/// Each read allocates a new Version instance.
		/// </summary>
		public Version EventVersion => new Version(1, 5);

		public string Category => @"CSClientCache";

		public string QualifiedEventName => @"CSClientCache.RazorViewNotFound";

		public EventTraceLevel Severity => EventTraceLevel.Error;

		public string Description => LocalizationHelper.GetResourceString(typeof(RazorViewNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.RazorViewNotFound.description");

		public string Solution => null;

		public string MessageLayout => LocalizationHelper.GetResourceString(typeof(RazorViewNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.RazorViewNotFound.messageLayout");

		/// <summary>
		/// Resource base name shared by the Description and MessageLayout lookups.
		/// </summary>
		private string GetResourceName()
		{
			return @"CSClientCache";
		}

		public string HelpTopic => @"RazorViewNotFound";

		public void LogThis() => AppEventProvider.Instance.Notify(this);

		#endregion

		public static void Log(string viewName) => new RazorViewNotFoundEvent(viewName).LogThis();
		public static void Log(string viewName, Exception exception) => new RazorViewNotFoundEvent(viewName, exception).LogThis();

		#region ITraceable Members

		/// <summary>
		/// Delegates to the full trace string, so each call repeats the resource lookup.
		/// </summary>
		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId => _threadId;

		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Unlike ToShortString, passes Exception to the formatter, and it is null for events built
		/// without one.
		/// </summary>
		public string ToTraceString()
		{
			return TraceFormatter.Format(MessageLayout, Exception, new [] { ViewName });
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new [] { ViewName });
		}

		#endregion
	}
}
