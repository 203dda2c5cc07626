using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A photo uploaded as a draft document, before it is made a multimedia document.
    /// </summary>
    public interface IDraftDocument : IObjectModel
    {
        /// <summary>
        /// The local id of the draft document.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// The photo of the draft document.
        /// </summary>
        PhotoResult Image { get; }

        /// <summary>
        /// The id of the document on the server.
        /// </summary>
        string DocumentID { get; }

        /// <summary>
        /// The image of the draft document on the server.
        /// </summary>
        HiXImageValue AsImage { get; }
    }
}
