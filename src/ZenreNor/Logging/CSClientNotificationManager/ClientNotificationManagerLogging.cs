/*
 * Defines one trace category and eight sealed trace event types for the client notification
 * manager. Each event is an immutable record holding the UTC time and managed thread id captured
 * when it is built, a few string values, and an optional exception. Callers normally use a static
 * Log overload, which builds the event and passes it to the AppEventProvider singleton through
 * LogThis. Each event's description and message layout are localized strings looked up on every
 * read. ToTraceString and ToShortString pass the layout and the captured values to
 * TraceFormatter.Format, the first with the exception and the second without it.
 */
using System;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSClientNotificationManager
{
	#region Categories
	/// <summary>
	/// Names the category that every event in this file returns from its Category property. The
	/// link is by string only: Name and each event's Category literal must stay equal, or events
	/// will point at a category name that nothing declares.
	/// </summary>
	[Serializable]
	public sealed class CSClientNotificationManagerCategory : ITraceEventCategory
	{
		public string Name => "CSClientNotificationManager";

		/// <summary>
		/// Not cached, so each read repeats the lookup. The lookup uses this type's assembly, the
		/// base name from GetResourceName and a fixed key, and the result is whatever
		/// LocalizationHelper returns for that triple.
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString( typeof( CSClientNotificationManagerCategory ).Assembly, GetResourceName(), "CSClientNotificationManager.description" );

		/// <summary>
		/// Gives the resource base name as a literal of its own. It happens to equal Name, but
		/// changing one does not change the other.
		/// </summary>
		private string GetResourceName() => "CSClientNotificationManager";
	}

	#endregion

	#region Events

	/// <summary>
	/// Unlike the other seven events, this one carries an app id and a token id rather than a
	/// client id. Every field is readonly and set only in a constructor, so an instance never
	/// changes after it is created.
	/// </summary>
	[Serializable]
	public sealed class RefreshedNotificationActionProviderEvent : ITraceEvent
	{
		/// <summary>
		/// Stays null unless the three-argument constructor, or the Log overload that calls it,
		/// supplies an exception.
		/// </summary>
		private readonly Exception _exception;
		/// <summary>
		/// Set once at construction in UTC, so it records when the event object was made, not when
		/// a sink later handles it.
		/// </summary>
		private readonly DateTime _timestamp;
		/// <summary>
		/// This is the id of the thread that ran the constructor. Through the static Log helpers,
		/// that is the thread that called Log.
		/// </summary>
		private readonly int _threadId;
		private readonly string _appId;
		private readonly string _tokenId;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private RefreshedNotificationActionProviderEvent() { }

		/// <summary>
		/// The time and thread are stamped before the arguments are copied. The arguments are
		/// stored as given, with no check for null or empty values.
		/// </summary>
		public RefreshedNotificationActionProviderEvent( string appId, string tokenId )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_appId = appId;
			_tokenId = tokenId;
		}

		/// <summary>
		/// Behaves like the two-argument constructor but also keeps the exception. A null exception
		/// produces an event whose content matches one built without it.
		/// </summary>
		public RefreshedNotificationActionProviderEvent( string appId, string tokenId, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_appId = appId;
			_tokenId = tokenId;
			_exception = exception;
		}

		public string AppId => _appId;

		public string TokenId => _tokenId;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		/// <summary>
		/// The same literal is written out separately as EventName, HelpTopic and the tail of
		/// QualifiedEventName, so renaming the event means editing all three.
		/// </summary>
		public string EventName => "RefreshedNotificationActionProvider";

		/// <summary>
		/// Each of the eight events in this file uses a different four-letter tag.
		/// </summary>
		public string EventTag => "nmar";

		/// <summary>
		/// A fixed numeric code. Each of the eight events here has a different value, so a new
		/// event needs a code that none of these use.
		/// </summary>
		public uint EventCode => 1852662130u;

		/// <summary>
		/// Creates a new Version object on each read. Compare instances with Equals or the
		/// operators, not by reference.
		/// </summary>
		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		/// <summary>
		/// Built by hand as Category, a dot, and EventName. It is not computed from those
		/// properties, so it drifts if either literal is edited alone.
		/// </summary>
		public string QualifiedEventName => "CSClientNotificationManager.RefreshedNotificationActionProvider";

		/// <summary>
		/// All eight events report Basic severity, whether or not an exception was supplied.
		/// </summary>
		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( RefreshedNotificationActionProviderEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.RefreshedNotificationActionProvider.description" );

		/// <summary>
		/// No solution text is provided, so consumers receive null.
		/// </summary>
		public string Solution => null;

		/// <summary>
		/// The localized layout string that the two formatting methods below combine with AppId and
		/// TokenId.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( RefreshedNotificationActionProviderEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.RefreshedNotificationActionProvider.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "RefreshedNotificationActionProvider";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string appId, string tokenId ) => new RefreshedNotificationActionProviderEvent( appId, tokenId ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string appId, string tokenId, Exception exception ) => new RefreshedNotificationActionProviderEvent( appId, tokenId, exception ).LogThis();

		/// <summary>
		/// ToString returns the full trace text with the exception. As a result, string
		/// concatenation or interpolation of an event triggers a resource lookup and a
		/// TraceFormatter call.
		/// </summary>
		public override string ToString() => ToTraceString();

		/// <summary>
		/// Both values are read from fields set in the constructor. Reading them later does not
		/// sample the current time or thread.
		/// </summary>
		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception ahead of the values. The values follow the same order, AppId then
		/// TokenId, as in ToShortString, which drops only the exception.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, AppId, TokenId );

		public string ToShortString() => TraceFormatter.Format( MessageLayout, AppId, TokenId );

		#endregion
	}

	/// <summary>
	/// Holds a single client id and an optional exception. It has the same structure as the event
	/// above, but with one value instead of two.
	/// </summary>
	[Serializable]
	public sealed class DisableNotificationsEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		/// <summary>
		/// The only value that the formatting methods pass to TraceFormatter besides the layout and
		/// the exception.
		/// </summary>
		private readonly string _clientId;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private DisableNotificationsEvent() { }

		/// <summary>
		/// Captures the time and thread, then stores clientId unchanged. A null client id is
		/// accepted and later passed on to the formatter as is.
		/// </summary>
		public DisableNotificationsEvent( string clientId )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
		}

		/// <summary>
		/// Stores the given exception in addition to the client id. Calling Log(clientId, null)
		/// reaches this constructor and leaves Exception null.
		/// </summary>
		public DisableNotificationsEvent( string clientId, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_exception = exception;
		}

		public string ClientId => _clientId;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "DisableNotifications";

		public string EventTag => "nmdn";

		/// <summary>
		/// The fixed code for this event. It differs from every other EventCode in this file, and
		/// its tag nmdn is likewise unique here.
		/// </summary>
		public uint EventCode => 1852662894u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.DisableNotifications";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( DisableNotificationsEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.DisableNotifications.description" );

		public string Solution => null;

		/// <summary>
		/// Read from the resources on every access, the same as Description. Formatting the event
		/// twice therefore performs two lookups.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( DisableNotificationsEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.DisableNotifications.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "DisableNotifications";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId ) => new DisableNotificationsEvent( clientId ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, Exception exception ) => new DisableNotificationsEvent( clientId, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// The arguments passed are the layout, the exception (null if none was supplied), and
		/// ClientId.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId );

		/// <summary>
		/// The short form omits the exception and passes only ClientId after the layout.
		/// </summary>
		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId );

		#endregion
	}

	/// <summary>
	/// Carries a client id and an app id, in that order, plus an optional exception.
	/// </summary>
	[Serializable]
	public sealed class NotificationsEnabledEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _clientId;
		/// <summary>
		/// Second value in both formatter calls, after ClientId.
		/// </summary>
		private readonly string _appId;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private NotificationsEnabledEvent() { }

		/// <summary>
		/// Parameter order is clientId then appId, and both Log overloads keep that order. Swapping
		/// the arguments at a call site compiles silently, because both parameters are strings.
		/// </summary>
		public NotificationsEnabledEvent( string clientId, string appId )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_appId = appId;
		}

		/// <summary>
		/// Same as the two-value constructor but also keeps the exception. It is the target of the
		/// three-argument Log overload.
		/// </summary>
		public NotificationsEnabledEvent( string clientId, string appId, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_appId = appId;
			_exception = exception;
		}

		public string ClientId => _clientId;

		public string AppId => _appId;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "NotificationsEnabled";

		public string EventTag => "nmne";

		/// <summary>
		/// This event's code, distinct from the other seven values declared in this file.
		/// </summary>
		public uint EventCode => 1852665445u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.NotificationsEnabled";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( NotificationsEnabledEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.NotificationsEnabled.description" );

		public string Solution => null;

		/// <summary>
		/// Localized layout that receives ClientId then AppId. The trace form additionally passes
		/// the exception before them.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( NotificationsEnabledEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.NotificationsEnabled.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "NotificationsEnabled";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId, string appId ) => new NotificationsEnabledEvent( clientId, appId ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, string appId, Exception exception ) => new NotificationsEnabledEvent( clientId, appId, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception first, then ClientId and AppId, which is the same value order used
		/// in ToShortString.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId, AppId );

		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId, AppId );

		#endregion
	}

	/// <summary>
	/// Has the same fields, constructors and formatting as NotificationsEnabledEvent. Only the
	/// name, tag, code and resource keys differ, and those are how a consumer tells the two apart.
	/// </summary>
	[Serializable]
	public sealed class ResumeNotificationsEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _clientId;
		/// <summary>
		/// Kept alongside the client id and passed second to the formatter.
		/// </summary>
		private readonly string _appId;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private ResumeNotificationsEvent() { }

		/// <summary>
		/// Stamps the UTC time and thread id, then stores clientId and appId without validation.
		/// </summary>
		public ResumeNotificationsEvent( string clientId, string appId )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_appId = appId;
		}

		/// <summary>
		/// Also keeps the exception, which becomes the second argument of ToTraceString's Format
		/// call.
		/// </summary>
		public ResumeNotificationsEvent( string clientId, string appId, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_appId = appId;
			_exception = exception;
		}

		public string ClientId => _clientId;

		public string AppId => _appId;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "ResumeNotifications";

		public string EventTag => "nmrn";

		/// <summary>
		/// The fixed code for this event, unique among the codes in this file.
		/// </summary>
		public uint EventCode => 1852666478u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.ResumeNotifications";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( ResumeNotificationsEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotifications.description" );

		public string Solution => null;

		/// <summary>
		/// Resource key built from the qualified event name plus ".messageLayout", following the
		/// same pattern as every event here.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( ResumeNotificationsEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotifications.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "ResumeNotifications";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId, string appId ) => new ResumeNotificationsEvent( clientId, appId ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, string appId, Exception exception ) => new ResumeNotificationsEvent( clientId, appId, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception, then ClientId, then AppId.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId, AppId );

		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId, AppId );

		#endregion
	}

	/// <summary>
	/// Despite the similar name, this differs from RefreshedNotificationActionProviderEvent. It
	/// carries only a client id, not an app id and token id, and it has its own tag and code.
	/// </summary>
	[Serializable]
	public sealed class RefreshNotificationActionProviderEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		/// <summary>
		/// The only value this event records besides its timestamp, thread id and optional
		/// exception.
		/// </summary>
		private readonly string _clientId;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private RefreshNotificationActionProviderEvent() { }

		/// <summary>
		/// Captures the time and thread before storing clientId, so the timestamp reflects when the
		/// constructor ran.
		/// </summary>
		public RefreshNotificationActionProviderEvent( string clientId )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
		}

		/// <summary>
		/// Adds the exception to what the one-argument constructor stores. A null exception is
		/// stored as null.
		/// </summary>
		public RefreshNotificationActionProviderEvent( string clientId, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_exception = exception;
		}

		public string ClientId => _clientId;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "RefreshNotificationActionProvider";

		public string EventTag => "nmra";

		/// <summary>
		/// A fixed code, different from the code of the similarly named
		/// RefreshedNotificationActionProviderEvent and from the codes of the other events.
		/// </summary>
		public uint EventCode => 1852666465u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.RefreshNotificationActionProvider";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( RefreshNotificationActionProviderEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.RefreshNotificationActionProvider.description" );

		public string Solution => null;

		/// <summary>
		/// Looked up with the key for this event, not the key of the similarly named event above,
		/// so each of the two has its own layout text.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( RefreshNotificationActionProviderEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.RefreshNotificationActionProvider.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "RefreshNotificationActionProvider";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId ) => new RefreshNotificationActionProviderEvent( clientId ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, Exception exception ) => new RefreshNotificationActionProviderEvent( clientId, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception followed by ClientId. ToShortString below passes ClientId alone.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId );

		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId );

		#endregion
	}

	/// <summary>
	/// Records a client id together with a notification type, plus an optional exception.
	/// </summary>
	[Serializable]
	public sealed class ResumeNotificationSubscriptionEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _clientId;
		/// <summary>
		/// Kept as the caller's string and passed second to the formatter, after ClientId.
		/// </summary>
		private readonly string _notificationType;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private ResumeNotificationSubscriptionEvent() { }

		/// <summary>
		/// Parameter order is clientId then notificationType. Both are strings, so a swapped call
		/// still compiles and is logged as given.
		/// </summary>
		public ResumeNotificationSubscriptionEvent( string clientId, string notificationType )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
		}

		/// <summary>
		/// Also keeps the exception. The four-argument form of Log reaches this constructor.
		/// </summary>
		public ResumeNotificationSubscriptionEvent( string clientId, string notificationType, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_exception = exception;
		}

		public string ClientId => _clientId;

		public string NotificationType => _notificationType;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "ResumeNotificationSubscription";

		public string EventTag => "nmrs";

		/// <summary>
		/// This event's code, which differs from the other seven in the file.
		/// </summary>
		public uint EventCode => 1852666483u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.ResumeNotificationSubscription";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( ResumeNotificationSubscriptionEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationSubscription.description" );

		public string Solution => null;

		/// <summary>
		/// Localized layout that receives ClientId and NotificationType, in that order.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( ResumeNotificationSubscriptionEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationSubscription.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "ResumeNotificationSubscription";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId, string notificationType ) => new ResumeNotificationSubscriptionEvent( clientId, notificationType ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, string notificationType, Exception exception ) => new ResumeNotificationSubscriptionEvent( clientId, notificationType, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception, then ClientId and NotificationType.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId, NotificationType );

		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId, NotificationType );

		#endregion
	}

	/// <summary>
	/// Extends the notification-type event with a third value, a filter string. All three values
	/// are stored and formatted in a fixed order.
	/// </summary>
	[Serializable]
	public sealed class ResumeNotificationSubscriptionWithFilterEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _clientId;
		private readonly string _notificationType;
		/// <summary>
		/// The third value passed to the formatter, after ClientId and NotificationType.
		/// </summary>
		private readonly string _filter;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private ResumeNotificationSubscriptionWithFilterEvent() { }

		/// <summary>
		/// The argument order clientId, notificationType, filter is repeated in both Log overloads
		/// and in both formatting methods.
		/// </summary>
		public ResumeNotificationSubscriptionWithFilterEvent( string clientId, string notificationType, string filter )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_filter = filter;
		}

		/// <summary>
		/// Same as the three-value constructor but also keeps the exception, which only
		/// ToTraceString passes on.
		/// </summary>
		public ResumeNotificationSubscriptionWithFilterEvent( string clientId, string notificationType, string filter, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_filter = filter;
			_exception = exception;
		}

		public string ClientId => _clientId;

		public string NotificationType => _notificationType;

		public string Filter => _filter;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "ResumeNotificationSubscriptionWithFilter";

		public string EventTag => "nmrf";

		/// <summary>
		/// This event's fixed code, unique among the events declared here.
		/// </summary>
		public uint EventCode => 1852666470u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.ResumeNotificationSubscriptionWithFilter";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( ResumeNotificationSubscriptionWithFilterEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationSubscriptionWithFilter.description" );

		public string Solution => null;

		/// <summary>
		/// Localized layout expected to receive three values after the layout string itself.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( ResumeNotificationSubscriptionWithFilterEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationSubscriptionWithFilter.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "ResumeNotificationSubscriptionWithFilter";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId, string notificationType, string filter ) => new ResumeNotificationSubscriptionWithFilterEvent( clientId, notificationType, filter ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, string notificationType, string filter, Exception exception ) => new ResumeNotificationSubscriptionWithFilterEvent( clientId, notificationType, filter, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception first, then ClientId, NotificationType and Filter.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId, NotificationType, Filter );

		/// <summary>
		/// The same three values as the trace form, without the exception.
		/// </summary>
		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId, NotificationType, Filter );

		#endregion
	}

	/// <summary>
	/// Stores exactly the same three values as ResumeNotificationSubscriptionWithFilterEvent,
	/// including a field and parameter named filter. Only its name, tag, code and resource keys
	/// separate the two.
	/// </summary>
	[Serializable]
	public sealed class ResumeNotificationSubscriptionWithTokenEvent : ITraceEvent
	{
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		private readonly string _clientId;
		private readonly string _notificationType;
		/// <summary>
		/// Holds whatever string is passed as the third constructor argument, and is formatted
		/// after NotificationType.
		/// </summary>
		private readonly string _filter;

		/// <summary>
		/// Constructor is made Private to exclude empty constructor.
		/// </summary>
		private ResumeNotificationSubscriptionWithTokenEvent() { }

		/// <summary>
		/// Parameters mirror the filter event's constructor: clientId, notificationType, then
		/// filter.
		/// </summary>
		public ResumeNotificationSubscriptionWithTokenEvent( string clientId, string notificationType, string filter )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_filter = filter;
		}

		/// <summary>
		/// Keeps the exception in addition to the three values. A null exception leaves the
		/// Exception property null.
		/// </summary>
		public ResumeNotificationSubscriptionWithTokenEvent( string clientId, string notificationType, string filter, Exception exception )
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_clientId = clientId;
			_notificationType = notificationType;
			_filter = filter;
			_exception = exception;
		}

		public string ClientId => _clientId;

		public string NotificationType => _notificationType;

		public string Filter => _filter;

		/// <summary>
		/// Returns the Exception
		/// </summary>
		public Exception Exception => _exception;

		#region ITraceEvent - members

		public string EventName => "ResumeNotificationSubscriptionWithToken";

		public string EventTag => "nmrt";

		/// <summary>
		/// This event's code, the last of eight distinct codes in the file.
		/// </summary>
		public uint EventCode => 1852666484u;

		public Version EventVersion => new Version( 1, 5 );
		
		public string Category => "CSClientNotificationManager";

		public string QualifiedEventName => "CSClientNotificationManager.ResumeNotificationSubscriptionWithToken";

		public EventTraceLevel Severity => EventTraceLevel.Basic;

		public string Description => LocalizationHelper.GetResourceString( typeof( ResumeNotificationSubscriptionWithTokenEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationSubscriptionWithToken.description" );

		public string Solution => null;

		/// <summary>
		/// Read by key for this event, so its layout text can differ from the filter event's even
		/// though both receive the same values.
		/// </summary>
		public string MessageLayout => LocalizationHelper.GetResourceString( typeof( ResumeNotificationSubscriptionWithTokenEvent ).Assembly, GetResourceName(), "CSClientNotificationManager.ResumeNotificationSubscriptionWithToken.messageLayout" );

		private string GetResourceName() => "CSClientNotificationManager";

		public string HelpTopic => "ResumeNotificationSubscriptionWithToken";

		/// <summary>
		/// Logs this event using the AppEventProvider
		/// </summary>
		public void LogThis() => AppEventProvider.Instance.Notify( this );

		/// <summary>
		///  Convenient method to log the event
		/// </summary>
		public static void Log( string clientId, string notificationType, string filter ) => new ResumeNotificationSubscriptionWithTokenEvent( clientId, notificationType, filter ).LogThis();

		/// <summary>
		///  Convenient method to log the event with exception
		/// </summary>
		public static void Log( string clientId, string notificationType, string filter, Exception exception ) => new ResumeNotificationSubscriptionWithTokenEvent( clientId, notificationType, filter, exception ).LogThis();

		public override string ToString() => ToTraceString();

		public int ThreadId => _threadId;
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// Passes the exception, then ClientId, NotificationType and Filter, in the same order as
		/// the filter event's formatter call.
		/// </summary>
		public string ToTraceString() => TraceFormatter.Format( MessageLayout, Exception, ClientId, NotificationType, Filter );

		/// <summary>
		/// Short form that passes the three values without the exception.
		/// </summary>
		public string ToShortString() => TraceFormatter.Format( MessageLayout, ClientId, NotificationType, Filter );

		#endregion
	}

	#endregion
}
