/*
 * Android implementation of the camera service. Permission is asked through the permission service
 * from the service locator. Camera availability comes from the package manager's feature flags for
 * a back or a front camera.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Services.Interface;
using PackageManager = Android.Content.PM.PackageManager;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
  public class CameraService : ICameraService
  {
    private readonly Context _context;

    /// <summary>
    /// Resolved from the service locator when the instance is created, not passed in through the
    /// constructor.
    /// </summary>
    private IPermissionService _permissionService = ServiceLocator.Default.GetService<IPermissionService>();

    public CameraService(Context context)
    {
      _context = context;
    }

    public async Task<bool> RequestCameraPermissionAsync()
    {
      Permission result = await _permissionService.DeterminePermissionAsync(PermissionGroup.CameraGroup, PermissionNecessity.Mandatory);
      // Any outcome other than Granted, including a denial, gives false.
      return result == Permission.Granted;
    }

    /// <summary>
    /// Explicit interface implementation, so it can only be called through ICameraService. The
    /// check runs synchronously and returns an already completed task: true if either feature flag
    /// is present.
    /// </summary>
    Task<bool> ICameraService.IsCameraAvailableAsync()
    {
      // Check if the device has a camera.
      if (_context.PackageManager.HasSystemFeature(PackageManager.FeatureCamera))
      {
        // Device has a back camera.
        return Task.FromResult(true);
      }
      else if (_context.PackageManager.HasSystemFeature(PackageManager.FeatureCameraFront))
      {
        // Device has a front camera.
        return Task.FromResult(true);
      }
      else
      {
        // Device doesn't have a camera
        return Task.FromResult(false);
      }
    }
  }
}
