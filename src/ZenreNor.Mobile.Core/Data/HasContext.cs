/*
 * Carries what a server context needs for service calls: a cache namespace, an optional
 * communication service, a view cache accessor factory, an optional cache service and a log
 * service created for this context. The view cache accessor comes from calling the supplied
 * factory on each read, while the offline accessor is taken from the cache service once and kept.
 * Default returns the selected environment's session context, or a new DefaultHasContext when
 * there is none, and throws in multi environment mode.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client;
using ZenreNor.PlatformServices.Client.Cache;
using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents a <see cref="ServerContext"/> for HiX services.
    /// </summary>
    internal class HasContext : ServerContext, IInternalHasContext
    {
        private Func<ViewCacheAccessorBase> _viewCacheAccessor;
        private ViewCacheAccessorBase _offlineViewCacheAccessor;

        public HasContext(string userUri, string cacheNamespace, Func<ViewCacheAccessorBase> viewCacheAccessor = null, IHasCommunicationService communicationService = null, string logoUrl = null) : base(userUri)
        {
            CacheNamespace = cacheNamespace;
            CommunicationService = communicationService;
            _viewCacheAccessor = viewCacheAccessor;
            // An optional lookup with a type test, so CacheService is null when no cache service
            // is registered or it does not implement IHasCacheService.
            CacheService = ServiceLocator.Default.GetOptionalService<ICacheService>() as IHasCacheService;
            LogService = ServiceLocator.Default.GetService<ILogServiceFactory>().Create(this);
            LogoUrl = logoUrl;
        }

        public string LogoUrl { get; }

        public IHasCacheService CacheService { get; set; }

        public string CacheNamespace { get; private set; }

        public virtual IHasCommunicationService CommunicationService { get; }

        public ILogService LogService { get; set; }

        /// <summary>
        /// Invokes the factory on every read, so any reuse of accessors is left to the factory
        /// itself.
        /// </summary>
        public virtual ViewCacheAccessorBase ViewCacheAccessor => _viewCacheAccessor();

        public ViewCacheAccessorBase OfflineViewCacheAccessor => _offlineViewCacheAccessor ?? (_offlineViewCacheAccessor = CacheService.OfflineViewCacheAccessor);

        private static IEnrollmentService EnrollmentService => ServiceLocator.Default.GetService<IEnrollmentService>();

        public static IHasContext Default
        {
            get
            {
                if (ApplicationInfo.MultiEnvironmentMode)
                {
                    throw new Exception("There is no default environment in multi environment mode.");
                }
                return EnrollmentService.SelectedEnvironment?.Session.Context as IHasContext ?? new DefaultHasContext();
            }
        }
    }
}
