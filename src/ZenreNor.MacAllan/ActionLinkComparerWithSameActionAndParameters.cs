/*
 * Treats ActionLink values as equal when they share Action and the same Parameters in the same
 * order, ignoring text, description, image and folder.
 */
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    public class ActionLinkComparerWithSameActionAndParameters: IEqualityComparer<ActionLink>
    {
        private static ActionLinkComparerWithSameActionAndParameters _instance;
        public static ActionLinkComparerWithSameActionAndParameters Instance => _instance ?? (_instance = new ActionLinkComparerWithSameActionAndParameters());

        #region Constructors

        public ActionLinkComparerWithSameActionAndParameters()
        {
            // nothing to do here
        }
        #endregion

        #region IEqualityComparer<ActionLink>

        public bool Equals(ActionLink x, ActionLink y)
        {
            if (x == null && y == null)
                return true;
            if (x == null || y == null)
                return false;

            // Comparing counts first keeps the indexed loop within y.Parameters.
            if (x.Action == y.Action && x.Parameters.Count == y.Parameters.Count)
            {
                for (int p = 0; p < x.Parameters.Count; p++)
                {
                    if (!x.Parameters[p].Equals(y.Parameters[p]))
                        return false;
                }
                return true;
            }
            return false;
        }

        public int GetHashCode(ActionLink obj)
        {
            // Hashing only Action agrees with Equals, since equal links share Action; links
            // differing only in Parameters share a bucket and Equals separates them.
            return obj.Action.GetHashCode();
        }
        #endregion
    }
}
