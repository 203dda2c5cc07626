using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// In multi-environment mode each server context gets its own log, kept apart by user uri.
    /// </summary>
    internal class LogServiceFactory : ILogServiceFactory
    {
        private ISQLiteAsyncConnectionProvider _connectionProvider;

        internal LogServiceFactory(ISQLiteAsyncConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// Creates a log service with a specific user uri based on a server context
        /// </summary>
        /// <param name="context">server context</param>
        /// <returns>log service</returns>
        public ILogService Create(IServerContext context)
        {
            // Outside multi-environment mode every context shares the single registered log
            // service, and context is not read, so it may be null.
            return ApplicationInfo.MultiEnvironmentMode
                ? new LogService(_connectionProvider, context.UserUri)
                : ServiceLocator.Default.GetService<ILogService>();
        }
    }
}
