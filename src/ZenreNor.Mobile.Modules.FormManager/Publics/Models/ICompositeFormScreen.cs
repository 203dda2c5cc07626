using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// A screen of a composite form.
    /// </summary>
    public interface ICompositeFormScreen : IObjectModel
    {
        /// <summary>
        /// The pane that shows the screen.
        /// </summary>
        ICompositeFormPane CompositeFormPane { get; }
    }
}
