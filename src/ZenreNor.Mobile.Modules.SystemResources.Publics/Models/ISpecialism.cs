/*
 * Read-only specialism exposing only a string code, plus object-model and validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface ISpecialism : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Code { get; }
    }
}
