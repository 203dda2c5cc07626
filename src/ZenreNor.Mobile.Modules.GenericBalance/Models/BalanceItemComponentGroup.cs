using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models {
	#region BalanceItemComponentGroup

	/// <summary>
	/// Groups list of balance items by their component
	/// </summary>
	public class BalanceItemComponentGroup : ObservableCollection<BalanceItem> {

		/// <summary>
		/// Gets the balance item component
		/// </summary>
		public BalanceComponent Component { get; }

		/// <summary>
		/// Creates a instance of the <see cref="BalanceItemComponentGroup"/> class
		/// with given <see cref="BalanceItem"/>
		/// </summary>
		/// <param name="component"></param>
		/// <param name="items"></param>
		public BalanceItemComponentGroup(BalanceComponent component, IEnumerable<BalanceItem> items) : base(items) {
			// The base constructor copies the given items into the collection, so later changes to
			// the source sequence do not appear in the group; Component never changes after
			// construction.
			Component = component;
		}

	}

	#endregion
}
