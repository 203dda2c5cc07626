/*
 * Records a successful log-on by reading the last used enrollment, building a request from its
 * provider id and the current user and application ids, and handing that request to the
 * authentication logging repository.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Authentication.Services
{
    /// <summary>
    /// Logs a successful log-on of the current user for the organisation of the last used enrollment.
    /// </summary>
    internal class LogOnLoggingService : ILogOnLoggingService
    {
        /// <summary>
        /// Resolved from the service locator on every access rather than held, so each use gets the
        /// service registered at that moment.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <inheritdoc />
        public async Task LogSuccessfulLogOn()
        {
            // The enrollment must be present, since its ProviderId is read next without a null
            // check.
            var enrollment = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetLastUsedEnrollmentAsync();
            // The current user id comes from ApplicationInfo, so it must already be set for the
            // signed-in user when this runs.
            var request = new SuccessfulLogonRequest(enrollment.ProviderId, ApplicationInfo.CurrentUserId, ApplicationInfo.ApplicationId);
            await RepositoryService.GetRepository<IAuthenticationLoggingRepository>().LogSuccessfulLogonAsync(request);
        }
    }
}
