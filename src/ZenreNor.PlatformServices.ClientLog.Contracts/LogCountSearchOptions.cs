/*
 * Gathers the filter for a log count search: a From and To time range, one include flag per
 * severity level, a host name, search text, and four collections naming categories and event tags
 * to include or exclude. Each collection getter creates an empty collection on first read, except
 * while the flag set by the OnSerializing and OnSerialized pair is true. Collections no caller
 * touched therefore serialize as null rather than as empty lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class LogCountSearchOptions
    {
        /// <summary>
        /// Marked NonSerialized so it is never written; it defaults to false, so lazy creation is
        /// on for any new instance.
        /// </summary>
        [NonSerialized]
        private bool _isSerializing;

        private NamedCollection<ClientLogCategoryFilter> _categoryFilter;

        private HashSet<string> _eventTagFilter;

        private NamedCollection<ClientLogCategoryFilter> _categoryExclusionFilter;

        private HashSet<string> _eventTagExclusionFilter;

        /// <summary>
        /// Runs before the serializer writes this object; OnSerialized clears the flag afterwards,
        /// so the getters return to creating collections.
        /// </summary>
        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            _isSerializing = true;
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            _isSerializing = false;
        }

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

        [DataMember]
        public NamedCollection<ClientLogCategoryFilter> CategoryFilter
        {
            get
            {
                // Example: on a new instance, reading CategoryFilter and adding a filter stores
                // the filter in a collection created here. Serializing an untouched instance sends
                // null for this member instead.
                if (_categoryFilter == null && !_isSerializing)
                {
                    _categoryFilter = new NamedCollection<ClientLogCategoryFilter>(true);
                }

                return _categoryFilter;
            }

            // Only the class and serializers can replace the collection; other code changes it
            // only through its contents.
            private set => _categoryFilter = value;
        }

        [DataMember]
        public HashSet<string> EventTagFilter
        {
            get
            {
                if (_eventTagFilter == null && !_isSerializing)
                {
                    // OrdinalIgnoreCase makes "Tag1" and "TAG1" equal, so adding both keeps one
                    // entry.
                    _eventTagFilter = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                }

                return _eventTagFilter;
            }

            private set => _eventTagFilter = value;
        }

        [DataMember]
        public NamedCollection<ClientLogCategoryFilter> CategoryExclusionFilter
        {
            get
            {
                if (_categoryExclusionFilter == null && !_isSerializing)
                {
                    _categoryExclusionFilter = new NamedCollection<ClientLogCategoryFilter>(true);
                }

                return _categoryExclusionFilter;
            }

            private set => _categoryExclusionFilter = value;
        }

        [DataMember]
        public HashSet<string> EventTagExclusionFilter
        {
            get
            {
                if (_eventTagExclusionFilter == null && !_isSerializing)
                {
                    _eventTagExclusionFilter = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                }

                return _eventTagExclusionFilter;
            }

            private set => _eventTagExclusionFilter = value;
        }

        [DataMember]
        public string SearchText { get; set; }
    }
}
