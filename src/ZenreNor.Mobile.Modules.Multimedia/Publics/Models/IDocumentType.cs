using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The type of a multimedia document.
    /// </summary>
    public interface IDocumentType : IObjectModel
    {
    }
}
