/*
 * Android side of the permission base class. It maps each permission group to manifest permissions
 * by API level, checks them with CheckSelfPermission and requests them through the Activity.
 * RequestPermissionsAsync stores the requested list and a fresh TaskCompletionSource, then awaits
 * it. The task resolves only when the host forwards the system result through
 * IAwaitPermissionsResult.OnRequestPermissionsResult. The fields hold a single pending request, so
 * each new request replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Java.Lang;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    public class PermissionService : PermissionServiceBase, IAwaitPermissionsResult
    {
        private Context _context;
        /// <summary>
        /// Permissions of the current request; results for any other permission are skipped when
        /// the result arrives.
        /// </summary>
        private List<string> _necessaryPermissions;
        /// <summary>
        /// Null until the first request; completed by OnRequestPermissionsResult.
        /// </summary>
        private TaskCompletionSource<Enums.Permission>? _waitOnPermissionTaskCompletionSource;

        #region Constructor

        public PermissionService(Context context)
        {
            _context = context;
        }

        #endregion

        #region Overwrites

        private protected override int MaxRequestCount => 2;

        /// <summary>
        /// Groups without a case throw ArgumentException, as does GetPermissionRequestCodes.
        /// </summary>
        private protected override List<string> DetermineNecessaryPermissions(PermissionGroup group)
        {
            return group switch
            {
                PermissionGroup.Bluetooth => GetRequiredBluetoothPermissions(),
                PermissionGroup.Camera => GetRequiredCameraPermissions(),
                PermissionGroup.Microphone => GetRequiredMicrophonePermissions(),
                _ => throw new ArgumentException($"Permission group '{group}' has no linked Android permissions.")
            };
        }

        /// <summary>
        /// Android's check is synchronous, so the result is wrapped in a completed task; anything
        /// but Granted maps to Denied.
        /// </summary>
        private protected override Task<Enums.Permission> CheckPermissionAsync(string permission, PermissionGroup group) => Task.FromResult(ConvertPermission(_context.CheckSelfPermission(permission)));

        private protected override async Task<Enums.Permission> RequestPermissionsAsync(List<string> permissions, PermissionGroup group)
        {
            _necessaryPermissions = permissions;
            _waitOnPermissionTaskCompletionSource = new TaskCompletionSource<Enums.Permission>();

            ((Activity) _context).RequestPermissions(permissions.ToArray(), GetPermissionRequestCodes(group));

            // Requires the context to be an Activity. This await does not finish until the result
            // callback is forwarded.
            return await _waitOnPermissionTaskCompletionSource.Task;
        }

        private protected override Task OpenSystemSettingsAsync()
        {
            // When the context is not an Activity nothing opens, yet the task still completes.
            var activity = _context as Activity;
            activity?.RunOnUiThread(() =>
            {
                var appDetails = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                // Builds a package: URI for this app, so the settings screen opens on its details
                // page. The returned task does not wait for the user.
                var uri = Android.Net.Uri.FromParts("package", activity.PackageName, null);
                appDetails.SetData(uri);
                activity.StartActivity(appDetails);
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Below API 23 the list is empty. From API 23 it holds both location permissions, and from
        /// API 31 it also holds BluetoothConnect and BluetoothScan. For example, API 31 yields four
        /// permissions.
        /// </summary>
        private List<string> GetRequiredBluetoothPermissions()
        {
            var permissions = new List<string>();
            //Bluetooth can only return results if location permission is also granted
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                permissions.Add(Manifest.Permission.AccessFineLocation);
                permissions.Add(Manifest.Permission.AccessCoarseLocation);
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.S)
            {
                permissions.Add(Manifest.Permission.BluetoothConnect);
                permissions.Add(Manifest.Permission.BluetoothScan);
            }

            return permissions;
        }

        private List<string> GetRequiredCameraPermissions()
        {
            List<string> permissions = new List<string>();
            // Before API 23 camera access is granted at install time, so no runtime permission is
            // listed.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                permissions.Add(Manifest.Permission.Camera);
            }

            return permissions;
        }
        
        private List<string> GetRequiredMicrophonePermissions()
        {
            var permissions = new List<string>();
            // Added on every API level, with no version check.
            permissions.Add(Manifest.Permission.RecordAudio);
            return permissions;
        }
        
        private int GetPermissionRequestCodes(PermissionGroup group)
        {
            return group switch
            {
                PermissionGroup.Bluetooth => PermissionRequestCodes.RequestLocation,
                PermissionGroup.Camera => PermissionRequestCodes.RequestCamera,
                PermissionGroup.Microphone => PermissionRequestCodes.RequestMicrophone,
                _ => throw new ArgumentException($"Permission group '{group}' has no linked permission request codes.")
            };
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Explicit implementation, so the result can only be delivered through the interface.
        /// </summary>
        void IAwaitPermissionsResult.OnRequestPermissionsResult(string[] permissions, Android.Content.PM.Permission[] grantResults) => OnRequestPermissionsResult(permissions, grantResults);

        private void OnRequestPermissionsResult(string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // An interrupted request delivers empty arrays and counts as not granted.
            if (permissions.Length == 0 || grantResults.Length == 0)
            {
                _waitOnPermissionTaskCompletionSource?.TrySetResult(Enums.Permission.Denied);
                return;
            }

            // Pairs each permission with its position so its grant result can be found at the same
            // index.
            var permissionsWithIndex = permissions.Select((permission, index) => Tuple.Create(permission, index));

            // The first requested permission that is not granted decides the result. Example:
            // requested [Camera] and results [Denied] resolve to Denied.
            foreach (var (permission, index) in permissionsWithIndex)
            {
                // ElementAt relies on grantResults being index-aligned with permissions. Empty
                // arrays are handled before the loop and resolve as Denied.
                if (!_necessaryPermissions.Contains(permission) || grantResults.ElementAt(index) == Android.Content.PM.Permission.Granted)
                {
                    continue;
                }

                // Granted entries were skipped above, so this always resolves to Denied.
                // TrySetResult leaves an already completed task unchanged.
                _waitOnPermissionTaskCompletionSource?.TrySetResult(ConvertPermission(grantResults.ElementAt(index)));
                return;
            }

            //All required permissions are granted
            _waitOnPermissionTaskCompletionSource?.TrySetResult(Enums.Permission.Granted);
        }

        /// <summary>
        /// Only Granted maps to Granted; every other Android value maps to Denied.
        /// </summary>
        private Enums.Permission ConvertPermission(Android.Content.PM.Permission permission)
        {
            switch (permission)
            {
                case Android.Content.PM.Permission.Granted:
                    return Enums.Permission.Granted;
                default:
                    return Enums.Permission.Denied;
            }
        }

        #endregion
    }
}
