/*
 * Read-only requesting department with search code, description and lookup display value, plus
 * object-model and validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IRequestingDepartment : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string SearchCode { get; }

        string Description { get; }

        string LookupDisplayValue { get; }
    }
}
