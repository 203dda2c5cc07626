using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientCache
{
/// <summary>
/// Event that is logged when views cannot be retrieved.
/// </summary>
[Serializable]
public sealed class ViewNotFoundEvent : ITraceEvent
{
	/// <summary>
	/// Event indicating that views were requested that could not be loaded.
	/// </summary>
	private ViewNotFoundEvent()
	{
	}

	/// <summary>
	/// Event indicating that views were requested that could not be loaded.
	/// </summary>
	public ViewNotFoundEvent(string viewUri, string classId, string mode)
	{
		// The UTC timestamp and the thread id are captured when the event is built, not when it is
		// written out.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._viewUri = viewUri;
		this._classId = classId;
		this._mode = mode;
	}

	/// <summary>
	/// Event indicating that views were requested that could not be loaded.
	/// </summary>
	public ViewNotFoundEvent(string viewUri, string classId, string mode, Exception exception)
	{
		// This mirrors the three-argument constructor and adds the exception. Any new field must
		// be set in both.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._viewUri = viewUri;
		this._classId = classId;
		this._mode = mode;
		this._exception = exception;
	}

	/// <summary>
	/// Gets the View.
	/// </summary>
	public string ViewUri
	{
		get
		{
			return this._viewUri;
		}
	}

	/// <summary>
	/// Gets the Class.
	/// </summary>
	public string ClassId
	{
		get
		{
			return this._classId;
		}
	}

	/// <summary>
	/// Gets the Mode.
	/// </summary>
	public string Mode
	{
		get
		{
			return this._mode;
		}
	}

	/// <summary>
	/// Gets the exception that occured while trying to retrieve the views.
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
			return "ViewNotFound";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "vcvf";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// Keep this code unique among events. It is not derived from the tag at run time.
			return 1986229862u;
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
			return "CSClientCache.ViewNotFound";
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
			return LocalizationHelper.GetResourceString(typeof(ViewNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.ViewNotFound.description");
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
			// The layout placeholders map in order to ViewUri, ClassId, Mode.
			return LocalizationHelper.GetResourceString(typeof(ViewNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.ViewNotFound.messageLayout");
		}
	}

	/// <summary>
	/// This must match the category's resource set, or both lookups fail.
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
			return "ViewNotFound";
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
	/// Logs that a view has been requested that the client could not provide.
	/// </summary>
	public static void Log(string viewUri, string classId, string mode)
	{
		new ViewNotFoundEvent(viewUri, classId, mode).LogThis();
	}

	/// <summary>
	/// Logs that a view has been requested that the client could not provide and no fall-back view was available.
	/// </summary>
	public static void Log(string viewUri, string classId, string mode, Exception exception)
	{
		new ViewNotFoundEvent(viewUri, classId, mode, exception).LogThis();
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
	/// The fields are readonly. With the private constructor they remain null, 0 and MinValue.
	/// </summary>
	private readonly int _threadId;
	private readonly Exception _exception;
	private readonly DateTime _timestamp;
	private readonly string _viewUri;
	private readonly string _classId;
	private readonly string _mode;

	#region ITraceEvent Members

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToTraceString()
	{
		// The exception may be null here. The remaining arguments must follow the layout's
		// placeholder order.
		return TraceFormatter.Format(MessageLayout, Exception, this.ViewUri, this.ClassId, this.Mode);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		// The short form drops the exception but keeps the same placeholder order.
		return TraceFormatter.Format(MessageLayout, this.ViewUri, this.ClassId, this.Mode);
	}
	#endregion ITraceEvent Members
}
}
