/*
 * Holds activity holders as an observable collection grouped under a main view item, which also
 * serves as the group key. ContainsCategory checks whether any view item of the group has the
 * given category id.
 */
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Legacy {
    public class LegacyActivityGroup :System.Collections.ObjectModel.ObservableCollection<ActivityHolder> {
        public IActivityViewItem Key => MainActivityViewItem;
		public IActivityViewItem MainActivityViewItem { get; }

		private List<IActivityViewItem> _activityViewItems;
		public List<IActivityViewItem> ActivityViewItems {
			// With a main item set, its SubViewItems are returned and the private list is ignored;
			// that constructor leaves the private list null.
			get => MainActivityViewItem != null ? MainActivityViewItem.SubViewItems : _activityViewItems;
			private set => _activityViewItems = value;
		}

		public LegacyActivityGroup() {
			ActivityViewItems = new List<IActivityViewItem>();
		}
		public LegacyActivityGroup(IEnumerable<ActivityHolder> activities) : base(activities) {
			ActivityViewItems = new List<IActivityViewItem>();
		}

		public LegacyActivityGroup(IActivityViewItem mainActivityViewItem) {
			MainActivityViewItem = mainActivityViewItem;
		}

		public bool ContainsCategory(string categoryId) {
			return ActivityViewItems.Any(viewItem => viewItem.CategoryId.Equals(categoryId));
		}
	}
}
