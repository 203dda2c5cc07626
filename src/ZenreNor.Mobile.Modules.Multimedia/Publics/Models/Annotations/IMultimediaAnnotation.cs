using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// An annotation of a multimedia document.
    /// </summary>
    public interface IMultimediaAnnotation : IObjectModel
    {
    }
}
