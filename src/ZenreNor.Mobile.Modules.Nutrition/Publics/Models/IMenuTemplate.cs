using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A menu template.
    /// </summary>
    public interface IMenuTemplate : IObjectModel
    {
    }
}
