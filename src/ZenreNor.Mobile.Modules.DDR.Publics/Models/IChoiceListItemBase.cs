/*
 * Base for choice items: a description, a code, and whether the item is a free value.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IChoiceListItemBase : IObjectModel
    {
        string Description { get; }
        string Code { get; }
        bool IsFreeValue { get; }
    }
}
