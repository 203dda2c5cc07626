using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientCache
{
/// <summary>
/// Event that is logged when a xsl cannot be retrieved.
/// </summary>
[Serializable]
public sealed class XslNotFoundEvent : ITraceEvent
{
	/// <summary>
	/// Event indicating that a xsl was requested that the client could not provide.
	/// </summary>
	private XslNotFoundEvent()
	{
	}

	/// <summary>
	/// Event indicating that a xsl was requested that the client could not provide.
	/// </summary>
	public XslNotFoundEvent(string name)
	{
		// The timestamp is UTC and taken at construction, so it marks the failure rather than the
		// write.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._name = name;
	}

	/// <summary>
	/// Event indicating that a xsl was requested that the client could not provide.
	/// </summary>
	public XslNotFoundEvent(string name, Exception exception)
	{
		// This matches the one-argument constructor plus the exception. Keep the two constructors
		// aligned.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._name = name;
		this._exception = exception;
	}

	/// <summary>
	/// Gets the requested xsl.
	/// </summary>
	public string Name
	{
		get
		{
			return this._name;
		}
	}

	/// <summary>
	/// Gets the exception that occurred while trying to retrieve the requested xsl.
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
			return "XslNotFound";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "vcxf";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// Keep this code unique and unchanged, since stored logs may be keyed on it.
			return 1986230374u;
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
			return "CSClientCache.XslNotFound";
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
			return LocalizationHelper.GetResourceString(typeof(XslNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.XslNotFound.description");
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
			// The layout's single placeholder receives Name.
			return LocalizationHelper.GetResourceString(typeof(XslNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.XslNotFound.messageLayout");
		}
	}

	/// <summary>
	/// This must name the same resource set that the category uses.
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
			return "XslNotFound";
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
	/// Logs that a xsl has been requested that the client could not provide.
	/// </summary>
	public static void Log(string name)
	{
		new XslNotFoundEvent(name).LogThis();
	}

	/// <summary>
	/// Logs that a xsl has been requested that the client could not provide and no fall-back xsl was available.
	/// </summary>
	/// <param name="exception">The exception that occurred while trying to retrieve the requested xsl.</param>
	public static void Log(string name, Exception exception)
	{
		new XslNotFoundEvent(name, exception).LogThis();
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
	private readonly string _name;

	#region ITraceEvent Members

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToTraceString()
	{
		// The exception is null when the one-argument constructor was used.
		return TraceFormatter.Format(MessageLayout, Exception, this.Name);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		return TraceFormatter.Format(MessageLayout, this.Name);
	}
	#endregion ITraceEvent Members
}
}
