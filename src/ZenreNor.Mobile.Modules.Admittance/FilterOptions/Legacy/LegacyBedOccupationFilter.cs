/*
 * Provides one lazily created, shared bed occupation filter that is dropped on log-off, so the
 * first Instance access after a log-off builds a new one.
 */
using ZenreNor.Mobile.Modules.Admittance.Classes.Base;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions.Legacy
{
    [System.Obsolete("Kan weg wanneer organisatorische eenheden filter altijd actief is")]
    public class LegacyBedOccupationFilter : BaseBedOccupationFilter
    {
        private static LegacyBedOccupationFilter _instance;

        public static LegacyBedOccupationFilter Instance => _instance ?? (_instance = new LegacyBedOccupationFilter());

        private LegacyBedOccupationFilter()
        {
            MessagingService.Subscribe<UserLoggedOffMessage>(this, message => { _instance = null; }, null);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing this filter's log-off subscription stops its handler from resetting the
            // shared instance after disposal.
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}
