using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientAppLog
{
/// <summary>
/// Event that is logged when an attempt to send an already logged trace event to the server generated an unknown error.
/// </summary>
[Serializable]
public sealed class FailedToSendClientAppLogEvent : ITraceEvent
{
	/// <summary>
	/// Event which is raised when an attempt to send an already logged trace event to the server generated an unknown error.
	/// </summary>
	private FailedToSendClientAppLogEvent()
	{
	}

	/// <summary>
	/// Event which is raised when an attempt to send an already logged trace event to the server generated an unknown error.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	public FailedToSendClientAppLogEvent(string errorMessage)
	{
		// The UTC time and thread id are captured at construction, not at the moment of writing.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._errorMessage = errorMessage;
	}

	/// <summary>
	/// Event which is raised when an attempt to send an already logged trace event to the server generated an unknown error.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	/// <param name="exception">The exception.</param>
	public FailedToSendClientAppLogEvent(string errorMessage, Exception exception)
	{
		// This matches the one-argument constructor plus the exception. Keep the two aligned.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._errorMessage = errorMessage;
		this._exception = exception;
	}

	/// <summary>
	/// Gets the error message.
	/// </summary>
	public string ErrorMessage
	{
		get
		{
			return this._errorMessage;
		}
	}

	/// <summary>
	/// Gets the exception that occurred.
	/// </summary>
	public Exception Exception
	{
		get
		{
			return this._exception;
		}
	}

	/// <summary>
	/// Gets the name of the event.
	/// </summary>
	public string EventName
	{
		get
		{
			return "FailedToSendClientAppLog";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "fsca";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// Keep this code unique and stable for filtering stored logs.
			return 1718838113u;
		}
	}

	/// <summary>
	/// Gets the version of the event.
	/// </summary>
	public Version EventVersion
	{
		get
		{
			return new Version(1, 5);
		}
	}

	/// <summary>
	/// Gets the name of the category the event belongs to.
	/// </summary>
	public string Category
	{
		get
		{
			return "CSClientAppLog";
		}
	}

	/// <summary>
	/// Gets the qualified name of the event.
	/// </summary>
	public string QualifiedEventName
	{
		get
		{
			// This must equal Category + "." + EventName.
			return "CSClientAppLog.FailedToSendClientAppLog";
		}
	}

	/// <summary>
	/// Gets the severity that the event has.
	/// </summary>
	public EventTraceLevel Severity
	{
		get
		{
			return EventTraceLevel.Error;
		}
	}

	/// <summary>
	/// Gets the description of the event.
	/// </summary>
	public string Description
	{
		get
		{
			return LocalizationHelper.GetResourceString(typeof(FailedToSendClientAppLogEvent).Assembly, GetResourceName(), "CSClientAppLog.FailedToSendClientAppLog.description");
		}
	}

	/// <summary>
	/// Gets the solution of the event.
	/// </summary>
	public string Solution
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// Gets the message layout of the event.
	/// </summary>
	public string MessageLayout
	{
		get
		{
			// The layout's single placeholder receives ErrorMessage.
			return LocalizationHelper.GetResourceString(typeof(FailedToSendClientAppLogEvent).Assembly, GetResourceName(), "CSClientAppLog.FailedToSendClientAppLog.messageLayout");
		}
	}

	/// <summary>
	/// This must match the name returned by CSClientAppLogCategory.
	/// </summary>
	private string GetResourceName()
	{
		return "CSClientAppLog";
	}

	/// <summary>
	/// Gets the documentation topic that can be used to describe the event.
	/// </summary>
	/// <returns>The topic.</returns>
	public string HelpTopic
	{
		get
		{
			return "FailedToSendClientAppLog";
		}
	}

	/// <summary>
	/// Logs the event.
	/// </summary>
	public void LogThis()
	{
		// This event also passes through the shared provider, like every other event.
		AppEventProvider.Instance.Notify(this);
	}

	/// <summary>
	/// Event which is raised when an attempt to send an already logged trace event to the server generated an unknown error.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	public static void Log(string errorMessage)
	{
		new FailedToSendClientAppLogEvent(errorMessage).LogThis();
	}

	/// <summary>
	/// Event which is raised when an attempt to send an already logged trace event to the server generated an unknown error.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	/// <param name="exception">The exception.</param>
	public static void Log(string errorMessage, Exception exception)
	{
		new FailedToSendClientAppLogEvent(errorMessage, exception).LogThis();
	}

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public override string ToString()
	{
		return this.ToTraceString();
	}

	/// <summary>
	/// Gets the id of the thread on which the event occurred.
	/// </summary>
	/// <value>The id of the thread.</value>
	public int ThreadId
	{
		get
		{
			return this._threadId;
		}
	}

	/// <summary>
	/// Gets the moment when the event occurred.
	/// </summary>
	/// <value>The moment when the event occurred.</value>
	public DateTime Timestamp
	{
		get
		{
			return this._timestamp;
		}
	}

	/// <summary>
	/// The fields are readonly. The private constructor leaves them at their defaults.
	/// </summary>
	private readonly int _threadId;
	private readonly Exception _exception;
	private readonly DateTime _timestamp;
	private readonly string _errorMessage;

	#region ITraceEvent Members

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToTraceString()
	{
		// The exception is null when only a message was given.
		return TraceFormatter.Format(MessageLayout, Exception, this.ErrorMessage);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		// The short form omits the exception. ErrorMessage remains the only argument.
		return TraceFormatter.Format(MessageLayout, this.ErrorMessage);
	}
	#endregion ITraceEvent Members
}
}
