using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// A source of what's new messages (lab, letters, ...).
    /// </summary>
    public interface IWhatsNewSource : IObjectModel
    {
        /// <summary>
        /// The description of the source.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The type of the source.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// The kind of dossier information of the source.
        /// </summary>
        IDossierInfoType DossierInfoType { get; }
    }
}
