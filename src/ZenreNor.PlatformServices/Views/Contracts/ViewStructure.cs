/*
 * A tree node for the view hierarchy. Folders maps child names to nested nodes, Items lists the
 * entries at this level, and both collections are created on first read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Views.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ViewStructure
    {
        private Dictionary<string, ViewStructure> _folders;
        private List<ViewStructureItem> _items;

        [DataMember]
        public Dictionary<string, ViewStructure> Folders
        {
            get
            {
                // The fields start null, whether the object is built with new or by
                // deserialization. Creating the collection here means callers never receive null.
                if (_folders == null)
                {
                    // Ordinal case-insensitive keys make "Forms" and "forms" the same folder. A
                    // dictionary assigned through the private setter keeps its own comparer
                    // instead.
                    _folders = new Dictionary<string, ViewStructure>(StringComparer.OrdinalIgnoreCase);
                }
                return _folders;
            }
            private set
            {
                _folders = value;
            }
        }

        [DataMember]
        public List<ViewStructureItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<ViewStructureItem>();
                }
                return _items;
            }
            private set
            {
                _items = value;
            }
        }
    }
}
