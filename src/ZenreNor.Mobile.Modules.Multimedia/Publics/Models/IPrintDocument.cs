using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The printable form of a multimedia document.
    /// </summary>
    public interface IPrintDocument : IObjectModel
    {
        /// <summary>
        /// The printable form as a JPEG image.
        /// </summary>
        HiXImageValue AsJpeg { get; }
    }
}
