/*
 * Read-only agency contract of five string properties, including a lookup display value, combined
 * with object-model and validation interfaces.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IAgency : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string AgencyCode { get; }

        string SearchCode { get; }

        string VektisCode { get; }

        string Name { get; }

        string LookupDisplayValue { get; }
    }
}
