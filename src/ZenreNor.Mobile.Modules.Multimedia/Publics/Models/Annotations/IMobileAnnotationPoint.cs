using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// A point of a drawn path.
    /// </summary>
    public interface IMobileAnnotationPoint : IObjectModel
    {
    }
}
