/*
 * Declares the same members as IAttention but is a separate type, so neither converts implicitly.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    public interface ICommonAttention : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Id { get; }

        string DisplayText { get; }
    }
}
