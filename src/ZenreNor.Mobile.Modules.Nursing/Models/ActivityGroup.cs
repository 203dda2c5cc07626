using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;

namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    /// <summary>
    ///     Represents a list of <see cref="ActivityHolder" />
    ///     that are all associated with the same <see cref="ActivityViewItem" />
    /// </summary>
    public class ActivityGroup : List<ActivityHolder>
    {
        public ActivityViewItem Key { get; }
        /// <summary>
        /// Groups built with the constructor without a view item have a null Key and show no
        /// header.
        /// </summary>
        public bool ShowGroupHeader => Key != null;

        public ActivityGroup(IEnumerable<ActivityHolder> activityHolders) : base(activityHolders) {}

        public ActivityGroup(ActivityViewItem activityViewItem, IEnumerable<ActivityHolder> activityHolders) : base(activityHolders)
        {
            Key = activityViewItem;
        }
    }
}
