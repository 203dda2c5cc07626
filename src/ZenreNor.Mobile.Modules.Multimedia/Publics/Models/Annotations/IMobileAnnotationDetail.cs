using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// A detail (drawing) of a mobile annotation.
    /// </summary>
    public interface IMobileAnnotationDetail : IObjectModel
    {
    }
}
