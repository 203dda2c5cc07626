using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientCache
{
/// <summary>
/// Event that is logged when a resource dictionary cannot be retrieved.
/// </summary>
[Serializable]
public sealed class ResourceDictionaryKeyNotFoundEvent : ITraceEvent
{
	/// <summary>
	/// Event indicating that a dictionary was requested that the client could not provide.
	/// </summary>
	private ResourceDictionaryKeyNotFoundEvent()
	{
	}

	/// <summary>
	/// Event indicating that a dictionary was requested that the client could not provide.
	/// </summary>
	/// <param name="dictionary">The requested dictionary.</param>
	/// <param name="key">The requested key.</param>
	public ResourceDictionaryKeyNotFoundEvent(string dictionary, string key)
	{
		// The time is taken in UTC when the event is built, not when it is logged, so a delayed
		// LogThis still records when the failure happened.
		this._timestamp = DateTime.UtcNow;
		// This records the thread that builds the event. It can differ from the thread that later
		// writes it out.
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._dictionary = dictionary;
		this._key = key;
	}

	/// <summary>
	/// Event indicating that a dictionary was requested that the client could not provide.
	/// </summary>
	/// <param name="dictionary">The requested dictionary.</param>
	/// <param name="key">The requested key.</param>
	/// <param name="exception">The exception that occurred while trying to retrieve the requested dictionary.</param>
	public ResourceDictionaryKeyNotFoundEvent(string dictionary, string key, Exception exception)
	{
		// This sets the same fields as the two-argument constructor and adds the exception. Keep
		// the two in step when adding fields.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._dictionary = dictionary;
		this._key = key;
		this._exception = exception;
	}

	/// <summary>
	/// Gets the requested dictionary.
	/// </summary>
	public string Dictionary
	{
		get
		{
			return this._dictionary;
		}
	}

	/// <summary>
	/// Gets the requested key.
	/// </summary>
	public string Key
	{
		get
		{
			return this._key;
		}
	}

	/// <summary>
	/// Gets the exception that occurred while trying to retrieve the requested dictionary.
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
			return "ResourceDictionaryKeyNotFound";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "rdkn";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// This code has to stay unique and stable across events, because log readers may
			// filter on it instead of on the name.
			return 1919183726u;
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
			// This must equal Category + "." + EventName. Change all three together.
			return "CSClientCache.ResourceDictionaryKeyNotFound";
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
			// The resource is looked up on every read, so the text follows the current culture at
			// the moment it is read.
			return LocalizationHelper.GetResourceString(typeof(ResourceDictionaryKeyNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.ResourceDictionaryKeyNotFound.description");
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
			// The placeholders in this layout are filled in the order Dictionary, Key. Reordering
			// the Format arguments breaks localized messages.
			return LocalizationHelper.GetResourceString(typeof(ResourceDictionaryKeyNotFoundEvent).Assembly, GetResourceName(), "CSClientCache.ResourceDictionaryKeyNotFound.messageLayout");
		}
	}

	/// <summary>
	/// This must name the category's resource set. A mismatch makes both resource lookups miss.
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
			return "ResourceDictionaryKeyNotFound";
		}
	}

	/// <summary>
	/// Logs the event.
	/// </summary>
	public void LogThis()
	{
		// This hands the event to the shared provider. The static Log overloads are only shortcuts
		// for construct-then-notify.
		AppEventProvider.Instance.Notify(this);
	}

	/// <summary>
	/// Logs that a dictionary has been requested that the client could not provide.
	/// </summary>
	/// <param name="dictionary">The requested dictionary.</param>
	/// <param name="key">The requested key.</param>
	public static void Log(string dictionary, string key)
	{
		new ResourceDictionaryKeyNotFoundEvent(dictionary, key).LogThis();
	}

	/// <summary>
	/// Logs that a dictionary has been requested that the client could not provide and no fall-back dictionary was available.
	/// </summary>
	/// <param name="dictionary">The requested dictionary.</param>
	/// <param name="key">The requested key.</param>
	/// <param name="exception">The exception that occurred while trying to retrieve the requested dictionary.</param>
	public static void Log(string dictionary, string key, Exception exception)
	{
		new ResourceDictionaryKeyNotFoundEvent(dictionary, key, exception).LogThis();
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
	/// All fields are readonly and set only in the constructors. The private constructor leaves
	/// them at their defaults (null, 0, MinValue).
	/// </summary>
	private readonly int _threadId;
	/// <summary>
	/// This is null when the event was built without an exception.
	/// </summary>
	private readonly Exception _exception;
	private readonly DateTime _timestamp;
	private readonly string _dictionary;
	private readonly string _key;

	#region ITraceEvent Members

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToTraceString()
	{
		// The full form passes the exception ahead of the layout arguments. It is null for the
		// shorter constructor.
		return TraceFormatter.Format(MessageLayout, Exception, this.Dictionary, this.Key);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		// The short form omits the exception but keeps the same argument order, so one layout
		// serves both forms.
		return TraceFormatter.Format(MessageLayout, this.Dictionary, this.Key);
	}
	#endregion ITraceEvent Members
}
}
