using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// A panel of a composite form, holding panes.
    /// </summary>
    public interface ICompositeFormPanel : IObjectModel
    {
    }
}
