using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// A pane of a composite form panel, showing one screen.
    /// </summary>
    public interface ICompositeFormPane : IObjectModel
    {
        /// <summary>
        /// The description of the pane.
        /// </summary>
        string Description { get; }
    }
}
