/*
 * Reports whether the microphone may be used: it asks the permission service about the microphone
 * group as an optional permission and answers true only when the result is Granted.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Peripherals.Microphone.Services
{
    public class MultimediaRequestPermissionHelperService : IMultimediaRequestPermissionHelperService
    {
        /// <summary>
        /// Resolved once, when the helper is constructed.
        /// </summary>
        private IPermissionService _permissionService = ServiceLocator.Default.GetService<IPermissionService>();

        public async Task<bool> EnsurePermission(string messageTitle, string requestMessage, string settingsMessage)
        {
            var result = await _permissionService.DeterminePermissionAsync(PermissionGroup.Microphone, PermissionNecessity.Optional);
            // Every result other than Granted yields false.
            return result == Permission.Granted;
        }
    }
}
