/*
 * Holds the criteria for a client log search: a time window, one switch per level, a ZenreNor-only
 * switch, host, category and tag filters with matching exclusion filters, search text and
 * correlation options. The four filter collections are created on first read, except while the
 * object is being serialized. OnSerializing and OnSerialized set and clear a flag around that
 * phase, so unset filters are written as null instead of as new empty collections.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ClientLogSearchOptions
	{
		/// <summary>
		/// Runs before the serializer reads the members, switching the lazy getters below to return
		/// null for unset filters.
		/// </summary>
		[OnSerializing]
		void OnSerializing(StreamingContext context)
		{
			this._isSerializing = true;
		}

		[OnSerialized]
		void OnSerialized(StreamingContext context)
		{
			this._isSerializing = false;
		}

		/// <summary>
		/// Not a data member, so it never travels; a freshly deserialized instance has it false.
		/// </summary>
		[NonSerialized]
		private bool _isSerializing;

		[DataMember]
		public DateTime From { get; set; }
		[DataMember]
		public DateTime To { get; set; }

		[DataMember]
		public bool IncludeVerbose { get; set; }
		[DataMember]
		public bool IncludeInformation { get; set; }
		[DataMember]
		public bool IncludeWarning { get; set; }
		[DataMember]
		public bool IncludeError { get; set; }
		[DataMember]
		public bool IncludeFatal { get; set; }

		[DataMember]
		public bool ZenreNorEventsOnly { get; set; }

		[DataMember]
		public string Host { get; set; }

		private NamedCollection<ClientLogCategoryFilter> _categoryFilter;
		[DataMember]
		public NamedCollection<ClientLogCategoryFilter> CategoryFilter
		{
			get
			{
				// Example: on a new instance this getter returns null while serializing, and a
				// fresh empty collection on a later ordinary read.
				if (_categoryFilter == null && _isSerializing == false)
					_categoryFilter = new NamedCollection<ClientLogCategoryFilter>(true);
				return _categoryFilter;
			}
			private set { _categoryFilter = value; }
		}

		private HashSet<string> _eventTagFilter;
		[DataMember]
		public HashSet<string> EventTagFilter
		{
			get
			{
				// Tags compare ignoring case, so "Login" and "LOGIN" are one entry. Only a set
				// created here is sure to have that comparer; one assigned through the private
				// setter keeps its own.
				if (_eventTagFilter == null && _isSerializing == false)
					_eventTagFilter = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				return _eventTagFilter;
			}
			private set { _eventTagFilter = value; }
		}

		private NamedCollection<ClientLogCategoryFilter> _categoryExclusionFilter;
		[DataMember]
		public NamedCollection<ClientLogCategoryFilter> CategoryExclusionFilter
		{
			get
			{
				if (_categoryExclusionFilter == null && _isSerializing == false)
					_categoryExclusionFilter = new NamedCollection<ClientLogCategoryFilter>(true);
				return _categoryExclusionFilter;
			}
			private set { _categoryExclusionFilter = value; }
		}

		private HashSet<string> _eventTagExclusionFilter;
		[DataMember]
		public HashSet<string> EventTagExclusionFilter
		{
			get
			{
				if (_eventTagExclusionFilter == null && _isSerializing == false)
					_eventTagExclusionFilter = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				return _eventTagExclusionFilter;
			}
			private set { _eventTagExclusionFilter = value; }
		}

		[DataMember]
		public string SearchText { get; set; }

		[DataMember]
		public ServerCorrelationIncludeOptions CorrelationIncludeOptions { get; set; }
	}
}
