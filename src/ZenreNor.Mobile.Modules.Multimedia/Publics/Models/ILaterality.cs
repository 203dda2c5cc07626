using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The laterality (left, right) of a multimedia document.
    /// </summary>
    public interface ILaterality : IObjectModel
    {
    }
}
