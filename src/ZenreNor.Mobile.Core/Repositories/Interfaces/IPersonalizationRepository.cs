/*
 * Builds service callers that download and upload a mobile personalization profile, and one that
 * returns whether personalization is possible. The download and upload callers come in two pairs.
 * The older pair carries Obsolete attributes that name the My-prefixed callers as replacements.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    public interface IPersonalizationRepository : IRepository
    {
        [Obsolete("Please use DownloadMyPersonalizationProfileServiceCaller instead. This caller will be removed in December 2022.")]
        IServiceCaller<MobilePersonalizationProfile> DownloadPersonalizationProfileServiceCaller();

        [Obsolete("Please use UploadMyPersonalizationProfileServiceCaller instead. This caller will be removed in December 2022.")]
        IServiceCaller UploadPersonalizationProfileServiceCaller(MobilePersonalizationProfile mobilePersonalizationProfile);

        IServiceCaller<MobilePersonalizationProfile> DownloadMyPersonalizationProfileServiceCaller();

        /// <summary>
        /// The upload callers take the profile to send and return the non-generic caller type,
        /// unlike the download callers, which are typed by the profile.
        /// </summary>
        IServiceCaller UploadMyPersonalizationProfileServiceCaller(MobilePersonalizationProfile mobilePersonalizationProfile);

        IServiceCaller<bool> CanPersonalizeServiceCaller();
    }
}
