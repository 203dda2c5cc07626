/*
 * Read-only unit exposing only a string abbreviation, plus object-model and validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IUnit : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Abbreviation { get; }
    }
}
