using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// The material of a lab order.
    /// </summary>
    public interface IMaterial : IObjectModel
    {
    }
}
