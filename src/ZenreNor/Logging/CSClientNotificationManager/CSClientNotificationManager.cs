/*
 * Defines eight sealed, serializable trace events, each implementing ITraceEvent, for client
 * notification subscriptions. The three subscribe events are logged at Information level. The
 * events for failing to subscribe or to resume a subscription are logged at Error level, and some
 * event kinds carry a third filter string. A caller normally uses a static Log overload, which
 * builds an instance and hands it through LogThis to AppEventProvider.Instance.Notify; the
 * constructor records the UTC time and the managed thread id. Display text is never stored:
 * Description and MessageLayout are looked up in the type's assembly resources on each read, and
 * the format methods pass that layout with the stored values to TraceFormatter.
 */
using System;
using System.Collections.Concurrent;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared;

namespace ZenreNor.Logging.CSClientNotificationManager
{
    /// <summary>
    /// Error-level event for a failed resume of a client's notification subscription, carrying the
    /// client id, the notification type and an optional exception; every field is readonly, so an
    /// instance cannot change after construction.
    /// </summary>
    [Serializable]
    public sealed class FailedToResumeNotificationSubscriptionEvent : ITraceEvent
    {
        /// <summary>
        /// Stays null when the two-argument constructor is used; ToTraceString then passes null as
        /// the exception argument to TraceFormatter.Format.
        /// </summary>
        private readonly Exception _exception;
        /// <summary>
        /// Set once with DateTime.UtcNow in the constructor, so it marks when the event object was
        /// created, in UTC, not when the provider later handles it.
        /// </summary>
        private readonly DateTime _timestamp;
        /// <summary>
        /// Id of the thread that ran the constructor; through the static Log helpers this is the
        /// caller's own thread, because construction and notification happen in one call.
        /// </summary>
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// Private and empty, so every field keeps its default value: null strings and exception,
        /// thread id 0 and default(DateTime). Only code inside the class or reflection can call it.
        /// </summary>
        private FailedToResumeNotificationSubscriptionEvent() {}
        /// <summary>
        /// Neither argument is checked; null or empty strings are stored as given and later passed
        /// unchanged into the format arrays.
        /// </summary>
        public FailedToResumeNotificationSubscriptionEvent(String clientId, String notificationType)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
        }

        /// <summary>
        /// Same as the two-argument constructor, but it also keeps the exception, which
        /// ToTraceString includes and ToShortString leaves out.
        /// </summary>
        public FailedToResumeNotificationSubscriptionEvent(String clientId, String notificationType, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        /// <summary>
        /// The identifying properties from here on return constants; QualifiedEventName is always
        /// Category, a dot, then EventName, so all three must be kept in step when one changes.
        /// </summary>
        public string EventName
        {
            get { return "FailedToResumeNotificationSubscription"; }
        }

        public String EventTag
        {
            get { return "nfrs"; }
        }

        /// <summary>
        /// Constant code, distinct from the codes of the other seven events declared alongside this
        /// one.
        /// </summary>
        public UInt32 EventCode
        {
            get { return 1852207731; }
        }

        /// <summary>
        /// A new Version(1, 5) is allocated on each read, so two reads compare equal by value but
        /// are not the same object.
        /// </summary>
        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.FailedToResumeNotificationSubscription"; }
        }

        public EventTraceLevel Severity
        {
            get { return EventTraceLevel.Error; }
        }

        /// <summary>
        /// Not cached: each read calls LocalizationHelper with this type's assembly, the resource
        /// name from GetResourceName, and the key QualifiedEventName followed by ".description".
        /// </summary>
        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToResumeNotificationSubscriptionEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToResumeNotificationSubscription.description"); }
        }

        /// <summary>
        /// Always null; this event supplies no solution text.
        /// </summary>
        public String Solution
        {
            get { return null; }
        }

        /// <summary>
        /// Found in the same way as Description but with the ".messageLayout" key; both format
        /// methods read this property, so every formatting call repeats the resource lookup.
        /// </summary>
        public String MessageLayout
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToResumeNotificationSubscriptionEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToResumeNotificationSubscription.messageLayout"); }
        }

        /// <summary>
        /// Same string as Category; every event here reads its text from this one resource set.
        /// </summary>
        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "FailedToResumeNotificationSubscription"; }
        }

        /// <summary>
        /// Passes this instance to the shared AppEventProvider singleton; what happens to the event
        /// afterwards depends on that provider.
        /// </summary>
        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// One-step entry point that builds the event on the calling thread and notifies at once,
        /// so Timestamp and ThreadId describe this call.
        /// </summary>
        public static void Log(String clientId, String notificationType)
        {
            new FailedToResumeNotificationSubscriptionEvent(clientId, notificationType).LogThis();
        }

        public static void Log(String clientId, String notificationType, Exception exception)
        {
            new FailedToResumeNotificationSubscriptionEvent(clientId, notificationType, exception).LogThis();
        }

        /// <summary>
        /// Returns the long form, so printing the object includes the exception whenever one was
        /// supplied.
        /// </summary>
        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        /// <summary>
        /// Supplies the layout, the exception (possibly null) and the values in the fixed order
        /// ClientId, NotificationType; each value's array position is the slot it fills, so
        /// reordering the array swaps them in the output.
        /// </summary>
        public String ToTraceString()
        {
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType});
        }

        /// <summary>
        /// Calls the Format overload that takes no exception, so only the layout filled with the
        /// same two values in the same order is returned.
        /// </summary>
        public String ToShortString()
        {
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType});
        }
    }

    /// <summary>
    /// Error-level resume-failure event that adds a filter string as a third value; it is built,
    /// notified and formatted just like the two-value resume-failure event.
    /// </summary>
    [Serializable]
    public sealed class FailedToResumeNotificationSubscriptionWithFilterEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// The extra value of the WithFilter kind; it fills the third formatting slot after the
        /// client id and notification type.
        /// </summary>
        private readonly String _filter;
        /// <summary>
        /// Leaves _filter null along with every other field.
        /// </summary>
        private FailedToResumeNotificationSubscriptionWithFilterEvent() {}
        /// <summary>
        /// Stores all three strings without checks; _exception stays null, so ToTraceString and
        /// ToShortString differ only in whether a null exception is passed.
        /// </summary>
        public FailedToResumeNotificationSubscriptionWithFilterEvent(String clientId, String notificationType, String filter)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
        }

        /// <summary>
        /// Four-argument form that keeps the exception next to the filter for the long trace text.
        /// </summary>
        public FailedToResumeNotificationSubscriptionWithFilterEvent(String clientId, String notificationType, String filter, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public String Filter
        {
            get { return _filter; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "FailedToResumeNotificationSubscriptionWithFilter"; }
        }

        public String EventTag
        {
            get { return "nfrf"; }
        }

        /// <summary>
        /// Fixed code, distinct from the plain resume-failure event's code and from every other
        /// event here.
        /// </summary>
        public UInt32 EventCode
        {
            get { return 1852207718; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            // This string is also the prefix of the two resource keys below, which repeat it
            // literally, so renaming the event means editing all three.
            get { return "CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithFilter"; }
        }

        public EventTraceLevel Severity
        {
            get { return EventTraceLevel.Error; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToResumeNotificationSubscriptionWithFilterEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithFilter.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToResumeNotificationSubscriptionWithFilterEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithFilter.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "FailedToResumeNotificationSubscriptionWithFilter"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// Static shortcut that creates and notifies in one call; the filter goes third, matching
        /// the constructor's parameter order.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter)
        {
            new FailedToResumeNotificationSubscriptionWithFilterEvent(clientId, notificationType, filter).LogThis();
        }

        /// <summary>
        /// Same as the three-argument Log, but the exception travels with the event and appears
        /// only in ToTraceString output.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter, Exception exception)
        {
            new FailedToResumeNotificationSubscriptionWithFilterEvent(clientId, notificationType, filter, exception).LogThis();
        }

        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        /// <summary>
        /// Three values in the order ClientId, NotificationType, Filter, together with the
        /// exception, which may be null.
        /// </summary>
        public String ToTraceString()
        {
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType, Filter});
        }

        public String ToShortString()
        {
            // The same three values in the same order, formatted without the exception.
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType, Filter});
        }
    }

    /// <summary>
    /// Error-level resume-failure event for the WithToken case; its fields, constructors and
    /// properties match the WithFilter variant exactly, down to the third value being named filter
    /// and exposed as Filter.
    /// </summary>
    [Serializable]
    public sealed class FailedToResumeNotificationSubscriptionWithTokenEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// Takes the constructor's third argument, named filter here too; it is read back through
        /// Filter and formatted in third position.
        /// </summary>
        private readonly String _filter;
        private FailedToResumeNotificationSubscriptionWithTokenEvent() {}
        /// <summary>
        /// Same shape as the WithFilter constructor; only the constants and resource keys set the
        /// two kinds apart, not the stored data.
        /// </summary>
        public FailedToResumeNotificationSubscriptionWithTokenEvent(String clientId, String notificationType, String filter)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
        }

        /// <summary>
        /// Adds the exception; without this overload, Exception is null for the event.
        /// </summary>
        public FailedToResumeNotificationSubscriptionWithTokenEvent(String clientId, String notificationType, String filter, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public String Filter
        {
            get { return _filter; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "FailedToResumeNotificationSubscriptionWithToken"; }
        }

        public String EventTag
        {
            get { return "nfrt"; }
        }

        public UInt32 EventCode
        {
            // Fixed code, distinct from the codes of the WithFilter and plain resume-failure
            // events.
            get { return 1852207732; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithToken"; }
        }

        public EventTraceLevel Severity
        {
            get { return EventTraceLevel.Error; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToResumeNotificationSubscriptionWithTokenEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithToken.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            // Reads the WithToken layout key; the stored filter string then fills the layout's
            // third slot.
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToResumeNotificationSubscriptionWithTokenEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithToken.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "FailedToResumeNotificationSubscriptionWithToken"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// The third parameter is passed on as filter, just as the constructor names it.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter)
        {
            new FailedToResumeNotificationSubscriptionWithTokenEvent(clientId, notificationType, filter).LogThis();
        }

        public static void Log(String clientId, String notificationType, String filter, Exception exception)
        {
            new FailedToResumeNotificationSubscriptionWithTokenEvent(clientId, notificationType, filter, exception).LogThis();
        }

        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public String ToTraceString()
        {
            // Value order ClientId, NotificationType, Filter, the same order the WithFilter
            // variant uses.
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType, Filter});
        }

        public String ToShortString()
        {
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType, Filter});
        }
    }

    /// <summary>
    /// Information-level event logged when a client subscribes to a notification type; it holds the
    /// same two values and optional exception as the resume-failure event and differs only in its
    /// identifiers and severity.
    /// </summary>
    [Serializable]
    public sealed class SubscribeNotificationEvent : ITraceEvent
    {
        /// <summary>
        /// Optional even for this informational event; it is set only when the three-argument
        /// constructor is used.
        /// </summary>
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// Leaves every field at its default value, exactly as in the other event types.
        /// </summary>
        private SubscribeNotificationEvent() {}
        /// <summary>
        /// Records the creation time and thread, then the two values; the exception stays null.
        /// </summary>
        public SubscribeNotificationEvent(String clientId, String notificationType)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
        }

        /// <summary>
        /// Lets a successful subscription be logged with an exception attached, which ToTraceString
        /// then prints.
        /// </summary>
        public SubscribeNotificationEvent(String clientId, String notificationType, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "SubscribeNotification"; }
        }

        public String EventTag
        {
            get { return "nmsn"; }
        }

        public UInt32 EventCode
        {
            // Fixed code, distinct from the codes of the failure events.
            get { return 1852666734; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.SubscribeNotification"; }
        }

        /// <summary>
        /// Information rather than Error; this event and its WithFilter and WithToken versions are
        /// the only ones here below Error level.
        /// </summary>
        public EventTraceLevel Severity
        {
            get { return EventTraceLevel.Information; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(SubscribeNotificationEvent).Assembly, GetResourceName(), "CSClientNotificationManager.SubscribeNotification.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            // Layout key for the plain subscribe event; it receives two values, ClientId and
            // NotificationType.
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(SubscribeNotificationEvent).Assembly, GetResourceName(), "CSClientNotificationManager.SubscribeNotification.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "SubscribeNotification"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// Builds and notifies in one step, so the recorded time and thread belong to this call.
        /// </summary>
        public static void Log(String clientId, String notificationType)
        {
            new SubscribeNotificationEvent(clientId, notificationType).LogThis();
        }

        public static void Log(String clientId, String notificationType, Exception exception)
        {
            new SubscribeNotificationEvent(clientId, notificationType, exception).LogThis();
        }

        /// <summary>
        /// Same long form as the other events, including the exception when present.
        /// </summary>
        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public String ToTraceString()
        {
            // Two values, ClientId then NotificationType, plus the possibly null exception.
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType});
        }

        public String ToShortString()
        {
            // The same two values without the exception.
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType});
        }
    }

    /// <summary>
    /// Information-level subscribe event that also records a filter string, formatted as the third
    /// value after the client id and notification type.
    /// </summary>
    [Serializable]
    public sealed class SubscribeNotificationWithFilterEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// Set by both public constructors and never changed afterwards; it can be null if the
        /// caller passes null.
        /// </summary>
        private readonly String _filter;
        private SubscribeNotificationWithFilterEvent() {}
        /// <summary>
        /// Records time and thread first, then the three strings; the exception stays null.
        /// </summary>
        public SubscribeNotificationWithFilterEvent(String clientId, String notificationType, String filter)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
        }

        /// <summary>
        /// Keeps the exception as well, for the long trace form.
        /// </summary>
        public SubscribeNotificationWithFilterEvent(String clientId, String notificationType, String filter, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public String Filter
        {
            get { return _filter; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "SubscribeNotificationWithFilter"; }
        }

        public String EventTag
        {
            get { return "nmsf"; }
        }

        public UInt32 EventCode
        {
            // Fixed code, distinct from the plain subscribe event's code.
            get { return 1852666726; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.SubscribeNotificationWithFilter"; }
        }

        public EventTraceLevel Severity
        {
            // Information level, matching the plain subscribe event.
            get { return EventTraceLevel.Information; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(SubscribeNotificationWithFilterEvent).Assembly, GetResourceName(), "CSClientNotificationManager.SubscribeNotificationWithFilter.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            // Layout key for the WithFilter subscribe event, read again on each ToTraceString and
            // ToShortString call.
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(SubscribeNotificationWithFilterEvent).Assembly, GetResourceName(), "CSClientNotificationManager.SubscribeNotificationWithFilter.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "SubscribeNotificationWithFilter"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// Static shortcut; the values are passed to the constructor in the same order they later
        /// appear in the format array.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter)
        {
            new SubscribeNotificationWithFilterEvent(clientId, notificationType, filter).LogThis();
        }

        public static void Log(String clientId, String notificationType, String filter, Exception exception)
        {
            new SubscribeNotificationWithFilterEvent(clientId, notificationType, filter, exception).LogThis();
        }

        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public String ToTraceString()
        {
            // ClientId, NotificationType, Filter in that order, plus the exception.
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType, Filter});
        }

        public String ToShortString()
        {
            // Short form with the same three values and no exception.
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType, Filter});
        }
    }

    /// <summary>
    /// Information-level subscribe event for the WithToken case; its stored data and formatting are
    /// identical to the WithFilter subscribe event, including a third value named filter.
    /// </summary>
    [Serializable]
    public sealed class SubscribeNotificationWithTokenEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// Receives the third constructor argument, named filter, and supplies the third formatting
        /// value.
        /// </summary>
        private readonly String _filter;
        private SubscribeNotificationWithTokenEvent() {}
        /// <summary>
        /// Same shape as the other three-string constructors; only the constants and resource keys
        /// mark this as the WithToken kind.
        /// </summary>
        public SubscribeNotificationWithTokenEvent(String clientId, String notificationType, String filter)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
        }

        /// <summary>
        /// Adds the optional exception, which is otherwise null.
        /// </summary>
        public SubscribeNotificationWithTokenEvent(String clientId, String notificationType, String filter, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public String Filter
        {
            get { return _filter; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "SubscribeNotificationWithToken"; }
        }

        public String EventTag
        {
            get { return "nmst"; }
        }

        public UInt32 EventCode
        {
            // Fixed code, distinct from the other subscribe events' codes.
            get { return 1852666740; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.SubscribeNotificationWithToken"; }
        }

        public EventTraceLevel Severity
        {
            // Information level, like the other two subscribe events.
            get { return EventTraceLevel.Information; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(SubscribeNotificationWithTokenEvent).Assembly, GetResourceName(), "CSClientNotificationManager.SubscribeNotificationWithToken.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            // WithToken subscribe layout; the filter string fills its third slot.
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(SubscribeNotificationWithTokenEvent).Assembly, GetResourceName(), "CSClientNotificationManager.SubscribeNotificationWithToken.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "SubscribeNotificationWithToken"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// Shortcut whose third parameter is the filter, stored as is.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter)
        {
            new SubscribeNotificationWithTokenEvent(clientId, notificationType, filter).LogThis();
        }

        public static void Log(String clientId, String notificationType, String filter, Exception exception)
        {
            new SubscribeNotificationWithTokenEvent(clientId, notificationType, filter, exception).LogThis();
        }

        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public String ToTraceString()
        {
            // Values in the order ClientId, NotificationType, Filter, plus the exception when one
            // was given.
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType, Filter});
        }

        public String ToShortString()
        {
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType, Filter});
        }
    }

    /// <summary>
    /// Error-level event for a failed subscription, carrying the client id, the notification type
    /// and an optional exception; it mirrors the plain subscribe event but at Error severity.
    /// </summary>
    [Serializable]
    public sealed class FailedToSubscribeNotificationEvent : ITraceEvent
    {
        /// <summary>
        /// Null unless the three-argument constructor supplied an exception describing the failure.
        /// </summary>
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        private FailedToSubscribeNotificationEvent() {}
        /// <summary>
        /// Two-value form; Exception reads as null afterwards.
        /// </summary>
        public FailedToSubscribeNotificationEvent(String clientId, String notificationType)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
        }

        /// <summary>
        /// Three-argument form; the exception shows up only in ToTraceString output, not in
        /// ToShortString.
        /// </summary>
        public FailedToSubscribeNotificationEvent(String clientId, String notificationType, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "FailedToSubscribeNotification"; }
        }

        public String EventTag
        {
            get { return "nfsn"; }
        }

        public UInt32 EventCode
        {
            // Fixed code, distinct from the subscribe and resume-failure codes.
            get { return 1852207982; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.FailedToSubscribeNotification"; }
        }

        public EventTraceLevel Severity
        {
            // Error level, like the other failure events.
            get { return EventTraceLevel.Error; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToSubscribeNotificationEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToSubscribeNotification.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            // Layout for the subscribe-failure event; it is filled with ClientId and
            // NotificationType.
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToSubscribeNotificationEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToSubscribeNotification.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "FailedToSubscribeNotification"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// Creates and notifies in one call on the caller's thread.
        /// </summary>
        public static void Log(String clientId, String notificationType)
        {
            new FailedToSubscribeNotificationEvent(clientId, notificationType).LogThis();
        }

        public static void Log(String clientId, String notificationType, Exception exception)
        {
            new FailedToSubscribeNotificationEvent(clientId, notificationType, exception).LogThis();
        }

        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public String ToTraceString()
        {
            // Two values plus the exception, which may be null.
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType});
        }

        public String ToShortString()
        {
            // The same two values, formatted without the exception.
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType});
        }
    }

    /// <summary>
    /// Error-level subscribe-failure event that adds a filter string as a third value; it is
    /// otherwise handled like the two-value subscribe-failure event.
    /// </summary>
    [Serializable]
    public sealed class FailedToSubscribeNotificationWithFilterEvent : ITraceEvent
    {
        private readonly Exception _exception;
        private readonly DateTime _timestamp;
        private readonly int _threadId;
        private readonly String _clientId;
        private readonly String _notificationType;
        /// <summary>
        /// Third value of this event; it follows the client id and notification type in both format
        /// arrays.
        /// </summary>
        private readonly String _filter;
        private FailedToSubscribeNotificationWithFilterEvent() {}
        /// <summary>
        /// Stores the three strings without checks; _exception stays null.
        /// </summary>
        public FailedToSubscribeNotificationWithFilterEvent(String clientId, String notificationType, String filter)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
        }

        /// <summary>
        /// Four-argument form; the exception is kept for ToTraceString.
        /// </summary>
        public FailedToSubscribeNotificationWithFilterEvent(String clientId, String notificationType, String filter, Exception exception)
        {
            _timestamp = DateTime.UtcNow;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            _clientId = clientId;
            _notificationType = notificationType;
            _filter = filter;
            _exception = exception;
        }

        public String ClientId
        {
            get { return _clientId; }
        }

        public String NotificationType
        {
            get { return _notificationType; }
        }

        public String Filter
        {
            get { return _filter; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public string EventName
        {
            get { return "FailedToSubscribeNotificationWithFilter"; }
        }

        public String EventTag
        {
            get { return "nfsf"; }
        }

        public UInt32 EventCode
        {
            // Fixed code, distinct from the plain subscribe-failure event's code.
            get { return 1852207974; }
        }

        public Version EventVersion
        {
            get { return new Version(1, 5); }
        }

        public String Category
        {
            get { return "CSClientNotificationManager"; }
        }

        public string QualifiedEventName
        {
            get { return "CSClientNotificationManager.FailedToSubscribeNotificationWithFilter"; }
        }

        public EventTraceLevel Severity
        {
            // Error level, matching the plain subscribe-failure event.
            get { return EventTraceLevel.Error; }
        }

        public String Description
        {
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToSubscribeNotificationWithFilterEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToSubscribeNotificationWithFilter.description"); }
        }

        public String Solution
        {
            get { return null; }
        }

        public String MessageLayout
        {
            // Layout key for the WithFilter subscribe failure, looked up afresh on each read.
            get { return global::ZenreNor.PlatformServices.Shared.Localization.LocalizationHelper.GetResourceString(typeof(FailedToSubscribeNotificationWithFilterEvent).Assembly, GetResourceName(), "CSClientNotificationManager.FailedToSubscribeNotificationWithFilter.messageLayout"); }
        }

        private string GetResourceName()
        {
            return "CSClientNotificationManager";
        }

        public String HelpTopic
        {
            get { return "FailedToSubscribeNotificationWithFilter"; }
        }

        public void LogThis() { AppEventProvider.Instance.Notify(this); }

        /// <summary>
        /// Static shortcut; the filter is passed third, as the constructor expects.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter)
        {
            new FailedToSubscribeNotificationWithFilterEvent(clientId, notificationType, filter).LogThis();
        }

        /// <summary>
        /// Like the three-argument Log, but it attaches the exception for the long trace form.
        /// </summary>
        public static void Log(String clientId, String notificationType, String filter, Exception exception)
        {
            new FailedToSubscribeNotificationWithFilterEvent(clientId, notificationType, filter, exception).LogThis();
        }

        public override string ToString()
        {
            return ToTraceString();
        }

        public int ThreadId
        {
            get { return _threadId; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public String ToTraceString()
        {
            // ClientId, NotificationType, Filter in that order, plus the possibly null exception.
            return TraceFormatter.Format(MessageLayout, Exception, new String[] {ClientId, NotificationType, Filter});
        }

        public String ToShortString()
        {
            // Short form with the same three values and no exception.
            return TraceFormatter.Format(MessageLayout, new String[] {ClientId, NotificationType, Filter});
        }
    }
}
