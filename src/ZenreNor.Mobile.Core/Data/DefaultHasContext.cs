/*
 * Supplies a fallback context that hands out the communication service registered with the service
 * locator and builds a view cache accessor from it on first use, keeping that accessor for the
 * life of the instance.
 */
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;

namespace ZenreNor.Mobile.Core.Data
{
    internal class DefaultHasContext : HasContext
    {
        const string DefaultCacheNamespace = "Default";
        private ViewCacheAccessorBase _viewCacheAccessor;

        public DefaultHasContext() : base("DefaultUri", DefaultCacheNamespace)
        {
        }

        /// <summary>
        /// Overridden because the base constructor receives no accessor factory here, so the base
        /// getter would have no delegate to call.
        /// </summary>
        public override ViewCacheAccessorBase ViewCacheAccessor
        {
            get
            {
                if (_viewCacheAccessor == default(ViewCacheAccessorBase))
                {
                    _viewCacheAccessor = ViewCaching.CreateViewCacheAccessor(CommunicationService);
                }
                return _viewCacheAccessor;
            }
        }

        /// <summary>
        /// Resolved from the service locator on every read rather than stored, so it follows
        /// whatever service is registered at that moment.
        /// </summary>
        public override IHasCommunicationService CommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();
    }
}
