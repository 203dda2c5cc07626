using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
using System;
using System.Reflection;
using System.Threading;

namespace ZenreNor.Logging.CSClientNotificationManager {
	#region FailedToSubscribeNotificationWithTokenEvent

	/// <summary>
	/// Failed to subscribe notification with token
	///
	/// Version: 1.5 Fingerprint: 1852207988
	/// </summary>
	[Serializable] public sealed class FailedToSubscribeNotificationWithTokenEvent : ITraceEvent {
		/// <summary>
		/// Stays null when the event is built without an exception. ToTraceString passes it through
		/// as null, and ToShortString never reads it.
		/// </summary>
		readonly System.Exception _exception;
		/// <summary>
		/// Taken once in the constructor, so it records when the event was created, not when
		/// LogThis ran.
		/// </summary>
		readonly DateTime _timestamp;
		/// <summary>
		/// This is the managed id of the thread that built the event. An event created on one
		/// thread and logged on another reports the first thread.
		/// </summary>
		readonly int _threadId;
		/// <summary>
		/// The three string fields are stored exactly as given. Null or empty values are kept and
		/// later handed to the formatter unchanged.
		/// </summary>
		readonly string _clientId;
		readonly string _notificationType;
		readonly string _filter;

		/// <summary>
		/// Not callable from outside the class. An instance made through it has a null exception, a
		/// default timestamp, thread id 0 and null fields.
		/// </summary>
		FailedToSubscribeNotificationWithTokenEvent() {
		}

		/// <summary>
		/// Creates new event instance. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="notificationType">
		/// </param>
		/// <param name="filter">
		/// </param>
		public FailedToSubscribeNotificationWithTokenEvent(string clientId, string notificationType, string filter) {
			// Both public constructors capture the time and thread first, so every logged instance
			// carries them, whichever overload was used.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_filter = filter;
		}

		/// <summary>
		/// Creates new event instance with an exception. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="notificationType">
		/// </param>
		/// <param name="filter">
		/// </param>
		/// <param name="exception">
		/// </param>
		public FailedToSubscribeNotificationWithTokenEvent(string clientId, string notificationType, string filter, System.Exception exception) {
			// Same steps as the constructor without an exception, plus the exception. Keep the two
			// constructors in step when adding fields.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_filter = filter;
			_exception = exception;
		}

		/// <summary>
		/// Value of event field 'ClientId'
		/// </summary>
		public string ClientId => _clientId;

		/// <summary>
		/// Value of event field 'NotificationType'
		/// </summary>
		public string NotificationType => _notificationType;

		/// <summary>
		/// Value of event field 'Filter'
		/// </summary>
		public string Filter => _filter;

		/// <summary>
		/// Exception part of this event or <c>null</c> if not applicable.
		/// </summary>
		public System.Exception Exception => _exception;

		/// <summary>
		/// Machine readable event name without spaces. This value is one of the invariant strings
		/// displayed between square brackets when Windows Event Viewer is used to see debug output messages.
		/// </summary>
		public string EventName => "FailedToSubscribeNotificationWithToken";

		/// <summary>
		/// Compact symbolic tag
		/// </summary>
		public string EventTag => "nfst";

		/// <summary>
		/// Numeric tag that identifies the event.
		/// </summary>
		public uint EventCode => 1852207988;

		/// <summary>
		/// The version number of the event since its inception. You can use this to map the descriptive
		/// fields to a certain version of the event.
		/// </summary>
		public Version EventVersion => new Version(1, 5);

		/// <summary>
		/// Event category
		/// </summary>
		public string Category => "CSClientNotificationManager";

		/// <summary>
		/// A globally unique name to identify this event type. Comprised of category name and event name separated
		/// by a dot.
		/// </summary>
		public string QualifiedEventName => "CSClientNotificationManager.FailedToSubscribeNotificationWithToken";

		/// <summary>
		/// Severity/Level of this event.
		/// </summary>
		public EventTraceLevel Severity => EventTraceLevel.Error;

		/// <summary>
		/// Short description of this event.
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString(typeof(FailedToSubscribeNotificationWithTokenEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToSubscribeNotificationWithToken.description");

		/// <summary>
		/// Detailed information on how to solve the problem or null if not known.
		/// </summary>
		public string Solution => null;

		/// <summary>
		/// Message format string of this event which could be used by other debug or trace listeners
		/// that don't know how to create a proper string representation of this event. When possible,
		/// format parameters are replaced with more descriptive names rather than just {0}, {1}, etc..
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString(typeof(FailedToSubscribeNotificationWithTokenEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToSubscribeNotificationWithToken.messageLayout");

		/// <summary>
		/// Must match the category name, because the Description and MessageLayout lookups use it
		/// as the resource name. Their keys are this name followed by the event name.
		/// </summary>
		string GetResourceName() {
			// make no reference to the generated class but refer to it by its name so the compiler keeps compiling even
			// when the class is not yet present.
			return "CSClientNotificationManager";
		}

		/// <summary>
		/// Name of the help file that accompanies this event.
		/// </summary>
		public string HelpTopic => "FailedToSubscribeNotificationWithToken";

		/// <summary>
		/// Sends this event instance to those listeners interested in it. 
		/// </summary>
		public void LogThis() {
			// Delivery goes through the shared provider instance. This method only hands the event
			// over; which listeners receive it is decided there.
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Creates new event instance and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="notificationType">
		/// </param>
		/// <param name="filter">
		/// </param>
		public static void Log(string clientId, string notificationType, string filter) {
			// The instance is built and notified in one step and is not kept, so the caller gets
			// nothing back to inspect.
			new FailedToSubscribeNotificationWithTokenEvent(clientId, notificationType, filter).LogThis();
		}

		/// <summary>
		/// Creates new event instance with an exception and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="notificationType">
		/// </param>
		/// <param name="filter">
		/// </param>
		/// <param name="exception">
		/// </param>
		public static void Log(string clientId, string notificationType, string filter, System.Exception exception) {
			// Same as the overload without an exception, except that the exception is attached
			// before notifying.
			new FailedToSubscribeNotificationWithTokenEvent(clientId, notificationType, filter, exception).LogThis();
		}

		/// <summary>
		/// Gives the full trace form, exception included. String interpolation and debugger views
		/// therefore show the same text as ToTraceString.
		/// </summary>
		public override string ToString() {
			return ToTraceString();
		}

		/// <summary>
		/// Identifier of the thread in which this event occurred.
		/// </summary>
		public int ThreadId => _threadId;

		/// <summary>
		/// Timestamp in UTC when this instance was created. The timestamp value is
		/// presented in the conventional .NET <c>DateTime</c> format that is different from
		/// the internal format of the tracing subsystem.
		/// </summary>
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Returns a string representation of this event containing all event parameters. 
		/// </summary>
		public string ToTraceString() {
			// The order of the values here must match the placeholders in the localized message
			// layout: client id, then notification type, then filter. Reordering the array swaps
			// what the message shows.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { ClientId, NotificationType, Filter });
		}

		/// <summary>
		/// Returns a string representation of the event containing only the most important
		/// event fields. The returned string may or may not include all event fields 
		/// depending on the event type and the number of fields it contains.
		/// </summary>
		public string ToShortString() {
			// Uses the same layout and the same value order as ToTraceString, but no exception is
			// passed, so exception details never appear in the short form.
			return TraceFormatter.Format(MessageLayout, new[] { ClientId, NotificationType, Filter });
		}
	}

	#endregion

	#region PollNotificationsFailedEvent

	/// <summary>
	/// Failed to poll notifications
	///
	/// Version: 1.5 Fingerprint: 1886283365
	/// </summary>
	[Serializable] public sealed class PollNotificationsFailedEvent : ITraceEvent {
		/// <summary>
		/// Stays null unless the constructor that takes an exception was used.
		/// </summary>
		readonly System.Exception _exception;
		/// <summary>
		/// Set at construction, so a delay before LogThis does not move it.
		/// </summary>
		readonly DateTime _timestamp;
		/// <summary>
		/// This is the thread that created the event, which can differ from the thread that logs
		/// it.
		/// </summary>
		readonly int _threadId;
		/// <summary>
		/// The only descriptive field of this event. It is passed to the formatter as given, even
		/// when null or empty.
		/// </summary>
		readonly string _errorMessage;

		/// <summary>
		/// Not callable from outside the class. An instance made through it carries only default
		/// values.
		/// </summary>
		PollNotificationsFailedEvent() {
		}

		/// <summary>
		/// Creates new event instance. 
		/// </summary>
		/// <param name="errorMessage">
		/// </param>
		public PollNotificationsFailedEvent(string errorMessage) {
			// Time and thread are recorded before the message, matching every other event in this
			// category.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_errorMessage = errorMessage;
		}

		/// <summary>
		/// Creates new event instance with an exception. 
		/// </summary>
		/// <param name="errorMessage">
		/// </param>
		/// <param name="exception">
		/// </param>
		public PollNotificationsFailedEvent(string errorMessage, System.Exception exception) {
			// The exception variant. It must set the same fields as the plain constructor, so the
			// two stay consistent.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_errorMessage = errorMessage;
			_exception = exception;
		}

		/// <summary>
		/// Value of event field 'ErrorMessage'
		/// </summary>
		public string ErrorMessage => _errorMessage;

		/// <summary>
		/// Exception part of this event or <c>null</c> if not applicable.
		/// </summary>
		public System.Exception Exception => _exception;

		/// <summary>
		/// Machine readable event name without spaces. This value is one of the invariant strings
		/// displayed between square brackets when Windows Event Viewer is used to see debug output messages.
		/// </summary>
		public string EventName => "PollNotificationsFailed";

		/// <summary>
		/// Compact symbolic tag
		/// </summary>
		public string EventTag => "pnfe";

		/// <summary>
		/// Numeric tag that identifies the event.
		/// </summary>
		public uint EventCode => 1886283365;

		/// <summary>
		/// The version number of the event since its inception. You can use this to map the descriptive
		/// fields to a certain version of the event.
		/// </summary>
		public Version EventVersion => new Version(1, 5);

		/// <summary>
		/// Event category
		/// </summary>
		public string Category => "CSClientNotificationManager";

		/// <summary>
		/// A globally unique name to identify this event type. Comprised of category name and event name separated
		/// by a dot.
		/// </summary>
		public string QualifiedEventName => "CSClientNotificationManager.PollNotificationsFailed";

		/// <summary>
		/// Severity/Level of this event.
		/// </summary>
		public EventTraceLevel Severity => EventTraceLevel.Error;

		/// <summary>
		/// Short description of this event.
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString(typeof(PollNotificationsFailedEvent).Assembly, GetResourceName(), "CSClientNotificationManager.PollNotificationsFailed.description");

		/// <summary>
		/// Detailed information on how to solve the problem or null if not known.
		/// </summary>
		public string Solution => null;

		/// <summary>
		/// Message format string of this event which could be used by other debug or trace listeners
		/// that don't know how to create a proper string representation of this event. When possible,
		/// format parameters are replaced with more descriptive names rather than just {0}, {1}, etc..
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString(typeof(PollNotificationsFailedEvent).Assembly, GetResourceName(), "CSClientNotificationManager.PollNotificationsFailed.messageLayout");

		/// <summary>
		/// Returns the category name, which is used as the resource name for the localized strings
		/// of this event.
		/// </summary>
		string GetResourceName() {
			// make no reference to the generated class but refer to it by its name so the compiler keeps compiling even
			// when the class is not yet present.
			return "CSClientNotificationManager";
		}

		/// <summary>
		/// Name of the help file that accompanies this event.
		/// </summary>
		public string HelpTopic => "PollNotificationsFailed";

		/// <summary>
		/// Sends this event instance to those listeners interested in it. 
		/// </summary>
		public void LogThis() {
			// Hands this instance to the shared provider. Listener selection happens there.
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Creates new event instance and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="errorMessage">
		/// </param>
		public static void Log(string errorMessage) {
			// Creates and notifies in one call. The event object is discarded afterward.
			new PollNotificationsFailedEvent(errorMessage).LogThis();
		}

		/// <summary>
		/// Creates new event instance with an exception and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="errorMessage">
		/// </param>
		/// <param name="exception">
		/// </param>
		public static void Log(string errorMessage, System.Exception exception) {
			// The exception given here becomes part of the full trace string.
			new PollNotificationsFailedEvent(errorMessage, exception).LogThis();
		}

		/// <summary>
		/// Forwards to the full trace string, which includes the exception.
		/// </summary>
		public override string ToString() {
			return ToTraceString();
		}

		/// <summary>
		/// Identifier of the thread in which this event occurred.
		/// </summary>
		public int ThreadId => _threadId;

		/// <summary>
		/// Timestamp in UTC when this instance was created. The timestamp value is
		/// presented in the conventional .NET <c>DateTime</c> format that is different from
		/// the internal format of the tracing subsystem.
		/// </summary>
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Returns a string representation of this event containing all event parameters. 
		/// </summary>
		public string ToTraceString() {
			// The message is the only value, so the layout is expected to reference a single
			// placeholder.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { ErrorMessage });
		}

		/// <summary>
		/// Returns a string representation of the event containing only the most important
		/// event fields. The returned string may or may not include all event fields 
		/// depending on the event type and the number of fields it contains.
		/// </summary>
		public string ToShortString() {
			// The short form omits the exception and keeps only the message.
			return TraceFormatter.Format(MessageLayout, new[] { ErrorMessage });
		}
	}

	#endregion

	#region ResumeNotificationsFailedEvent

	/// <summary>
	/// Failed to resume notifications
	///
	/// Version: 1.5 Fingerprint: 1919837797
	/// </summary>
	[Serializable] public sealed class ResumeNotificationsFailedEvent : ITraceEvent {
		/// <summary>
		/// Stays null when no exception is supplied.
		/// </summary>
		readonly System.Exception _exception;
		/// <summary>
		/// Creation time in UTC, captured once and never updated.
		/// </summary>
		readonly DateTime _timestamp;
		/// <summary>
		/// This is the id of the thread that built the event.
		/// </summary>
		readonly int _threadId;
		/// <summary>
		/// The single field of this event. It is stored as given, including null.
		/// </summary>
		readonly string _clientId;

		/// <summary>
		/// Not callable from outside the class. It leaves every field at its default.
		/// </summary>
		ResumeNotificationsFailedEvent() {
		}

		/// <summary>
		/// Creates new event instance. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		public ResumeNotificationsFailedEvent(string clientId) {
			// The timestamp is taken first, so it reflects when construction started.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
		}

		/// <summary>
		/// Creates new event instance with an exception. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="exception">
		/// </param>
		public ResumeNotificationsFailedEvent(string clientId, System.Exception exception) {
			// Identical to the plain constructor apart from storing the exception.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_exception = exception;
		}

		/// <summary>
		/// Value of event field 'ClientId'
		/// </summary>
		public string ClientId => _clientId;

		/// <summary>
		/// Exception part of this event or <c>null</c> if not applicable.
		/// </summary>
		public System.Exception Exception => _exception;

		/// <summary>
		/// Machine readable event name without spaces. This value is one of the invariant strings
		/// displayed between square brackets when Windows Event Viewer is used to see debug output messages.
		/// </summary>
		public string EventName => "ResumeNotificationsFailed";

		/// <summary>
		/// Compact symbolic tag
		/// </summary>
		public string EventTag => "rnfe";

		/// <summary>
		/// Numeric tag that identifies the event.
		/// </summary>
		public uint EventCode => 1919837797;

		/// <summary>
		/// The version number of the event since its inception. You can use this to map the descriptive
		/// fields to a certain version of the event.
		/// </summary>
		public Version EventVersion => new Version(1, 5);

		/// <summary>
		/// Event category
		/// </summary>
		public string Category => "CSClientNotificationManager";

		/// <summary>
		/// A globally unique name to identify this event type. Comprised of category name and event name separated
		/// by a dot.
		/// </summary>
		public string QualifiedEventName => "CSClientNotificationManager.ResumeNotificationsFailed";

		/// <summary>
		/// Severity/Level of this event.
		/// </summary>
		public EventTraceLevel Severity => EventTraceLevel.Fatal;

		/// <summary>
		/// Short description of this event.
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString(typeof(ResumeNotificationsFailedEvent).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationsFailed.description");

		/// <summary>
		/// Detailed information on how to solve the problem or null if not known.
		/// </summary>
		public string Solution => null;

		/// <summary>
		/// Message format string of this event which could be used by other debug or trace listeners
		/// that don't know how to create a proper string representation of this event. When possible,
		/// format parameters are replaced with more descriptive names rather than just {0}, {1}, etc..
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString(typeof(ResumeNotificationsFailedEvent).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationsFailed.messageLayout");

		/// <summary>
		/// Must stay equal to the category name, or the localized description and layout lookups
		/// use the wrong resource name.
		/// </summary>
		string GetResourceName() {
			// make no reference to the generated class but refer to it by its name so the compiler keeps compiling even
			// when the class is not yet present.
			return "CSClientNotificationManager";
		}

		/// <summary>
		/// Name of the help file that accompanies this event.
		/// </summary>
		public string HelpTopic => "ResumeNotificationsFailed";

		/// <summary>
		/// Sends this event instance to those listeners interested in it. 
		/// </summary>
		public void LogThis() {
			// The only path by which this event reaches listeners. Constructing it alone logs
			// nothing.
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Creates new event instance and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		public static void Log(string clientId) {
			// Convenience entry point. This event reports at Fatal severity, unlike the poll and
			// disable events, which report Error.
			new ResumeNotificationsFailedEvent(clientId).LogThis();
		}

		/// <summary>
		/// Creates new event instance with an exception and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="exception">
		/// </param>
		public static void Log(string clientId, System.Exception exception) {
			// The supplied exception is carried into the full trace output.
			new ResumeNotificationsFailedEvent(clientId, exception).LogThis();
		}

		/// <summary>
		/// Returns the full form, including any exception.
		/// </summary>
		public override string ToString() {
			return ToTraceString();
		}

		/// <summary>
		/// Identifier of the thread in which this event occurred.
		/// </summary>
		public int ThreadId => _threadId;

		/// <summary>
		/// Timestamp in UTC when this instance was created. The timestamp value is
		/// presented in the conventional .NET <c>DateTime</c> format that is different from
		/// the internal format of the tracing subsystem.
		/// </summary>
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Returns a string representation of this event containing all event parameters. 
		/// </summary>
		public string ToTraceString() {
			// The client id is the only value, so the layout is expected to use a single
			// placeholder.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { ClientId });
		}

		/// <summary>
		/// Returns a string representation of the event containing only the most important
		/// event fields. The returned string may or may not include all event fields 
		/// depending on the event type and the number of fields it contains.
		/// </summary>
		public string ToShortString() {
			// The short form drops the exception and keeps only the client id.
			return TraceFormatter.Format(MessageLayout, new[] { ClientId });
		}
	}

	#endregion

	#region PollClientNotificationsErrorEvent

	/// <summary>
	/// Poll notifications for client failed
	///
	/// Version: 1.5 Fingerprint: 1886350949
	/// </summary>
	[Serializable] public sealed class PollClientNotificationsErrorEvent : ITraceEvent {
		/// <summary>
		/// Stays null for instances built without an exception.
		/// </summary>
		readonly System.Exception _exception;
		/// <summary>
		/// Captured at creation, not when the event is logged.
		/// </summary>
		readonly DateTime _timestamp;
		/// <summary>
		/// This is the managed id of the thread that constructed the event.
		/// </summary>
		readonly int _threadId;
		/// <summary>
		/// The client id and the error message are both kept as given, with no validation.
		/// </summary>
		readonly string _clientId;
		readonly string _errorMessage;

		/// <summary>
		/// Not callable from outside the class. It yields an instance with default values only.
		/// </summary>
		PollClientNotificationsErrorEvent() {
		}

		/// <summary>
		/// Creates new event instance. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		public PollClientNotificationsErrorEvent(string clientId, string errorMessage) {
			// Same initialization order as the other events: time, thread, then data fields.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_errorMessage = errorMessage;
		}

		/// <summary>
		/// Creates new event instance with an exception. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		/// <param name="exception">
		/// </param>
		public PollClientNotificationsErrorEvent(string clientId, string errorMessage, System.Exception exception) {
			// The exception overload. It must assign every field that the plain constructor
			// assigns.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_errorMessage = errorMessage;
			_exception = exception;
		}

		/// <summary>
		/// Value of event field 'ClientId'
		/// </summary>
		public string ClientId => _clientId;

		/// <summary>
		/// Value of event field 'ErrorMessage'
		/// </summary>
		public string ErrorMessage => _errorMessage;

		/// <summary>
		/// Exception part of this event or <c>null</c> if not applicable.
		/// </summary>
		public System.Exception Exception => _exception;

		/// <summary>
		/// Machine readable event name without spaces. This value is one of the invariant strings
		/// displayed between square brackets when Windows Event Viewer is used to see debug output messages.
		/// </summary>
		public string EventName => "PollClientNotificationsError";

		/// <summary>
		/// Compact symbolic tag
		/// </summary>
		public string EventTag => "pone";

		/// <summary>
		/// Numeric tag that identifies the event.
		/// </summary>
		public uint EventCode => 1886350949;

		/// <summary>
		/// The version number of the event since its inception. You can use this to map the descriptive
		/// fields to a certain version of the event.
		/// </summary>
		public Version EventVersion => new Version(1, 5);

		/// <summary>
		/// Event category
		/// </summary>
		public string Category => "CSClientNotificationManager";

		/// <summary>
		/// A globally unique name to identify this event type. Comprised of category name and event name separated
		/// by a dot.
		/// </summary>
		public string QualifiedEventName => "CSClientNotificationManager.PollClientNotificationsError";

		/// <summary>
		/// Severity/Level of this event.
		/// </summary>
		public EventTraceLevel Severity => EventTraceLevel.Error;

		/// <summary>
		/// Short description of this event.
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString(typeof(PollClientNotificationsErrorEvent).Assembly, GetResourceName(), "CSClientNotificationManager.PollClientNotificationsError.description");

		/// <summary>
		/// Detailed information on how to solve the problem or null if not known.
		/// </summary>
		public string Solution => null;

		/// <summary>
		/// Message format string of this event which could be used by other debug or trace listeners
		/// that don't know how to create a proper string representation of this event. When possible,
		/// format parameters are replaced with more descriptive names rather than just {0}, {1}, etc..
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString(typeof(PollClientNotificationsErrorEvent).Assembly, GetResourceName(), "CSClientNotificationManager.PollClientNotificationsError.messageLayout");

		/// <summary>
		/// Shared resource name for the category. The resource keys add the qualified event name
		/// and a suffix.
		/// </summary>
		string GetResourceName() {
			// make no reference to the generated class but refer to it by its name so the compiler keeps compiling even
			// when the class is not yet present.
			return "CSClientNotificationManager";
		}

		/// <summary>
		/// Name of the help file that accompanies this event.
		/// </summary>
		public string HelpTopic => "PollClientNotificationsError";

		/// <summary>
		/// Sends this event instance to those listeners interested in it. 
		/// </summary>
		public void LogThis() {
			// Notifies through the shared provider. Nothing is kept here after the call.
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Creates new event instance and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		public static void Log(string clientId, string errorMessage) {
			// Builds and sends in one step.
			new PollClientNotificationsErrorEvent(clientId, errorMessage).LogThis();
		}

		/// <summary>
		/// Creates new event instance with an exception and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		/// <param name="exception">
		/// </param>
		public static void Log(string clientId, string errorMessage, System.Exception exception) {
			// Same as the overload above, but the exception is included in the full trace string.
			new PollClientNotificationsErrorEvent(clientId, errorMessage, exception).LogThis();
		}

		/// <summary>
		/// Full form, with the exception when one was given.
		/// </summary>
		public override string ToString() {
			return ToTraceString();
		}

		/// <summary>
		/// Identifier of the thread in which this event occurred.
		/// </summary>
		public int ThreadId => _threadId;

		/// <summary>
		/// Timestamp in UTC when this instance was created. The timestamp value is
		/// presented in the conventional .NET <c>DateTime</c> format that is different from
		/// the internal format of the tracing subsystem.
		/// </summary>
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Returns a string representation of this event containing all event parameters. 
		/// </summary>
		public string ToTraceString() {
			// Value order is client id, then error message, and it must match the placeholder
			// order in the localized layout.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { ClientId, ErrorMessage });
		}

		/// <summary>
		/// Returns a string representation of the event containing only the most important
		/// event fields. The returned string may or may not include all event fields 
		/// depending on the event type and the number of fields it contains.
		/// </summary>
		public string ToShortString() {
			// Same value order as the full form, but without the exception.
			return TraceFormatter.Format(MessageLayout, new[] { ClientId, ErrorMessage });
		}
	}

	#endregion

	#region DisableNotifcationsErrorEvent

	/// <summary>
	/// Disable notifications for client failed
	///
	/// Version: 1.5 Fingerprint: 1684959077
	/// </summary>
	[Serializable] public sealed class DisableNotifcationsErrorEvent : ITraceEvent {
		/// <summary>
		/// Stays null unless an exception is passed in.
		/// </summary>
		readonly System.Exception _exception;
		/// <summary>
		/// Creation time in UTC, which can be earlier than the moment of logging.
		/// </summary>
		readonly DateTime _timestamp;
		/// <summary>
		/// This is the id of the constructing thread, not the logging thread.
		/// </summary>
		readonly int _threadId;
		/// <summary>
		/// Both string fields are stored unchecked.
		/// </summary>
		readonly string _clientId;
		readonly string _errorMessage;

		/// <summary>
		/// Not callable from outside the class. An instance made through it holds only defaults.
		/// </summary>
		DisableNotifcationsErrorEvent() {
		}

		/// <summary>
		/// Creates new event instance. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		public DisableNotifcationsErrorEvent(string clientId, string errorMessage) {
			// Time and thread come first, as in every other event here.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_errorMessage = errorMessage;
		}

		/// <summary>
		/// Creates new event instance with an exception. 
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		/// <param name="exception">
		/// </param>
		public DisableNotifcationsErrorEvent(string clientId, string errorMessage, System.Exception exception) {
			// Keep in step with the plain constructor when fields change.
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_errorMessage = errorMessage;
			_exception = exception;
		}

		/// <summary>
		/// Value of event field 'ClientId'
		/// </summary>
		public string ClientId => _clientId;

		/// <summary>
		/// Value of event field 'ErrorMessage'
		/// </summary>
		public string ErrorMessage => _errorMessage;

		/// <summary>
		/// Exception part of this event or <c>null</c> if not applicable.
		/// </summary>
		public System.Exception Exception => _exception;

		/// <summary>
		/// Machine readable event name without spaces. This value is one of the invariant strings
		/// displayed between square brackets when Windows Event Viewer is used to see debug output messages.
		/// </summary>
		public string EventName => "DisableNotifcationsError";

		/// <summary>
		/// Compact symbolic tag
		/// </summary>
		public string EventTag => "dnoe";

		/// <summary>
		/// Numeric tag that identifies the event.
		/// </summary>
		public uint EventCode => 1684959077;

		/// <summary>
		/// The version number of the event since its inception. You can use this to map the descriptive
		/// fields to a certain version of the event.
		/// </summary>
		public Version EventVersion => new Version(1, 5);

		/// <summary>
		/// Event category
		/// </summary>
		public string Category => "CSClientNotificationManager";

		/// <summary>
		/// A globally unique name to identify this event type. Comprised of category name and event name separated
		/// by a dot.
		/// </summary>
		public string QualifiedEventName => "CSClientNotificationManager.DisableNotifcationsError";

		/// <summary>
		/// Severity/Level of this event.
		/// </summary>
		public EventTraceLevel Severity => EventTraceLevel.Error;

		/// <summary>
		/// Short description of this event.
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString(typeof(DisableNotifcationsErrorEvent).Assembly, GetResourceName(), "CSClientNotificationManager.DisableNotifcationsError.description");

		/// <summary>
		/// Detailed information on how to solve the problem or null if not known.
		/// </summary>
		public string Solution => null;

		/// <summary>
		/// Message format string of this event which could be used by other debug or trace listeners
		/// that don't know how to create a proper string representation of this event. When possible,
		/// format parameters are replaced with more descriptive names rather than just {0}, {1}, etc..
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString(typeof(DisableNotifcationsErrorEvent).Assembly, GetResourceName(), "CSClientNotificationManager.DisableNotifcationsError.messageLayout");

		/// <summary>
		/// Used with resource keys spelled like the event name below. The name, keys and help topic
		/// share that exact spelling and must stay matched, or the lookups stop finding their
		/// strings.
		/// </summary>
		string GetResourceName() {
			// make no reference to the generated class but refer to it by its name so the compiler keeps compiling even
			// when the class is not yet present.
			return "CSClientNotificationManager";
		}

		/// <summary>
		/// Name of the help file that accompanies this event.
		/// </summary>
		public string HelpTopic => "DisableNotifcationsError";

		/// <summary>
		/// Sends this event instance to those listeners interested in it. 
		/// </summary>
		public void LogThis() {
			// Delivery to listeners happens only through this call.
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Creates new event instance and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		public static void Log(string clientId, string errorMessage) {
			// Creates and notifies immediately, and keeps no reference.
			new DisableNotifcationsErrorEvent(clientId, errorMessage).LogThis();
		}

		/// <summary>
		/// Creates new event instance with an exception and sends it to the interested listeners immediately.
		/// </summary>
		/// <param name="clientId">
		/// </param>
		/// <param name="errorMessage">
		/// </param>
		/// <param name="exception">
		/// </param>
		public static void Log(string clientId, string errorMessage, System.Exception exception) {
			// Attaches the exception, which then appears in the full trace output.
			new DisableNotifcationsErrorEvent(clientId, errorMessage, exception).LogThis();
		}

		/// <summary>
		/// Gives the full trace form, including the exception.
		/// </summary>
		public override string ToString() {
			return ToTraceString();
		}

		/// <summary>
		/// Identifier of the thread in which this event occurred.
		/// </summary>
		public int ThreadId => _threadId;

		/// <summary>
		/// Timestamp in UTC when this instance was created. The timestamp value is
		/// presented in the conventional .NET <c>DateTime</c> format that is different from
		/// the internal format of the tracing subsystem.
		/// </summary>
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Returns a string representation of this event containing all event parameters. 
		/// </summary>
		public string ToTraceString() {
			// The value order, client id then error message, must match the placeholders in the
			// localized layout.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { ClientId, ErrorMessage });
		}

		/// <summary>
		/// Returns a string representation of the event containing only the most important
		/// event fields. The returned string may or may not include all event fields 
		/// depending on the event type and the number of fields it contains.
		/// </summary>
		public string ToShortString() {
			// The short form leaves out the exception.
			return TraceFormatter.Format(MessageLayout, new[] { ClientId, ErrorMessage });
		}
	}
	#endregion
}
