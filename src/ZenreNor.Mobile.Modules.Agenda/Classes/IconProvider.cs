using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// An icon of the server's image store, fetched once so a view can bind to it.
    /// </summary>
    public class IconProvider
    {
        private IconProvider(ImageValue icon)
        {
            Icon = icon;
        }

        /// <summary>
        /// The fetched image, or null when the server has none for the key.
        /// </summary>
        public ImageValue Icon { get; }

        /// <summary>
        /// Fetches the icon with image key <paramref name="imageKey"/> (a guid).
        /// </summary>
        public static async Task<IconProvider> CreateAsync(string imageKey)
        {
            return new IconProvider(await ServiceLocator.Default.GetService<IImageService>().GetImageFromGuidAsync(imageKey));
        }
    }
}
