using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// A server session that creates its own communication service and context when it is built.
    /// </summary>
    public class CarePortalServerSession : ServerSession
    {
        #region Private fields

        private HasContext _context;
        private ViewCacheAccessorBase _viewCacheAccessor;

        /// <summary>
        /// Resolved from the service locator on every read. It is used once per constructor call.
        /// </summary>
        private static IHasCommunicationServiceFactory HasCommunicationFactory => ServiceLocator.Default.GetService<IHasCommunicationServiceFactory>();

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor rejects a null or empty userUri before the factory is called.
        /// </summary>
        public CarePortalServerSession(string userUri, string cacheNamespace, string logoUrl) : base(userUri)
        {
            IHasCommunicationService communicationService = HasCommunicationFactory.Create();

            // The accessor is passed as a delegate, so the view cache is only created when the
            // context first asks for it.
            _context = new HasContext(userUri, cacheNamespace, () => ViewCacheAccessor, communicationService, logoUrl);
        }

        #endregion

        /// <summary>
        /// Gets an <see cref="IServerContext"/> that contains information about this server instance (ident, version, enrollment, etc).
        /// </summary>
        public override IServerContext Context => _context;

        /// <summary>
        /// Gets an <see cref="IHasContext"/> that contains information about this HAS Service (ident, version, enrollment, etc).
        /// </summary>
        public IHasContext HasContext => _context;

        /// <summary>
        /// Gets an <see cref="ViewCacheAccessorBase"/> that allows to access cached views on this server.
        /// </summary>
        private ViewCacheAccessorBase ViewCacheAccessor
        {
            get
            {
                // Lazy creation without a lock. Concurrent first calls may each create an
                // accessor, and the last one wins.
                if (_viewCacheAccessor == null)
                {
                    _viewCacheAccessor = ViewCaching.CreateViewCacheAccessor(_context.CommunicationService);
                }

                return _viewCacheAccessor;
            }
        }
    }
}
