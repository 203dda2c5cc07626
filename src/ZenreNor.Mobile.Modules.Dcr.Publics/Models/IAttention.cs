/*
 * Validatable object model whose own members are just an identifier and display text.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    public interface IAttention : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Id { get; }

        string DisplayText { get; }
    }
}
