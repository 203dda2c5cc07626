using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// The definition of a menu, with its meal moments.
    /// </summary>
    public interface IMenuDefinition : IObjectModel
    {
    }
}
