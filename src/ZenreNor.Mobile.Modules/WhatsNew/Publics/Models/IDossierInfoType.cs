using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// The kind of dossier information a what's new source gives.
    /// </summary>
    public interface IDossierInfoType : IObjectModel
    {
        /// <summary>
        /// The image of the kind of information.
        /// </summary>
        HiXImageValue Image { get; }
    }
}
