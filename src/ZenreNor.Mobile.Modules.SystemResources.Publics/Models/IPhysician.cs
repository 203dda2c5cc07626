/*
 * Read-only physician with code, name, lookup display value and specialism code, plus object-model
 * and validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IPhysician : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string PhysicianCode { get; }

        string Name { get; }

        string LookupDisplayValue { get; }

        string SpecialismCode { get; }
    }
}
