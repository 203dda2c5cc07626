using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A dish.
    /// </summary>
    public interface IDish : IObjectModel
    {
    }
}
