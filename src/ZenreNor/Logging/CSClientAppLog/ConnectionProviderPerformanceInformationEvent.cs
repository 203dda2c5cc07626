using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientAppLog
{
/// <summary>
/// Event that is raised to log performance information about the last communication with the server.
/// </summary>
[Serializable]
public sealed class ConnectionProviderPerformanceInformationEvent : ITraceEvent
{
	/// <summary>
	/// Event which is raised to log performance information about the last communication with the server.
	/// </summary>
	private ConnectionProviderPerformanceInformationEvent()
	{
	}

	/// <summary>
	/// Event which is raised to log performance information about the last communication with the server.
	/// </summary>
	/// <param name="actionName">Name of the action to whom these measurements belong.</param>
	/// <param name="requestGenerationTime">Time required by the client to generate the request.</param>
	/// <param name="requestDataSize">Amount of data in the request send to the server.</param>
	/// <param name="responseHandlingTime">Time required by the client to handle the response.</param>
	/// <param name="responseDataSize">Amount of data in the response received by the client.</param>
	/// <param name="requestTime">Time spent by the client between raising OnBeforeWebRequest and raising OnAfterWebRequest (during which sending and receiving is done).</param>
	/// <param name="responseTime">Time spent by the server to handle the request and generate the response.</param>
	public ConnectionProviderPerformanceInformationEvent(string actionName, string requestGenerationTime, string requestDataSize, string responseHandlingTime, string responseDataSize, string requestTime, string responseTime)
	{
		// Every measurement arrives as an already formatted string, so units and number format are
		// fixed by the caller. Nothing here parses or checks them.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._actionName = actionName;
		// The seven values are stored in constructor order, and the layout relies on that same
		// order.
		this._requestGenerationTime = requestGenerationTime;
		this._requestDataSize = requestDataSize;
		this._responseHandlingTime = responseHandlingTime;
		this._responseDataSize = responseDataSize;
		this._requestTime = requestTime;
		this._responseTime = responseTime;
	}

	/// <summary>
	/// Event which is raised to log performance information about the last communication with the server.
	/// </summary>
	/// <param name="actionName">Name of the action to whom these measurements belong.</param>
	/// <param name="requestGenerationTime">Time required by the client to generate the request.</param>
	/// <param name="requestDataSize">Amount of data in the request send to the server.</param>
	/// <param name="responseHandlingTime">Time required by the client to handle the response.</param>
	/// <param name="responseDataSize">Amount of data in the response received by the client.</param>
	/// <param name="requestTime">Time spent by the client between raising OnBeforeWebRequest and raising OnAfterWebRequest (during which sending and receiving is done).</param>
	/// <param name="responseTime">Time spent by the server to handle the request and generate the response.</param>
	/// <param name="exception">The exception.</param>
	public ConnectionProviderPerformanceInformationEvent(string actionName, string requestGenerationTime, string requestDataSize, string responseHandlingTime, string responseDataSize, string requestTime, string responseTime, Exception exception)
	{
		// This mirrors the seven-argument constructor and adds the exception. A new measurement
		// must be added to both constructors, both Log overloads and both Format calls.
		this._timestamp = DateTime.UtcNow;
		this._threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		this._actionName = actionName;
		this._requestGenerationTime = requestGenerationTime;
		this._requestDataSize = requestDataSize;
		this._responseHandlingTime = responseHandlingTime;
		this._responseDataSize = responseDataSize;
		this._requestTime = requestTime;
		this._responseTime = responseTime;
		this._exception = exception;
	}

	/// <summary>
	/// Gets the name of the action to whom these measurements belong.
	/// </summary>
	public string ActionName
	{
		get
		{
			return this._actionName;
		}
	}

	/// <summary>
	/// Gets the time required by the client to generate the request.
	/// </summary>
	public string RequestGenerationTime
	{
		get
		{
			return this._requestGenerationTime;
		}
	}

	/// <summary>
	/// Gets the amount of data in the request send to the server.
	/// </summary>
	public string RequestDataSize
	{
		get
		{
			return this._requestDataSize;
		}
	}

	/// <summary>
	/// Gets the time required by the client to handle the response.
	/// </summary>
	public string ResponseHandlingTime
	{
		get
		{
			return this._responseHandlingTime;
		}
	}

	/// <summary>
	/// Gets the amount of data in the response received by the client.
	/// </summary>
	public string ResponseDataSize
	{
		get
		{
			return this._responseDataSize;
		}
	}

	/// <summary>
	/// Gets the time spent by the client between raising OnBeforeWebRequest and raising OnAfterWebRequest (during which sending and receiving is done).
	/// </summary>
	public string RequestTime
	{
		get
		{
			return this._requestTime;
		}
	}

	/// <summary>
	/// Gets the time spent by the server to handle the request and generate the response.
	/// </summary>
	public string ResponseTime
	{
		get
		{
			return this._responseTime;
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
			return "ConnectionProviderPerformanceInformation";
		}
	}

	/// <summary>
	/// Gets the tag used for the event.
	/// </summary>
	public string EventTag
	{
		get
		{
			return "cppi";
		}
	}

	/// <summary>
	/// Gets the code of the event.
	/// </summary>
	public uint EventCode
	{
		get
		{
			// Keep this code unique among events and unchanged once logs exist.
			return 1668313193u;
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
			return "CSClientAppLog.ConnectionProviderPerformanceInformation";
		}
	}

	/// <summary>
	/// Gets the severity that the event has.
	/// </summary>
	public EventTraceLevel Severity
	{
		get
		{
			// This is the only event shown at Information level rather than Error. A sink that
			// filters by severity may drop it while still keeping the failure events.
			return EventTraceLevel.Information;
		}
	}

	/// <summary>
	/// Gets the description of the event.
	/// </summary>
	public string Description
	{
		get
		{
			return LocalizationHelper.GetResourceString(typeof(ConnectionProviderPerformanceInformationEvent).Assembly, GetResourceName(), "CSClientAppLog.ConnectionProviderPerformanceInformation.description");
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
			// The layout placeholders map in order to ActionName, RequestGenerationTime,
			// RequestDataSize, ResponseHandlingTime, ResponseDataSize, RequestTime and
			// ResponseTime.
			return LocalizationHelper.GetResourceString(typeof(ConnectionProviderPerformanceInformationEvent).Assembly, GetResourceName(), "CSClientAppLog.ConnectionProviderPerformanceInformation.messageLayout");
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
			return "ConnectionProviderPerformanceInformation";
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
	/// Event which is raised to log performance information about the last communication with the server.
	/// </summary>
	/// <param name="actionName">Name of the action to whom these measurements belong.</param>
	/// <param name="requestGenerationTime">Time required by the client to generate the request.</param>
	/// <param name="requestDataSize">Amount of data in the request send to the server.</param>
	/// <param name="responseHandlingTime">Time required by the client to handle the response.</param>
	/// <param name="responseDataSize">Amount of data in the response received by the client.</param>
	/// <param name="requestTime">Time spent by the client between raising OnBeforeWebRequest and raising OnAfterWebRequest (during which sending and receiving is done).</param>
	/// <param name="responseTime">Time spent by the server to handle the request and generate the response.</param>
	public static void Log(string actionName, string requestGenerationTime, string requestDataSize, string responseHandlingTime, string responseDataSize, string requestTime, string responseTime)
	{
		// The arguments are positional strings of the same type, so swapping two of them still
		// compiles but mislabels the measurements in the log.
		new ConnectionProviderPerformanceInformationEvent(actionName, requestGenerationTime, requestDataSize, responseHandlingTime, responseDataSize, requestTime, responseTime).LogThis();
	}

	/// <summary>
	/// Event which is raised to log performance information about the last communication with the server.
	/// </summary>
	/// <param name="actionName">Name of the action to whom these measurements belong.</param>
	/// <param name="requestGenerationTime">Time required by the client to generate the request.</param>
	/// <param name="requestDataSize">Amount of data in the request send to the server.</param>
	/// <param name="responseHandlingTime">Time required by the client to handle the response.</param>
	/// <param name="responseDataSize">Amount of data in the response received by the client.</param>
	/// <param name="requestTime">Time spent by the client between raising OnBeforeWebRequest and raising OnAfterWebRequest (during which sending and receiving is done).</param>
	/// <param name="responseTime">Time spent by the server to handle the request and generate the response.</param>
	/// <param name="exception">The exception.</param>
	public static void Log(string actionName, string requestGenerationTime, string requestDataSize, string responseHandlingTime, string responseDataSize, string requestTime, string responseTime, Exception exception)
	{
		// This has the same positional order as the overload above, with the exception last.
		new ConnectionProviderPerformanceInformationEvent(actionName, requestGenerationTime, requestDataSize, responseHandlingTime, responseDataSize, requestTime, responseTime, exception).LogThis();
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
	/// The fields are readonly. With the private constructor every measurement stays null.
	/// </summary>
	private readonly int _threadId;
	private readonly Exception _exception;
	private readonly DateTime _timestamp;
	private readonly string _actionName;
	private readonly string _requestGenerationTime;
	private readonly string _requestDataSize;
	private readonly string _responseHandlingTime;
	private readonly string _responseDataSize;
	private readonly string _requestTime;
	private readonly string _responseTime;

	#region ITraceEvent Members

	/// <summary>
	/// Gets the string representation of the event.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToTraceString()
	{
		// The exception goes before the seven measurements. Their order must match the layout
		// placeholders.
		return TraceFormatter.Format(MessageLayout, Exception, this.ActionName, this.RequestGenerationTime, this.RequestDataSize, this.ResponseHandlingTime, this.ResponseDataSize, this.RequestTime, this.ResponseTime);
	}

	/// <summary>
	/// Get a short string representation.
	/// </summary>
	/// <returns>The string representation.</returns>
	public string ToShortString()
	{
		// This uses the same order as ToTraceString, without the exception.
		return TraceFormatter.Format(MessageLayout, this.ActionName, this.RequestGenerationTime, this.RequestDataSize, this.ResponseHandlingTime, this.ResponseDataSize, this.RequestTime, this.ResponseTime);
	}
	#endregion ITraceEvent Members
}
}
