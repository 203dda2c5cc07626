using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// A resource of a group appointment being authorized, with the direct time the user gives it before it is
    /// saved, and the icon that shows whether that time is registered.
    /// </summary>
    public class AuthorizeAppointmentResourceHolder : Notifier
    {
        private ImageValue _directTimeRegisteredImage;

        /// <summary>
        /// Holds <paramref name="resource"/>.
        /// </summary>
        public AuthorizeAppointmentResourceHolder(AuthorizationAppointmentResource resource)
        {
            Resource = resource;
        }

        /// <summary>
        /// The resource appointment.
        /// </summary>
        public AuthorizationAppointmentResource Resource { get; }

        /// <summary>
        /// The direct time in minutes.
        /// </summary>
        public int DirectTimeInMinutes { get; set; }

        /// <summary>
        /// Whether the direct time is registered.
        /// </summary>
        public bool IsDirectTimeRegistered { get; set; }

        /// <summary>
        /// The icon of registered or not registered.
        /// </summary>
        public ImageValue DirectTimeRegisteredImage
        {
            get => _directTimeRegisteredImage;
            private set
            {
                _directTimeRegisteredImage = value;
                RaisePropertyChanged(nameof(DirectTimeRegisteredImage));
            }
        }

        /// <summary>
        /// Fetches the icon for <paramref name="isRegistered"/>.
        /// </summary>
        public async Task SetDirectTimeRegisteredImage(bool isRegistered)
        {
            DirectTimeRegisteredImage = await ServiceLocator.Default.GetService<IImageService>()
                .GetImageFromGuidAsync(isRegistered ? Icons.AuthorizeAppointmentComplete : Icons.AuthorizeAppointmentInComplete);
        }
    }
}
