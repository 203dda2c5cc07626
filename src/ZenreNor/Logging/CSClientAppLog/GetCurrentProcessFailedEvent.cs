using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientAppLog
{
/// <summary>
/// Event that is raised when the current process cannot be retrieved.
/// </summary>
[Serializable]
public sealed class GetCurrentProcessFailedEvent : ITraceEvent
{
	/// <summary>
	/// Event which is raised when the current process cannot be retrieved.
	/// </summary>
	private GetCurrentProcessFailedEvent()
	{
	}

	/// <summary>
	/// Event which is raised when the current process cannot be retrieved.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	public GetCurrentProcessFailedEvent(string errorMessage)
	{
		// The UTC time and thread id are captured at construction, not when the event is logged.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._errorMessage = errorMessage;
	}

	/// <summary>
	/// Event which is raised when the current process cannot be retrieved.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	/// <param name="exception">The exception.</param>
	public GetCurrentProcessFailedEvent(string errorMessage, Exception exception)
	{
		// This mirrors the one-argument constructor and adds the exception.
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
			return "GetCurrentProcessFailed";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "gcpf";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// This code must stay unique among events and stable over time.
			return 1734570086u;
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
			return "CSClientAppLog.GetCurrentProcessFailed";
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
			return LocalizationHelper.GetResourceString(typeof(GetCurrentProcessFailedEvent).Assembly, GetResourceName(), "CSClientAppLog.GetCurrentProcessFailed.description");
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
			return LocalizationHelper.GetResourceString(typeof(GetCurrentProcessFailedEvent).Assembly, GetResourceName(), "CSClientAppLog.GetCurrentProcessFailed.messageLayout");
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
			return "GetCurrentProcessFailed";
		}
	}

	/// <summary>
	/// Logs the event.
	/// </summary>
	public void LogThis()
	{
		AppEventProvider.Instance.Notify(this);
	}

	/// <summary>
	/// Event which is raised when the current process cannot be retrieved.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	public static void Log(string errorMessage)
	{
		new GetCurrentProcessFailedEvent(errorMessage).LogThis();
	}

	/// <summary>
	/// Event which is raised when the current process cannot be retrieved.
	/// </summary>
	/// <param name="errorMessage">The error message.</param>
	/// <param name="exception">The exception.</param>
	public static void Log(string errorMessage, Exception exception)
	{
		new GetCurrentProcessFailedEvent(errorMessage, exception).LogThis();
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
		// The exception may be null. ErrorMessage is the only layout argument.
		return TraceFormatter.Format(MessageLayout, Exception, this.ErrorMessage);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		// The short form omits the exception and passes ErrorMessage alone.
		return TraceFormatter.Format(MessageLayout, this.ErrorMessage);
	}
	#endregion ITraceEvent Members
}
}
