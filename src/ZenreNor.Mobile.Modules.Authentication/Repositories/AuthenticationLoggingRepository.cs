using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Authentication.Repositories
{
    /// <summary>
    /// Allows authentication events to be logged.
    /// </summary>
    internal class AuthenticationLoggingRepository : Repository, IAuthenticationLoggingRepository
    {
        /// <summary>
        /// Logs a successful logon.
        /// </summary>
        /// <param name="request">The <see cref="ISuccessfulLogOnRequest" />.</param>
        /// <returns>A <see cref="Task" /> representing the logon action.</returns>
        public async Task LogSuccessfulLogonAsync(ISuccessfulLogOnRequest request)
        {
            // Fire-and-forget from the caller's view: the call returns no result, so a failure
            // only surfaces as an exception from ExecuteAsync.
            var serviceCallDefinition = new LogSuccessfulLogonServiceCallDefinition(request);
            // A new ServiceCaller is built per call; nothing is cached between logons.
            await new ServiceCaller(new OnlineServiceCall(serviceCallDefinition)).ExecuteAsync();
        }
    }
}
