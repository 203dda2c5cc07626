using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A target group of menus, with its locations.
    /// </summary>
    public interface IMenuTargetGroup : IObjectModel
    {
    }
}
