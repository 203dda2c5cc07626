using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// The origin of a lab order.
    /// </summary>
    public interface IOrigin : IObjectModel
    {
    }
}
