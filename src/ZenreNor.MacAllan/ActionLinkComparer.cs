/*
 * Compares ActionLink values on Action, Description, Text, ImageId, Folder and their ordered
 * Parameters, and hashes them to match, so one comparer can key dictionaries or sets; Instance
 * creates a single shared comparer on first use.
 */
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    public class ActionLinkComparer: IEqualityComparer<ActionLink>
    {
        private static ActionLinkComparer _instance;
        public static ActionLinkComparer Instance => _instance ?? (_instance = new ActionLinkComparer());

        #region Constructors

        public ActionLinkComparer()
        {
            // nothing to do here
        }
        #endregion

        #region IEqualityComparer<ActionLink>

        /// <summary>
        /// Two nulls count as equal and one null as unequal; otherwise every field must match and
        /// Parameters must agree pairwise in order, so [a, b] and [b, a] differ.
        /// </summary>
        public bool Equals(ActionLink x, ActionLink y)
        {
            if (x == null && y == null)
                return true;
            if (x == null || y == null)
                return false;

            if (x.Action != y.Action
                || x.Description != y.Description
                || x.Text != y.Text
                || x.ImageId != y.ImageId
                || x.Folder != y.Folder
                || (x.Parameters.Count != y.Parameters.Count))
                return false;

            for (int p = 0; p < x.Parameters.Count; p++)
            {
                if (!x.Parameters[p].Equals(y.Parameters[p]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// XORs the parameter count with the field hashes but leaves parameter contents out, so
        /// links that are equal under Equals always hash alike.
        /// </summary>
        public int GetHashCode(ActionLink obj)
        {
            #pragma warning disable RECS0110 // Suggests the replacement of a bitwise operator with an operator that is more suited to the Boolean type
            int result = obj.Parameters.Count.GetHashCode()
                ^ obj.Action.GetHashCode()
                ^ obj.Text.GetHashCode()
                ^ obj.Folder.GetHashCode()
                ^ obj.ImageId.GetHashCode();

            // A null Description adds nothing, so two links with null Descriptions still hash the
            // same.
            if (obj.Description != null)
                result ^= obj.Description.GetHashCode();

            return result;
            #pragma warning restore RECS0110 // Suggests the replacement of a bitwise operator with an operator that is more suited to the Boolean type
        }
        #endregion
    }
}
