/*
 * Reports whether a balance item's source record can be opened: only when its data source uses the
 * balance data template.
 */
using ZenreNor.Mobile.Modules.GenericBalance.Models;

namespace ZenreNor.Mobile.Modules.GenericBalance {
    public static class GenericBalanceCompatibilityChecks {
        public static bool IsSourceLinkSupported(BalanceItem balanceItem) {
            return balanceItem.DataSource.DataTemplate == "BalanceDataTemplate";
        }
    }
}
