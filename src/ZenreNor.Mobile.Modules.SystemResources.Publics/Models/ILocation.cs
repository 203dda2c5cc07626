/*
 * Read-only location giving a description and id as strings, plus validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface ILocation : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Description { get; }
        string LocationId { get; }
    }
}
