using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// A category of consult registration parts, possibly under a main category.
    /// </summary>
    public interface IConsultCategory : IObjectModel
    {
        /// <summary>
        /// The ID of the category.
        /// </summary>
        string CategoryId { get; }

        /// <summary>
        /// The position of the category.
        /// </summary>
        int Index { get; }
    }
}
