using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Base class for authentication methods
    /// </summary>
    public abstract class AuthenticationMethod : IDisposable
    {
        /// <summary>
        /// Authenticate with the authentication method
        /// </summary>
        /// <returns>true if authentication was successfull, false otherwise</returns>
        public abstract Task<bool> AuthenticateAsync();

        /// <summary>
        /// Messaging service
        /// </summary>
        protected IMessagingService MessagingService => ServiceLocator.Default.GetOptionalService<IMessagingService>();

        /// <summary>
        /// Log service
        /// </summary>
        protected ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        /// <summary>
        /// Invalidates the current session on the online platform (if needed)
        /// </summary>
        public virtual Task InvalidateCurrentSessionAsync()
        {
            // By default there is no server-side session to end.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Explicit implementation, so subclasses clean up by overriding the protected Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Dispose of authentication method
        /// </summary>
        protected virtual void Dispose()
        { }
    }
}
