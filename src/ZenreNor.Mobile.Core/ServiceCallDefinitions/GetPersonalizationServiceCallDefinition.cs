/*
 * Reads the mobile personalization profile through the mobile configuration service at user level.
 * It is marked obsolete in favour of the definition that reads the current user's preference
 * through the mobile service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [Obsolete("Please use GetMyPersonalizationPreference instead. This SCD will be removed in December 2022.")]
    internal class GetPersonalizationServiceCallDefinition : HasServiceCallDefinition<IMobileConfigurationServiceAsync, MobilePersonalizationProfile>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override string ResultClassId => null;

        /// <summary>
        /// Awaits the service call; no conversion is applied.
        /// </summary>
        protected override async Task<MobilePersonalizationProfile> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).GetMobilePersonalizationPreferenceAsync();
    }
}
