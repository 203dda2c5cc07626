using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// The consult navigation tree: the node objects that can be picked.
    /// </summary>
    public interface INavigationObject : IObjectModel
    {
    }
}
