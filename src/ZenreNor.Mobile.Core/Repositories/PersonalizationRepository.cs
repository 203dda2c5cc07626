/*
 * Hands out service callers for downloading and uploading a mobile personalization profile. There
 * are two get/set pairs, a plain one and a "My" one, and each uses its own definition. The check
 * for whether personalization is allowed is implemented explicitly, so it can only be reached
 * through IPersonalizationRepository.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls with regards to <see cref="IPersonalizationRepository" />.
    /// </summary>
    internal class PersonalizationRepository : Repository, IPersonalizationRepository
    {
        /// <inheritdoc />
        public IServiceCaller<MobilePersonalizationProfile> DownloadPersonalizationProfileServiceCaller()
        {
            // Returns the profile from the plain get definition; the "My" variant below uses a
            // separate definition.
            return Factory.CreateServiceCaller(new GetPersonalizationServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller UploadPersonalizationProfileServiceCaller(
            MobilePersonalizationProfile mobilePersonalizationProfile)
        {
            // The profile to upload is passed into the definition, and the caller returns no
            // value.
            return Factory.CreateServiceCaller(
                new SetPersonalizationServiceCallDefinition(mobilePersonalizationProfile));
        }

        /// <inheritdoc />
        public IServiceCaller<MobilePersonalizationProfile> DownloadMyPersonalizationProfileServiceCaller()
        {
            // Counterpart of the plain download, built on
            // GetMyPersonalizationServiceCallDefinition.
            return Factory.CreateServiceCaller(new GetMyPersonalizationServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller UploadMyPersonalizationProfileServiceCaller(
            MobilePersonalizationProfile mobilePersonalizationProfile)
        {
            // Uploads through the "My" set definition. Pair it with
            // DownloadMyPersonalizationProfileServiceCaller rather than the plain download.
            return Factory.CreateServiceCaller(
                new SetMyPersonalizationServiceCallDefinition(mobilePersonalizationProfile));
        }

        /// <inheritdoc />
        IServiceCaller<bool> IPersonalizationRepository.CanPersonalizeServiceCaller()
            => Factory.CreateServiceCaller(new CanPersonalizeServiceCallDefinition());
    }
}
