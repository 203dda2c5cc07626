using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientCache
{
/// <summary>
/// Event that is logged when a fragment cannot be retrieved.
/// </summary>
[Serializable]
public sealed class StaticContentWithMarkupNotFoundEvent : ITraceEvent
{
	/// <summary>
	/// Event indicating that a fragment was requested that the client could not provide.
	/// </summary>
	private StaticContentWithMarkupNotFoundEvent()
	{
	}

	/// <summary>
	/// Event indicating that a fragment was requested that the client could not provide.
	/// </summary>
	public StaticContentWithMarkupNotFoundEvent(string viewUri)
	{
		// The UTC time and thread id are captured at construction rather than at logging.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._viewUri = viewUri;
	}

	/// <summary>
	/// Event indicating that a fragment was requested that the client could not provide.
	/// </summary>
	public StaticContentWithMarkupNotFoundEvent(string viewUri, Exception exception)
	{
		// This mirrors the one-argument constructor and adds the exception.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._viewUri = viewUri;
		this._exception = exception;
	}

	/// <summary>
	/// Gets the fragment.
	/// </summary>
	public string ViewUri
	{
		get
		{
			return this._viewUri;
		}
	}

	/// <summary>
	/// Gets the exception that occurred while trying to retrieve the requested fragment.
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
			return "StaticContentWithMarkupNotFound";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "nfsm";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// This code must differ from that of StaticContentNotFoundEvent even though the two
			// events are alike.
			return 1852207981u;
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
			return "CSClientCache";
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
			return "CSClientCache.StaticContentWithMarkupNotFound";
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
			return LocalizationHelper.GetResourceString(typeof(StaticContentWithMarkupNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.StaticContentWithMarkupNotFound.description");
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
			// The single placeholder in the layout receives ViewUri.
			return LocalizationHelper.GetResourceString(typeof(StaticContentWithMarkupNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.StaticContentWithMarkupNotFound.messageLayout");
		}
	}

	/// <summary>
	/// This must match the category's resource set.
	/// </summary>
	private string GetResourceName()
	{
		return "CSClientCache";
	}

	/// <summary>
	/// Gets the documentation topic that can be used to describe the event.
	/// </summary>
	/// <returns>The topic.</returns>
	public string HelpTopic
	{
		get
		{
			return "StaticContentWithMarkupNotFound";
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
	/// Logs that a fragment has been requested that the client could not provide.
	/// </summary>
	public static void Log(string viewUri)
	{
		new StaticContentWithMarkupNotFoundEvent(viewUri).LogThis();
	}

	/// <summary>
	/// Logs that a fragment has been requested that the client could not provide and no fall-back fragment was available.
	/// </summary>
	public static void Log(string viewUri, Exception exception)
	{
		new StaticContentWithMarkupNotFoundEvent(viewUri, exception).LogThis();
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
	private readonly string _viewUri;

	#region ITraceEvent Members

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToTraceString()
	{
		// The exception may be null. ViewUri is the only layout argument.
		return TraceFormatter.Format(MessageLayout, Exception, this.ViewUri);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		return TraceFormatter.Format(MessageLayout, this.ViewUri);
	}
	#endregion ITraceEvent Members
}
}
