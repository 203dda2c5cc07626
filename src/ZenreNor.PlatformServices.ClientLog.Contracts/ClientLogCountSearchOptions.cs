/*
 * Carries the criteria for a client log count query: a From–To time window, one include flag per
 * severity, a host, free search text, and category and event-tag collections for inclusion and
 * exclusion. The four collections are created on first read, so callers can add to them without a
 * null check. A pair of serialization callbacks sets a flag that stops that creation while the
 * object is being written, so a collection nobody touched goes out as null rather than as an empty
 * list.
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
    public sealed class ClientLogCountSearchOptions
    {
        /// <summary>
        /// Excluded from serialization itself and false by default; it is true only between the
        /// OnSerializing and OnSerialized callbacks, and each lazy getter checks it.
        /// </summary>
        [NonSerialized]
        private bool _isSerializing;

        private NamedCollection<ClientLogCategoryFilter> _categoryFilter;

        private HashSet<string> _eventTagFilter;

        private NamedCollection<ClientLogCategoryFilter> _categoryExclusionFilter;

        private HashSet<string> _eventTagExclusionFilter;

        /// <summary>
        /// The serializer calls this before writing members and calls OnSerialized afterwards, so
        /// the getters go back to creating collections once writing ends.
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
                // Outside serialization a null field is replaced by an empty collection that is
                // kept in the field. Reading CategoryFilter and then adding a filter therefore
                // stores the filter, while during serialization the null is returned unchanged.
                if (_categoryFilter == null && !_isSerializing)
                {
                    _categoryFilter = new NamedCollection<ClientLogCategoryFilter>(true);
                }

                return _categoryFilter;
            }

            // Outside code can change the collection's contents but cannot swap in another
            // collection; a data contract serializer can still assign it.
            private set => _categoryFilter = value;
        }

        [DataMember]
        public HashSet<string> EventTagFilter
        {
            get
            {
                if (_eventTagFilter == null && !_isSerializing)
                {
                    // The set compares tags ordinally and ignores case, so adding "Tag1" and then
                    // "TAG1" leaves one entry.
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
