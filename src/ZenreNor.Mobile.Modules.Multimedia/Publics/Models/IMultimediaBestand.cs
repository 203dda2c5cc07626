using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A file (image) of a multimedia document.
    /// </summary>
    public interface IMultimediaBestand : IObjectModel
    {
        /// <summary>
        /// The image of the file.
        /// </summary>
        HiXImageValue ImageBlob { get; }
    }
}
