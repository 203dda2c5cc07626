/*
 * Carries the criteria for a server log count query: a From–To window, per-severity include flags,
 * an AppIdFilter string, a host, search text, and category and event-tag collections to include or
 * exclude. Each collection is created empty the first time it is read, so callers can fill it
 * without a null check. The OnSerializing and OnSerialized callbacks raise and lower a flag around
 * serialization, and while the flag is up the getters return null fields unchanged, so untouched
 * collections are written as null.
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
    public sealed class ServerLogCountSearchOptions
    {
        /// <summary>
        /// Not written by serializers and false by default; only the two callbacks below change it,
        /// and the four collection getters read it.
        /// </summary>
        [NonSerialized]
        private bool _isSerializing;

        private NamedCollection<ClientLogCategoryFilter> _categoryFilter;

        private HashSet<string> _eventTagFilter;

        private NamedCollection<ClientLogCategoryFilter> _categoryExclusionFilter;

        private HashSet<string> _eventTagExclusionFilter;

        /// <summary>
        /// Sets the flag before members are written; its partner OnSerialized resets it, so
        /// creation on read resumes once serialization finishes.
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
        public string AppIdFilter { get; set; }

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public NamedCollection<ClientLogCategoryFilter> CategoryFilter
        {
            get
            {
                // Creation happens only when the field is null and no serialization is running;
                // the new collection is stored, so later reads return the same instance and its
                // contents.
                if (_categoryFilter == null && !_isSerializing)
                {
                    _categoryFilter = new NamedCollection<ClientLogCategoryFilter>(true);
                }

                return _categoryFilter;
            }

            // Private, so callers can add or remove filters but cannot replace the collection; a
            // data contract serializer can still assign it.
            private set => _categoryFilter = value;
        }

        [DataMember]
        public HashSet<string> EventTagFilter
        {
            get
            {
                if (_eventTagFilter == null && !_isSerializing)
                {
                    // Tags match ordinally without regard to case, so "abc" and "ABC" count as one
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
