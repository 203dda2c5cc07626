/*
 * Saves a mobile personalization profile through the mobile configuration service at user level.
 * It is marked obsolete in favour of the definition that sets the current user's preference
 * through the mobile service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [Obsolete("Please use SetMyPersonalizationPreference instead. This SCD will be removed in December 2022.")]
    internal class SetPersonalizationServiceCallDefinition : HasServiceCallDefinition<IMobileConfigurationServiceAsync>
    {
        private readonly MobilePersonalizationProfile _mobilePersonalizationProfile;
        /// <summary>
        /// Declares the call a write, where the newer setter leaves the base default in place.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

        public SetPersonalizationServiceCallDefinition(MobilePersonalizationProfile mobilePersonalizationProfile)
        {
            _mobilePersonalizationProfile = mobilePersonalizationProfile;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override async Task ExecuteCallAsync(ServiceCallContext context) => await GetService(context).SetMobilePersonalizationPreferenceAsync(_mobilePersonalizationProfile);
    }
}
