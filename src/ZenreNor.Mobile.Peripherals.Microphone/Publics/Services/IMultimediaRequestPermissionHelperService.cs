using System.Threading.Tasks;

namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.Services
{
    /// <summary>
    /// Asks the user for the permission to use the microphone.
    /// </summary>
    public interface IMultimediaRequestPermissionHelperService
    {
        /// <summary>
        /// Whether the permission is granted, asking for it when needed.
        /// </summary>
        Task<bool> EnsurePermission(string messageTitle, string requestMessage, string settingsMessage);
    }
}
