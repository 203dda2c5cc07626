/*
 * An order activity holder that differs from its base only by reporting itself as legacy.
 */
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Legacy {
    public class LegacyOrderActivityHolder : OrderActivityHolder {
		public LegacyOrderActivityHolder(Activity activity) : base(activity) {
		}

		public override bool IsLegacy => true;
	}
}
