/*
 * Read-only hospital location with code, description and lookup display value, plus object-model
 * and validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IHospitalLocation : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string LocationCode { get; }

        string Description { get; }

        string LookupDisplayValue { get; }
    }
}
