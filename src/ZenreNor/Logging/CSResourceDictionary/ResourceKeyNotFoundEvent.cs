/*
 * Carries a resource key and a dictionary name as an Error trace event named ResourceKeyNotFound
 * in the CSResourceDictionary category; it is not an Exception. The static Log overloads build an
 * instance, stamping the UTC time and managed thread id, and pass it to
 * AppEventProvider.Instance.Notify. Both text forms fill the localized messageLayout with the key
 * and then the dictionary name, and the trace form also supplies an optional caught exception.
 */
using System;
using System.Threading;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSResourceDictionary
{
	/// <summary>
	/// This class represents the ResourceKeyNotFoundEvent.
	/// </summary>
	[Serializable]
	public sealed class ResourceKeyNotFoundEvent : ITraceEvent
	{
		#region ITraceEvent implementation		
		/// <summary>
		/// Null unless the three-argument constructor is used.
		/// </summary>
		private readonly Exception _exception;
		private readonly DateTime _timestamp;
		private readonly int _threadId;
		#endregion
		
		#region Private fields;
		private readonly string _key;
		private readonly string _dictionaryName;
		#endregion

		#region Constructors
		/// <summary>
		/// Private; nothing is assigned, so the timestamp stays at DateTime's default and the
		/// thread id at zero.
		/// </summary>
		private ResourceKeyNotFoundEvent(): base()
		{}

		public ResourceKeyNotFoundEvent(string key, string dictionaryName): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_key = key;
			_dictionaryName = dictionaryName;
		}

		public ResourceKeyNotFoundEvent(string key, string dictionaryName, Exception exception): base()
		{
			_timestamp = DateTime.UtcNow;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			
			_key = key;
			_dictionaryName = dictionaryName;
			
			_exception = exception;
		}
		
		#endregion Constructors

		#region Public properties
		public string Key { get { return _key; } }

		public string DictionaryName { get { return _dictionaryName; } }

		public Exception Exception { get { return _exception; } }
		#endregion Public properties

		#region ITraceEvent implementation		
		public string EventName { get { return "ResourceKeyNotFound";} }

		public string EventTag { get { return "rknf";} }

		public uint EventCode { get { return 0x726B6E66;} }

		public Version EventVersion { get { return new Version(1, 5);} }

		public string Category { get {return "CSResourceDictionary"; } }

		public string QualifiedEventName { get { return "CSResourceDictionary."+ EventName; } }

		public EventTraceLevel Severity { get {return EventTraceLevel.Error; } }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(ResourceKeyNotFoundEvent).Assembly, GetResourceName(), "CSResourceDictionary.ResourceKeyNotFound.description"); } }

		public string Solution { get { return null; } }

		/// <summary>
		/// Looked up on every read; the formatting calls below pass it the key first and the
		/// dictionary name second.
		/// </summary>
		public string MessageLayout { get { return LocalizationHelper.GetResourceString(typeof(ResourceKeyNotFoundEvent).Assembly, GetResourceName(), "CSResourceDictionary.ResourceKeyNotFound.messageLayout"); } }

		private string GetResourceName()
		{
			return "CSResourceDictionary";
		}

		public string HelpTopic { get { return "ResourceKeyNotFound"; } }

		public void LogThis()
		{
			AppEventProvider.Instance.Notify(this);
		}

		/// <summary>
		/// Argument order is key, then dictionary name; both are stored without checks, so nulls
		/// reach the formatter as they are.
		/// </summary>
		public static void Log(string key, string dictionaryName)
		{
			new ResourceKeyNotFoundEvent(key, dictionaryName).LogThis();
		}

		public static void Log(string key, string dictionaryName, Exception exception)
		{
			new ResourceKeyNotFoundEvent(key, dictionaryName, exception).LogThis();
		}

		public override string ToString()
		{
			return ToTraceString();
		}

		public int ThreadId { get { return _threadId; } }

		public DateTime Timestamp { get { return _timestamp; } }

		public string ToTraceString()
		{
			// Layout, possibly null exception and the two values in key-then-name order go to
			// TraceFormatter; ToString returns this text.
			return TraceFormatter.Format(MessageLayout, Exception, new[] { Key, DictionaryName });
		}

		public string ToShortString()
		{
			return TraceFormatter.Format(MessageLayout, new[] { Key, DictionaryName });
		}
		#endregion ITraceEvent implementation
	}
}
