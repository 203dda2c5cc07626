using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A meal moment.
    /// </summary>
    public interface IMeal : IObjectModel
    {
    }
}
