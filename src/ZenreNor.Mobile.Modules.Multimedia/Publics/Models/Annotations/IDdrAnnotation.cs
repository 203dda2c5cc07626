using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// The annotations saved for a drawing (signature) control.
    /// </summary>
    public interface IDdrAnnotation : IObjectModel
    {
    }
}
