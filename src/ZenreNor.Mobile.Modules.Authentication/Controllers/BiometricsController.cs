using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.Controllers
{
    [DisableConfig]
    public class BiometricsController : ActionController
    {
        private const string ActiveSessionStorageName = "ActiveSession";

        private IEnrollmentV2Repository EnrollmentRepository => RepositoryService.GetRepository<IEnrollmentV2Repository>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        private ISecureStorageService SecureStorageService => ServiceLocator.Default.GetService<ISecureStorageService>();

        public ViewResult GetBiometricOptionView()
        {
            return new ViewResult<IBiometricOptionView>(() => new BiometricOptionViewModel());
        }

        public ShowViewResult<bool> ShowBiometricOptionView()
        {
            // PopModalOnCommit is false, so committing a choice does not close the modal on its
            // own.
            return new ShowViewResult<bool>($"{Name}/GetBiometricOptionView")
            {
                PopModalOnCommit = false
            };
        }

        /// <summary>
        /// Determines whether the active enrollment of the current user is a device enrollment.
        /// </summary>
        /// <returns>True if the active enrollment is a device enrollment; otherwise false.</returns>
        public async Task<ActionResult<bool>> IsDeviceEnrollment()
        {
            // This expects stored credentials. When none are stored, the helper returns null
            // and false is returned.
            var credentials = await GetHiXCredentialsAsync();
            if (credentials == null)
            {
                return new ActionResult<bool>(false);
            }
            var username = credentials.Username;

            var enrollments = await EnrollmentRepository.FindActiveEnrollmentForUser2Async(username);

            Enrollment.Publics.Models.Enrollment? activeEnrollment = null;

            // Enrollments are not matched by stopping at the first hit. When several contain the
            // session's environment, the last match wins.
            foreach (var enrollment in enrollments)
            {
                if (enrollment.Configuration.Environments.Any(e => e.Environment.Id == credentials.EnvironmentId))
                {
                    activeEnrollment = enrollment;
                }
            }

            // No matching enrollment, or one of another type, gives false.
            bool isDeviceEnrollment = activeEnrollment is IDeviceEnrollment device && device.EnrollmentType == EnrollmentType.Device;

            return new ActionResult<bool>(isDeviceEnrollment);
        }

        /// <summary>
        /// Reads the credentials of the active session from the secure storage of the app.
        /// If none are stored, NULL is returned.
        /// </summary>
        /// <returns>The stored credentials of the active session.</returns>
        private async Task<HiXCredentials?> GetHiXCredentialsAsync()
        {
            // The credentials are read with app scope, so they do not depend on any user scope.
            var hiXCredentials = await SecureStorageService!.GetItemAsync<HiXCredentials>("ActiveSessionStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
            if (hiXCredentials == null)
            {
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogWarning("No active HiX session found.");
                return null;
            }
            return hiXCredentials;
        }
    }
}
