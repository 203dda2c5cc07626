/*
 * Holds an ordered list comparison used by the typed values, for example CheckBoxListValue.Equals.
 */
using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities
{
    public static class DataUtilities
    {
        /// <summary>
        /// Returns true when both lists are null, or when both have the same count and comparer
        /// returns 0 at every index. Example: ["a","b"] against ["a","c"] stops at index 1, so it
        /// returns false. Two empty lists return true. A null comparer throws only if the lists are
        /// non-empty.
        /// </summary>
        internal static bool AreEqual<T>(IList<T> sourceList, IList<T> targetList, IComparer<T> comparer) where T : IComparable<T>
        {
            // null check
            if (sourceList == null && targetList == null)
            {
                return true;
            }

            if ((sourceList == null && targetList != null) || (sourceList != null && targetList == null))
            {
                return false;
            }

            // length check
            if (sourceList.Count != targetList.Count)
            {
                return false;
            }

            // item check
            int i = 0;
            // The loop stops at the first mismatch. After it, i equals the count only if every
            // pair compared as 0.
            while (i < sourceList.Count && comparer.Compare(sourceList[i], targetList[i]) == 0)
            {
                i++;
            }

            // equal?
            return i == sourceList.Count;
        }
    }
}
