using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// A path drawn in a mobile annotation.
    /// </summary>
    public interface IMobileAnnotationPath : IObjectModel
    {
    }
}
