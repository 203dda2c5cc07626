/*
 * Reads the current user's mobile personalization profile from the mobile service at user level,
 * with no result class id. It is the read side of the definition that sets the same preference.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMobileServiceAsync), nameof(IMobileServiceAsync.GetMyMobilePersonalizationPreferenceAsync))]
    internal class GetMyPersonalizationServiceCallDefinition : HasServiceCallDefinition<IMobileServiceAsync, MobilePersonalizationProfile>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override string ResultClassId => null;

        /// <summary>
        /// Awaits the service call and returns the profile without conversion.
        /// </summary>
        protected override async Task<MobilePersonalizationProfile> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).GetMyMobilePersonalizationPreferenceAsync();
    }
}
