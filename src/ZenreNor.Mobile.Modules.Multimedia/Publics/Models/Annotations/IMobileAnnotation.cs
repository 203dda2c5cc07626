using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// An annotation drawn on the mobile device.
    /// </summary>
    public interface IMobileAnnotation : IObjectModel
    {
    }
}
