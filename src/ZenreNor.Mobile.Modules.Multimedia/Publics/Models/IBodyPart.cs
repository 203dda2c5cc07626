using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A body part a multimedia document can be about.
    /// </summary>
    public interface IBodyPart : IObjectModel
    {
    }
}
