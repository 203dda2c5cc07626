/*
 * Base for transports that run an action context synchronously or asynchronously against a router
 * address and are named by a provider id, with disposal tracked through IsDisposed.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public abstract class ClientActionHelperConnectionProvider : IDisposable
    {
        public abstract Uri RouterUri { get; }
        public bool IsDisposed { get; private set; }
        public abstract string ProviderId { get; }
        public abstract object ExecuteAction(ActionInfoContext context);

        public abstract Task<object> ExecuteActionAsync(ActionInfoContext context);

        public void Dispose()
        {
            // The finally block marks the provider disposed even when OnDispose throws, and the
            // exception still propagates; repeated Dispose calls run OnDispose again.
            try
            {
                OnDispose();
            }
            finally
            {
                IsDisposed = true;
            }
        }

        /// <summary>
        /// Override to release resources; the base does nothing.
        /// </summary>
        protected virtual void OnDispose()
        {

        }
    }
}
