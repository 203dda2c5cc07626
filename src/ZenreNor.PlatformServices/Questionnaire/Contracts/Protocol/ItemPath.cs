/*
 * Holds a questionnaire item path as an ordered list of segment names, with a cursor for walking
 * it. Constructors take segment lists, dot-separated text, or a parent path to extend, and each
 * one starts the cursor at the first segment. Next moves the cursor forward and Reset returns it
 * to the start. Equality and hashing use only the dot-joined text, so moving the cursor never
 * changes them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class ItemPath
    {
        [DataMember(Name = "Path")]
        private List<string> _path;

        [DataMember(Name = "Cursor")]
        private int _cursor;

        /// <summary>
        /// Leaves the segment list null, so it must be filled before any member that reads it is
        /// used.
        /// </summary>
        internal ItemPath() {}

        public ItemPath(string[] items)
        {
            if (items == null) { throw new InvalidOperationException("items"); }

            _path = new List<string>(items.Length);
            _path.AddRange(items);
            _cursor = 0;
        }

        public ItemPath(IEnumerable<string> items)
        {
            if (items == null) { throw new InvalidOperationException("items"); }

            _path = new List<string>();
            _path.AddRange(items);
            _cursor = 0;
        }

        /// <summary>
        /// Copies the parent's segments and appends the dot-split path; for example, parent a.b
        /// with path c..d gives a.b.c.d, and the cursor starts at 0 whatever the parent's cursor
        /// was.
        /// </summary>
        public ItemPath(ItemPath parentPath, string path)
        {
            if (parentPath == null) { throw new ArgumentNullException("parentPath"); }
            if (string.IsNullOrEmpty(path)) { throw new InvalidOperationException("Path cannot be null or empty"); }

            _path = new List<string>(parentPath.Items);
            string[] items = path.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            _path.AddRange(items);
            _cursor = 0;
        }

        public ItemPath(ItemPath parentPath, ItemPath childPath)
        {
            if (parentPath == null) { throw new ArgumentNullException("parentPath"); }
            if (childPath == null) { throw new ArgumentNullException("childPath"); }

            _path = new List<string>();

            foreach (string item in parentPath.Items)
            {
                _path.Add(item);
            }

            foreach (string item in childPath.Items)
            {
                _path.Add(item);
            }

            _cursor = 0;
        }

        /// <summary>
        /// Splits on dots and drops empty segments, so a..b. gives [a, b], and a path of only dots
        /// gives an empty list with Depth 0.
        /// </summary>
        public ItemPath(string path)
        {
            if (string.IsNullOrEmpty(path)) { throw new InvalidOperationException((("Path cannot be null or empty"))); }

            string[] items = path.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

            _path = new List<string>(items);
            _cursor = 0;
        }

        public int Cursor
        {
            get { return _cursor; }
        }

        public int Depth
        {
            get { return _path.Count; }
        }

        public string CurrentItem
        {
            get { return _path[Cursor]; }
        }

        public bool HasNext
        {
            get { return _cursor < _path.Count - 1; }
        }

        public IReadOnlyList<string> Items
        {
            get { return new ReadOnlyCollection<string>(_path); }
        }

        public string Last
        {
            get
            {
                if (_path.Count > 0)
                {
                    return _path[_path.Count - 1];
                }

                return null;
            }
        }

        public ItemPath ParentPath
        {
            get
            {
                if (Depth > 1)
                {
                    // Drops the last segment, so a.b.c gives a.b; a single-segment or empty path
                    // has no parent and yields null.
                    return new ItemPath(_path.Take(Depth - 1));
                }

                return null;
            }
        }

        public void Reset()
        {
            _cursor = 0;
        }

        /// <summary>
        /// Advances the cursor and returns the new current segment; on a.b.c successive calls give
        /// b, c, then null, and once at the end the cursor stays on the last segment.
        /// </summary>
        public string Next()
        {
            if (HasNext)
            {
                _cursor++;
                return _path[_cursor];
            }

            return null;
        }

        public override string ToString()
        {
            return string.Join(".", _path);
        }

        /// <summary>
        /// Compares the dot-joined text, so the segment lists [a.b] and [a, b] are equal, and the
        /// cursor is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ItemPath other)) { return false; }

            return string.Equals(ToString(), other.ToString());
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
