using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A location of a menu target group.
    /// </summary>
    public interface ILocation : IObjectModel
    {
    }
}
