using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// The category a composite form belongs to.
    /// </summary>
    public interface ICompositeFormCategory : IObjectModel
    {
        /// <summary>
        /// The description of the category.
        /// </summary>
        string Description { get; }
    }
}
