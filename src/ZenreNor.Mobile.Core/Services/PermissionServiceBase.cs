using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    /// <inheritdoc />
    /// <remarks>
    ///     This is an abstract platform-independent class for requesting and checking permissions, that the platform-specfic
    ///     platform services must implement.
    ///     All platform-specific methods are suffixed as 'Permissions', so it is clear that they are Camera-Permissions and not
    ///     e.g. Bluetooth-Permissions. The name of the permission group is suffixed with 'Permissions'.
    ///     e.g. CameraPermissions or BluetoothPermissions.
    /// </remarks>
    public abstract class PermissionServiceBase : IPermissionService
    {
        private readonly List<RequestedPermission> _requestedPermissions;

        private readonly INavigationService _navigationService =
            ServiceLocator.Default.GetService<INavigationService>();

        private readonly IResourceService _resourceService = ServiceLocator.Default.GetService<IResourceService>();

        private readonly IPersistencyService _persistencyService =
            ServiceLocator.Default.GetService<IPersistencyService>();

        /// <summary>
        /// Default of 1 means each permission is requested from the system at most once, counted
        /// across app runs.
        /// </summary>
        private protected virtual int MaxRequestCount => 1;

        /// <summary>
        ///    Constructor.
        /// </summary>
        public PermissionServiceBase()
        {
            // Request counts are loaded once, at construction, and stay in memory.
            _requestedPermissions = _persistencyService.GetCollection<RequestedPermission, RequestedPermission>().ToList();
        }

        /// <inheritdoc />
        public async Task<Permission> DeterminePermissionAsync(PermissionGroup group,
            PermissionNecessity necessity)
        {
            // We determine the necessary permissions for this service
            // Android: Certain permissions are categorized as 'dangerous'
            // These permissions apply to restricted parts of the api or to user's data. 
            // If you app requires and wants to use functionality that is considered dangerous, the necessary permissions MUST be declared in the AndroidManifest.xml and requested at runtime
            // See https://developer.android.com/guide/topics/permissions/requesting.html
            // AND https://developer.xamarin.com/guides/android/platform_features/managing_runtime_permissions/
            // iOS: There are no runtime permissions. Required permissions/rights (and usage policies) MUST be specified in the app's Info.plist
            var permissions = DetermineNecessaryPermissions(group);

            if (permissions == null)
            {
                // Implementations must return a list, even an empty one; null is treated as a
                // programming error.
                throw new ArgumentNullException(nameof(permissions));
            }

            if (permissions.Count == 0)
            {
                // An empty list means the group needs no permission on this platform.
                return Permission.Granted;
            }

            // We check the permissions
            var permissionCheckResult = await CheckPermissionsAsync(permissions, group);

            if (permissionCheckResult == Permission.Granted)
            {
                return permissionCheckResult;
            }

            bool firstTime = false;

            // We request all unrequested permissions, because some we might have institutionally denied
            // The Android method 'shouldShowRequestPermissionRationale(..)' must be called before the permission is requested
            var unrequestedPermissions = await GetUnrequestedPermissionsAsync(permissions, group);

            if (unrequestedPermissions.Count > 0)
            {
                permissionCheckResult = await RequestPermissionsAsync(unrequestedPermissions, group);
                // Counts are recorded even when the request is denied, so the limit applies
                // regardless of outcome.
                RegisterRequestedPermissions(unrequestedPermissions);

                // Permissions granted
                if (permissionCheckResult == Permission.Granted)
                {
                    permissionCheckResult = await CheckPermissionsAsync(permissions, group);
                }

                if (permissionCheckResult == Permission.Granted)
                {
                    return permissionCheckResult;
                }

                // Marks that the user was just asked, so the dialog below only informs and does
                // not offer settings.
                firstTime = true;
            }
            

            // Display a pop-up to configure the permissions on the first permission (optional) and next permission requests
            if (necessity == PermissionNecessity.Required && permissionCheckResult != Permission.Granted)
            {
                if (await ShowRationaleDialogAsync(group, firstTime))
                {
                    // Settings are opened only when the user accepts the dialog, which returns
                    // false on the first request.
                    await OpenSystemSettingsAsync();
                }
            }

            // Returns the status from the last check or request; changes the user makes in
            // settings are not seen here.
            return permissionCheckResult;
        }

        /// <summary>
        ///    Determines the needed permissions based on a <see cref="PermissionGroup"/>.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>A list of needed permissions.</returns>
        private protected abstract List<string> DetermineNecessaryPermissions(PermissionGroup group);

        /// <summary>
        ///    Checks the permission. Needs implementation from the platform-specific implementation of this abstract class.
        /// </summary>
        /// <param name="permission">The permission.</param>
        /// <param name="group">The group.</param>
        /// <returns>A <see cref="Task"/> with the result (<see cref="Permission.Granted"/>, <see cref="Permission.DeniedSystem"/> or <see cref="Permission.DeniedUser"/>).</returns>
        private protected abstract Task<Permission> CheckPermissionAsync(string permission, PermissionGroup group);

        /// <summary>
        ///    Requests the permissions that have not been requested yet.
        /// </summary>
        /// <param name="permissions">The permissions.</param>
        /// <param name="group">The group.</param>
        /// <returns>A <see cref="Task"/> with the result (<see cref="Permission.Granted"/>, <see cref="Permission.DeniedSystem"/> or <see cref="Permission.DeniedUser"/>).</returns>
        private protected abstract Task<Permission> RequestPermissionsAsync(List<string> permissions, PermissionGroup group);

        /// <summary>
        ///    Opens the operating system settings, so the used can manually overrule the permission.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        private protected abstract Task OpenSystemSettingsAsync();

        private async Task<Permission> CheckPermissionsAsync(List<string> permissions, PermissionGroup group)
        {
            foreach (var permission in permissions)
            {
                var permissionCheckResult = await CheckPermissionAsync(permission, group);

                if (permissionCheckResult != Permission.Granted)
                {
                    // Stops at the first denial and returns its kind; later permissions are not
                    // checked.
                    return permissionCheckResult;
                }
            }

            return Permission.Granted;
        }

        private async Task<List<string>> GetUnrequestedPermissionsAsync(List<string> permissions,
            PermissionGroup group)
        {
            var unrequestedPermissions = new List<string>();

            foreach (var permission in permissions)
            {
                // Android specific: A device administrator might have revoked the required permissions from the app, so we need to reexamine that
                var permissionCheckResult = await CheckPermissionAsync(permission, group);

                // Permissions at the request limit are skipped, so after the limit only the
                // settings dialog remains.
                if (permissionCheckResult != Permission.Granted && !IsPermissionRequestLimitReached(permission))
                {
                    unrequestedPermissions.Add(permission);
                }
            }

            return unrequestedPermissions;
        }

        private bool IsPermissionRequestLimitReached(string permission)
        {
            // Matching is exact and case-sensitive on the permission string.
            var requestedPermission = _requestedPermissions.FirstOrDefault(rp => rp.Permission.Equals(permission));

            if (requestedPermission != null)
            {
                return requestedPermission.RequestCount >= MaxRequestCount;
            }

            return false;
        }

        private void RegisterRequestedPermissions(List<string> permissions)
        {
            foreach (var permission in permissions)
            {
                var requestedPermission = _requestedPermissions.FirstOrDefault(rp => rp.Permission.Equals(permission));
                if (requestedPermission != null)
                {
                    var position = _requestedPermissions.IndexOf(requestedPermission);
                    _requestedPermissions[position].RequestCount = _requestedPermissions[position].RequestCount + 1;
                }
                else
                {
                    requestedPermission = new RequestedPermission(permission, 1);
                    _requestedPermissions.Add(requestedPermission);
                }
            }

            // persist the requested permissions
           _persistencyService.PersistCollection(_requestedPermissions);
        }

        private async Task<bool> ShowRationaleDialogAsync(PermissionGroup group, bool firstTime)
        {
            string reasonResourceKey;
            switch (group)
            {
                case PermissionGroup.BluetoothScanning:
                    reasonResourceKey = "BluetoothReason";
                    break;
                case PermissionGroup.CameraAccess:
                    reasonResourceKey = "CameraReason";
                    break;
                case PermissionGroup.MicrophoneAccess:
                    reasonResourceKey = "MicrophoneReason";
                    break;
                default:
                    // Every group that can reach a Required denial needs a case here, or this
                    // exception is thrown.
                    throw new ArgumentException($"Permission group {group} has no linked resources");
            }

            var reason = _resourceService.GetResource("Permissions", reasonResourceKey);
            var title = _resourceService.GetResource("Permissions", "PermissionRequiredTitle");
            var message =
                string.Format(_resourceService.GetResource("Permissions", "PermissionMessage"), reason);

            if (firstTime)
            {
                // On the first request only a plain alert is shown, and the method always returns
                // false.
                await _navigationService.DisplayAlertAsync(title, message);
                return false;
            }

            var cancelText = _resourceService.GetResource("Commands", "CancelCommand");
            var acceptText = _resourceService.GetResource("Commands", "OpenSettings");

            var fullMessage = message + " " + _resourceService.GetResource("Permissions", "ConfigurePermissionsMessage");
            // Returns true when the accept button (open settings) is chosen.
            return await _navigationService.DisplayAlertAsync(title, fullMessage, acceptText, cancelText);
        }
    }
}
