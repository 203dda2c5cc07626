/*
 * Builds a non-versioned view resolver for an app. The public constructor turns a service-account
 * token provider into a client action helper, and the private constructor passes that helper's
 * sync and async view services to the base.
 */
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.PlatformServices.Client.Cache
{
    public sealed class AppViewResolver : NonVersionedViewResolver
    {
        public AppViewResolver(ServiceAccountTokenProvider appTokenProvider, ViewCacheAccessorInstance accessor, string defaultViewMode)
            : this(appTokenProvider.CreateActionHelper(), accessor, defaultViewMode)
        {
        }

        private AppViewResolver(ClientActionHelper helper, ViewCacheAccessorInstance accessor, string defaultViewMode)
            : base(accessor, helper.Service<Views.Contracts.IViewService>(), helper.Service<Views.Contracts.IViewServiceAsync>(), defaultViewMode)
        {
        }
    }
}
