/*
 * Holds child test groups as a collection that refuses the standard ICollection mutators; entries
 * are added only through AddLabTestGroup, which rejects null. Find searches the whole tree beneath
 * it by object reference. SortInternal orders every level of that tree using the groups' own
 * comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabTestGroupCollection : ICollection<LabTestGroup>
    {
        [DataMember(Name = "List")] private readonly List<LabTestGroup> _list;

        public LabTestGroupCollection()
        {
            _list = new List<LabTestGroup>();
        }

        public void AddLabTestGroup(LabTestGroup child)
        {
            if (child == null) throw new ArgumentNullException("child");
            _list.Add(child);
        }

        /// <summary>
        /// Searches depth-first: each group is checked, then its whole subtree, before the next
        /// sibling. With top-level A holding C, followed by B, a search for C returns from A's
        /// subtree before B is looked at. Returns null when nothing matches.
        /// </summary>
        public LabTestGroup Find(HiXObjectReference groupID)
        {
            foreach (LabTestGroup labGroep in _list)
            {
                if (labGroep.LabGroupObjectId.Equals(groupID))
                    return labGroep;

                if (labGroep.Groups != null)
                {
                    LabTestGroup group = labGroep.Groups.Find(groupID);
                    if (group != null) return group;
                }
            }

            return null;
        }

        /// <summary>
        /// Add, Clear and Remove always throw and IsReadOnly reports true, so generic code that
        /// honours IsReadOnly will not try to change the list.
        /// </summary>
        public void Add(LabTestGroup item)
        {
            throw new InvalidOperationException("Cannot add to a readonly collection");
        }

        public void Clear()
        {
            throw new InvalidOperationException("Cannot clear a readonly collection");
        }

        public bool Contains(LabTestGroup item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(LabTestGroup[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(LabTestGroup item)
        {
            throw new InvalidOperationException("Cannot remove from a readonbly collection");
        }

        public IEnumerator<LabTestGroup> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Sorts this level by RelNr, then Description, and recurses into each child's groups.
        /// Tests inside the groups are not sorted here.
        /// </summary>
        public void SortInternal()
        {
            _list.Sort();
            foreach (LabTestGroup labTestGroup in _list)
            {
                if (labTestGroup.Groups != null)
                    labTestGroup.Groups.SortInternal();
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
