using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Availability and permission are separate checks; a device with a camera may still deny
    /// access to it.
    /// </summary>
    public interface ICameraService
    {
        /// <summary>
        /// Verifies if a camera is available or not.
        /// </summary>
        /// <returns>True if the device has a camera, false otherwise.</returns>
        Task<bool> IsCameraAvailableAsync();

        /// <summary>
        /// Checks for an existing permission, then asks for a permission if it does not exist.
        /// </summary>
        /// <returns>Returns true if permission to access the camera has been granted, otherwise returns false.</returns>
        Task<bool> RequestCameraPermissionAsync();
    }
}
