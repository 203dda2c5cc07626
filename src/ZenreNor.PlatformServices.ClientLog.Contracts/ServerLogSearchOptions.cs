/*
 * Holds the criteria for a server log search: a From–To window, an include flag for each severity,
 * an AppIdFilter string, a host, search text, and collections of categories and event tags to
 * include or exclude. The collection getters create and keep an empty collection the first time
 * one is read, so callers can add to it at once. A flag raised by OnSerializing and lowered by
 * OnSerialized turns that creation off while the object is written, so collections that were never
 * read serialize as null.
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
    public sealed class ServerLogSearchOptions
    {
        /// <summary>
        /// NonSerialized, so the flag never travels with the data; it starts false, which leaves
        /// lazy creation on for a new instance.
        /// </summary>
        [NonSerialized]
        private bool _isSerializing;

        private NamedCollection<ClientLogCategoryFilter> _categoryFilter;

        private HashSet<string> _eventTagFilter;

        private NamedCollection<ClientLogCategoryFilter> _categoryExclusionFilter;

        private HashSet<string> _eventTagExclusionFilter;

        /// <summary>
        /// Called before members are written; OnSerialized clears the flag afterwards, so getter
        /// calls made outside serialization create collections again.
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
                // On a new instance, the first read of CategoryFilter creates and stores an empty
                // collection, and later reads return that same one. During serialization a null
                // field stays null and is sent as null.
                if (_categoryFilter == null && !_isSerializing)
                {
                    _categoryFilter = new NamedCollection<ClientLogCategoryFilter>(true);
                }

                return _categoryFilter;
            }

            // Outside code can change the collection's contents but cannot replace it; only the
            // class and serializers can assign it.
            private set => _categoryFilter = value;
        }

        [DataMember]
        public HashSet<string> EventTagFilter
        {
            get
            {
                if (_eventTagFilter == null && !_isSerializing)
                {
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
                // Exclusion categories follow the same rule as CategoryFilter: the collection is
                // created on first read outside serialization.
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
                    // Excluded tags also compare ordinally ignoring case, so "Tag1" and "TAG1" are
                    // the same entry.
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
