using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A category of multimedia documents.
    /// </summary>
    public interface ICategory : IObjectModel
    {
    }
}
