using System;
using System.Threading;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// A static semaphore keeps authentication attempts serialized across instances.
    /// </summary>
    internal sealed class AuthenticationService : IAuthenticationService
    {
        private static SemaphoreSlim _authenticationSemaphore = new SemaphoreSlim(1, 1);

        private AuthenticationMethod _authenticationMethod;

        /// <summary>
        /// Gets a value indicating whether the current user is authenticated in the system.
        /// </summary>
        /// <value> <see langword="true"/> if the app is authenticated, otherwise <see langword="false"/> .</value>
        public bool IsAuthenticated { get; private set; }

        /// <summary>
        /// Gets the reason why the current session was invalidated
        /// </summary>
        public string AuthenticationReason { get; private set; } = string.Empty;

        public void RegisterAuthenticationMethod(AuthenticationMethod authenticationMethod)
        {
            if (authenticationMethod == null)
                throw new ArgumentNullException(nameof(authenticationMethod));

            // Disposes the previous method so that only one registered method holds resources.
            ((IDisposable)_authenticationMethod)?.Dispose();
            _authenticationMethod = authenticationMethod;
        }

        /// <summary>
        /// Authenticates the current user on the PlatformService
        /// </summary>
        /// <remarks>
        /// no-op if the caller already has a valid authentication in place
        /// </remarks>
        public async Task AuthenticateAsync()
        {
            var semaphore = _authenticationSemaphore;

            // A caller arriving while an attempt is running waits for it and then returns without
            // authenticating again.
            if (semaphore.CurrentCount == 0)
            {
                // Wait for the current running authentication to end.
                await semaphore.WaitAsync();
                // Releases at once so the next waiter can also pass through the semaphore.
                ReleaseAuthenticationSemaphore(semaphore);

                return;
            }

            await semaphore.WaitAsync();

            try
            {
                var wasAuthenticated = IsAuthenticated;

                IsAuthenticated = await _authenticationMethod.AuthenticateAsync();

                if (IsAuthenticated && !wasAuthenticated)
                {
                    // Previous state was not authenticated but we are authenticated now
                    ServiceLocator.Default.GetService<IMessagingService>()
                        .Send(new AuthenticationCompleteMessage(), this);
                }
            }
            finally
            {
                // Clearing the reason here also removes the reason set by
                // InvalidateCurrentSessionAsync before it called back into this method.
                AuthenticationReason = string.Empty;
                ReleaseAuthenticationSemaphore(semaphore);
            }

            if (!IsAuthenticated)
            {
                // A failed attempt invalidates the session, which calls AuthenticateAsync again,
                // so repeated failures can keep looping.
                await InvalidateCurrentSessionAsync();
            }
        }

        /// <summary>
        /// Invalidate the current session with SSO provider.
        /// </summary>
        /// <param name="invalidationReason">Reason why the current session is invalidated</param>
        /// <returns><see cref="Task"/></returns>
        /// <remarks>
        /// Once this method is executed, the caller should expect an unauthenticated state of the current session.
        /// This method may internally authenticate the current session after the current session is invalidated.
        /// </remarks>
        public async Task InvalidateCurrentSessionAsync(string invalidationReason = "")
        {
            AuthenticationReason = invalidationReason;

            await _authenticationMethod.InvalidateCurrentSessionAsync();

            IsAuthenticated = false;

            // Recreate locking semaphore. Invalidating current session should under no circumstance deadlock itself.
            _authenticationSemaphore = new SemaphoreSlim(1, 1);

            // Authentication starts again immediately after the session is invalidated.
            await AuthenticateAsync();
        }

        private void ReleaseAuthenticationSemaphore(SemaphoreSlim semaphore)
        {
            // Skips the release when the semaphore is already free, to avoid
            // SemaphoreFullException on a double release.
            if (semaphore.CurrentCount != 0)
                return;

            try
            {
                semaphore.Release();
            }
            catch (SemaphoreFullException)
            {
                var logger = ServiceLocator.Default.GetService<ILogService>();
                logger.LogVerbose("Attempt to release full semaphore (SemaphoreFullException)");
            }
        }
    }
}
