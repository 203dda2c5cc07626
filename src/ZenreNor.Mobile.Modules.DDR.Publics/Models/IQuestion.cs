/*
 * Question model built on IItemsBase, so it carries child treelay items. It adds a control id, a
 * configuration object, a choice list and an empty-allowed flag, plus a string indexer that
 * returns a field by its name.
 */
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IQuestion : IItemsBase
    {
        string ControlId { get; }
        IBaseConfiguration ConfigurationObject { get; }
        IChoiceList ChoiceList { get; }
        bool IsEmptyAllowed { get; }

        /// <summary>
        /// Gets the field with the given name.
        /// </summary>
        Core.Data.IObjectModelField this[string fieldName] { get; }
	}
}
