/*
 * Saves the given personalization profile as the current user's mobile preference through the
 * mobile service, at user level.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMobileServiceAsync), nameof(IMobileServiceAsync.SetMyMobilePersonalizationPreferenceAsync))]
    internal class SetMyPersonalizationServiceCallDefinition : HasServiceCallDefinition<IMobileServiceAsync>
    {
        private readonly MobilePersonalizationProfile _mobilePersonalizationProfile;

        /// <summary>
        /// The profile is stored unchanged and sent as-is when the call executes. DataAccessMode is
        /// not overridden, so the base class default applies.
        /// </summary>
        public SetMyPersonalizationServiceCallDefinition(MobilePersonalizationProfile mobilePersonalizationProfile)
        {
            _mobilePersonalizationProfile = mobilePersonalizationProfile;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override async Task ExecuteCallAsync(ServiceCallContext context) => await GetService(context).SetMyMobilePersonalizationPreferenceAsync(_mobilePersonalizationProfile);
    }
}
